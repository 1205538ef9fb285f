/*
 * Start reads the first waypoint and takes its speed from WaveSpawner.hiz, overriding the speed
 * field. Each Update steps toward the current target and, within 0.4 units, asks GetNextWaypoints
 * for the next one. Both damage methods lower health and redraw the bar, and Die runs once.
 * Leaving by death or by the path's end lowers WaveSpawner.Lives by one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ground enemy that walks through Waypoints.points in order. Reaching the last point costs the
/// base health; being killed pays EkMoney.
/// </summary>
public class Enemy : MonoBehaviour {
	private float health;
	public float speed;
	private Transform target;
	private int wavepointIndex = 0;
	private bool isDead;
	public GameObject deadefffects;
	[Header("Unity Stuff")]
	public Image healthBar;
	public int EkMoney = 20;
	public float startHealth = 100;

	void Start () {
		target = Waypoints.points [0];
		health = startHealth;
		speed = WaveSpawner.hiz;
	}

	void Update () {
		Vector3 dir = target.position - transform.position;
		// At hiz 6 and a 0.02 s frame a step is 0.12 units; with time scale 0 the enemy does not
		// move.
		transform.Translate (dir.normalized * speed*Time.deltaTime,Space.World);

		if (Vector3.Distance (transform.position, target.position) <= 0.4f) {
			GetNextWaypoints ();
		}

		Quaternion toRotation = Quaternion.LookRotation(dir);
		Vector3 currentRotation = Quaternion.Lerp( transform.rotation, toRotation, Time.deltaTime * 15 ).eulerAngles;
		transform.rotation = Quaternion.Euler( 0, currentRotation.y, 0 );
	}

	void GetNextWaypoints()
	{
		if(wavepointIndex >=  Waypoints.points.Length - 1){
			Base.Basehealth--;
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

		healthBar.fillAmount = health / startHealth;

		// isDead keeps a second hit, landing before the object is removed, from paying the reward
		// and lowering Lives twice.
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
