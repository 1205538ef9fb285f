/*
 * Runs a turret that, every half second, picks the nearest object tagged as either enemyTag or
 * HelicopterTag within range. Each frame it turns its head toward that target and fires a homing
 * AvalancheBullet at the rate set by firerate. UpdateTarget writes target, and Update and Shoot
 * read it; a null target leaves the turret idle. Each shot raises SesKod's static avalancheses
 * flag, which SesKod turns into one sound play on its next frame.
 */
using UnityEngine;

public class AvalancheTurret : MonoBehaviour
{
    public Transform target;
    [Header("Attribues")] 
    public float range = 15f;
    public float turnspeed = 10f;
    public float firerate = 1f;
    public float firecountdown = 0f;
    [Header("Unity Setup Fields")]
    public string enemyTag = "Enemy";
    public string HelicopterTag = "HelicopterEnemy";
    public Transform head;
    public GameObject buildeffects;
    public GameObject bulletPreFabs;
    public Transform firepoint;
    public AudioSource damageses;

    // Start is called before the first frame update
    void Start()
    {
        // Calling this by name every 0.5 s, starting at once, keeps the tag searches out of the
        // per-frame loop. As a result, target can be up to half a second out of date.
        InvokeRepeating("UpdateTarget", 0f, 0.5f);
        GameObject effectIns = Instantiate(buildeffects, transform.position, Quaternion.identity);

        Destroy(effectIns, 5f);
    }

    void UpdateTarget()
    {
        GameObject[] enemieshelicopter=GameObject.FindGameObjectsWithTag(HelicopterTag);

        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
        // Both tag lists feed one running minimum, so a ground enemy replaces a helicopter only
        // when it is strictly closer. On a tie, the helicopter is kept.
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
            return;
        }

        Vector3 dir = target.position - transform.position;
        Quaternion lookRotation = Quaternion.LookRotation(dir);
        // Lerp by deltaTime × turnspeed moves the head a fraction of the remaining angle each
        // frame, e.g. 10 × 0.02 = 20%. Only the yaw is kept; X is fixed at -90 and Z at 0.
        Vector3 rotation = Quaternion.Lerp(head.rotation, lookRotation, Time.deltaTime * turnspeed).eulerAngles;
        head.rotation = Quaternion.Euler(-90f, rotation.y, 0f);

        if (firecountdown <= 0f)
        {
            Shoot();
            // The countdown resets to 1/firerate seconds, so firerate 2 fires every 0.5 s. With
            // firerate 0 the division gives infinity, and only the first shot is fired.
            firecountdown = 1f / firerate;
        }

        firecountdown -= Time.deltaTime;

    }

    void Shoot()
    {
        GameObject bulletGo = Instantiate(bulletPreFabs, firepoint.position, firepoint.rotation);
        AvalancheBullet bullet = bulletGo.GetComponent<AvalancheBullet>();

        if (bullet != null)
        {
            bullet.Seek(target);
            SesKod.avalancheses = true;
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, range);
    }
}
