/*
 * Fires homing Bullet projectiles at the nearest Enemy-tagged object within range, chosen every
 * half second. The head turns by yaw only, and a shot is fired every 1/firerate seconds. A
 * successful shot sets kafaBool, which spins kafa around its local Z each frame until the target
 * is lost, and also raises SesKod's machine-gun sound flag.
 */
using UnityEngine;

public class MachineGunTurret : MonoBehaviour
{
    public Transform target;
    [Header("Attribues")] 
    public float range = 15f;
    public float turnspeed = 10f;
    public float firerate = 1f;
    public float firecountdown = 0f;
    [Header("Unity Setup Fields")]
    public string enemyTag = "Enemy";
    public Transform head;
    public GameObject buildeffects;
    public GameObject bulletPreFabs;
    public GameObject kafa;
    public Transform firepoint;
    public AudioSource damageses;
    public bool kafaBool=false;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("UpdateTarget", 0f, 0.5f);
        GameObject effectIns = Instantiate(buildeffects, transform.position, Quaternion.identity);

        Destroy(effectIns, 5f);
    }

    void UpdateTarget()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
        float shortestDistance = Mathf.Infinity;
        GameObject neareastEnemy = null;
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
        // The spin runs before the null-target return, so kafa still turns on the frame the target
        // disappears. Clearing kafaBool then stops it from the next frame onward.
        if (kafaBool)
        {
            kafa.transform.Rotate(0f,0f,Time.deltaTime*300f ,Space.Self);

        }
        if (target == null)
        {
            kafaBool = false;
            return;
        }

        Vector3 dir = target.position - transform.position;
        Quaternion lookRotation = Quaternion.LookRotation(dir);
        Vector3 rotation = Quaternion.Lerp(head.rotation, lookRotation, Time.deltaTime * turnspeed).eulerAngles;
        // Unlike the avalanche and laser heads, this head keeps X at 0, so only its yaw follows
        // the target.
        head.rotation = Quaternion.Euler(0f, rotation.y, 0f);

        if (firecountdown <= 0f)
        {
            Shoot();
            firecountdown = 1f / firerate;
        }

        // The decrement comes after a possible shot and the countdown starts at 0, so the first
        // shot fires on the first frame that has a target.
        firecountdown -= Time.deltaTime;

    }

    void Shoot()
    {
        GameObject bulletGo = Instantiate(bulletPreFabs, firepoint.position, firepoint.rotation);
        Bullet bullet = bulletGo.GetComponent<Bullet>();

        if (bullet != null)
        {
            kafaBool = true; 
            SesKod.machinegunses = true;
            bullet.Seek(target);
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, range);
    }
}
