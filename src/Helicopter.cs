/*
 * An enemy that flies along the shared Waypoints.points path, spinning its rotor and turning to
 * face where it is heading. If it reaches the last waypoint, the base loses one health; if its own
 * health runs out, PlayerStats.money is paid and an effect is spawned. Both ways out decrement
 * WaveSpawner.Lives and destroy the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Helicopter: MonoBehaviour {
    [Header("Değişkenler.")]
	private float health;
	public float speed;
	private Transform target;
	private int wavepointIndex = 0;
	private bool isDead;
	[Header("Değişmezler.")]
	public GameObject deadefffects;
	public GameObject body;
	public GameObject kanat;
	[Header("Unity Stuff")]
	public Image healthBar;
	public int EkMoney = 150;
	public float startHealth = 250;

	// Use this for initialization
	void Start () {
		target = Waypoints.points [0];
		health = startHealth;
		// The inspector value of speed is replaced by the spawner's current value.
		speed = WaveSpawner.hiz;
	}

	// Update is called once per frame
	void Update () {
		
kanat.transform.Rotate (0f, 0f, Time.deltaTime*600,Space.Self);

		Vector3 dir = target.position - transform.position;
		transform.Translate (dir.normalized * speed*Time.deltaTime,Space.World);

		// The 0.4 tolerance lets the helicopter count a waypoint as reached even when a frame's
		// step carries it slightly past the point.
		if (Vector3.Distance (transform.position, target.position) <= 0.4f) {
			GetNextWaypoints ();
		}

		Quaternion toRotation = Quaternion.LookRotation(dir);
		// Each frame it blends 15 × deltaTime of the way toward the heading, then keeps only the
		// yaw so the body stays level.
		Vector3 currentRotation = Quaternion.Lerp( transform.rotation, toRotation, Time.deltaTime * 15 ).eulerAngles;
		transform.rotation = Quaternion.Euler( 0, currentRotation.y, 0 );

	}


	void GetNextWaypoints()
	{
		if(wavepointIndex >=  Waypoints.points.Length - 1){
			Base.Basehealth--;
			// This is set only when the count lands exactly on 0.
			if(Base.Basehealth==0){
				Base.basetrue = true;
			}
			WaveSpawner.Lives --;
			Destroy (gameObject);
			return;
		}
		wavepointIndex++;
		target = Waypoints.points [wavepointIndex];
	}
	
	public void TakeDamage(float amount)
	{
		health -= amount;

		// For example, 250 start health hit for 100 leaves 150/250 = 0.6 of the bar.
		healthBar.fillAmount = health / startHealth;

		// Destroy takes effect at the end of the frame, so isDead stops further hits in the same
		// frame from paying the reward twice.
		if (health <= 0 && !isDead)
		{
			Die();
		}
	}

	void Die()
	{
		isDead = true;	
     GameObject pfx = Instantiate(deadefffects, transform.position, Quaternion.identity);
       	Destroy(pfx, 5f);
		SesKod.patlamases = true;

		Destroy(gameObject);

		PlayerStats.money += EkMoney;
		WaveSpawner.Lives--;

	}
	public void TakeLaserDamage(float amount)
	{
		health -= amount;

		healthBar.fillAmount = health / startHealth;

		if (health <= 0 && !isDead)
		{
			Die();
		}
	}
}
