/*
 * Every half second, targets the nearest object tagged as enemy or helicopter within range. The
 * head turns by yaw only, and a Rocket is launched every 1/firerate seconds; the rocket is given
 * the head yaw plus 90 degrees in a, and the target through Seek. With no target, it sets
 * SesKod.mortarSeskapa on every frame, so SesKod keeps stopping the mortar sound.
 */
using UnityEngine;

public class MortarTurret : MonoBehaviour
{
  public Transform target;
  [Header("Attribues")]
  public float range = 15f;
  public float turnspeed = 10f;
  public float firerate = 1f;
  public float firecountdown = 0f;
  [Header("Unity Setup Fields")] public string enemyTag = "Enemy";
  public string HelicopterTag = "HelicopterEnemy";
  public Transform head;
  public GameObject RocketPreFabs;
  public Transform firepoint;
  public GameObject buildeffects;
  // Start is called before the first frame update
  void Start()
  {
    InvokeRepeating("UpdateTarget", 0f, 0.5f);
    GameObject effectIns = Instantiate(buildeffects, transform.position, Quaternion.identity);

    Destroy(effectIns, 5f);
  }

  void UpdateTarget()
    {
        GameObject[] enemieshelicopter=GameObject.FindGameObjectsWithTag(HelicopterTag);

        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
    // Helicopters are scanned first, and a ground enemy must be strictly closer to replace one, so
    // equal distances favour the helicopter.
    float shortestDistance = Mathf.Infinity;
    GameObject neareastEnemy = null;
    foreach (GameObject enemy in enemieshelicopter)
        {
            float distenceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);
            if (distenceToEnemy < shortestDistance)
            {
                shortestDistance = distenceToEnemy;
                neareastEnemy = enemy;
            }
        }

    foreach (GameObject enemy in enemies)
    {
      float distenceToEnemy = Vector3.Distance(transform.position, enemy.transform.position);
      if (distenceToEnemy < shortestDistance)
      {
        shortestDistance = distenceToEnemy;
        neareastEnemy = enemy;
      }
    }

    if (neareastEnemy != null && shortestDistance <= range)
    {
      target = neareastEnemy.transform;
    }
    else
    {
      target = null;
    }
  }
  // Update is called once per frame
  void Update()
  {
    if (target == null)
    {
        // This runs on every idle frame, not only when the target is lost; SesKod clears the flag
        // after each Stop.
        SesKod.mortarSeskapa = true;
        return;
    }

    Vector3 dir = target.position - transform.position;
    Quaternion lookRotation = Quaternion.LookRotation(dir);
    Vector3 rotation = Quaternion.Lerp(head.rotation, lookRotation, Time.deltaTime * turnspeed).eulerAngles;
    head.rotation = Quaternion.Euler(0f, rotation.y, 0f);

    if (firecountdown <= 0f)
    {
      Shoot();
      firecountdown = 1f / firerate;
    }

    firecountdown -= Time.deltaTime;

  }

  public void Shoot()
  {
  
     
    GameObject bulletGo = Instantiate(RocketPreFabs, firepoint.position, firepoint.rotation);
    Rocket bullet = bulletGo.GetComponent<Rocket>();
    if (bullet != null)
    {
      // When called from Update, this reads the head after this frame's rotation, so the value
      // matches the aim at launch.
      bullet.a = head.transform.eulerAngles.y + 90;

      bullet.Seek(target);
      SesKod.mortarSes = true;

    }
  }

  void OnDrawGizmosSelected()
  {
    Gizmos.color = Color.red;
    Gizmos.DrawWireSphere(transform.position, range);
  }

}
