/*
 * Drives a beam turret that, every half second, picks the nearest Enemy-tagged object within
 * range. Each frame it turns its head toward the target; in laser mode it also draws a line from
 * the fire point to the target and applies damage scaled by frame time. A flash effect and the
 * SesKod laser sound flag are raised at most about ten times a second, paced by the b timer. When
 * no target remains, the line renderer is switched off.
 */
using UnityEngine;

public class LaserTurret : MonoBehaviour
{

    public Transform target;
    [Header("Attribues")]
    public float range = 15f;
    public float turnspeed = 10f;
    public float firerate = 1f;
    public float firecountdown = 0f;
    public int damageOverTime = 30;
    [Header("Unity Setup Fields")]
    public string enemyTag = "Enemy";
    public Transform head;
    public Transform firepoint;
    public GameObject buildeffects;
    public LineRenderer lineRenderer;
    public GameObject impactEffect;
    public bool useLaser = true;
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
        if (target == null)
        {
            // Switching the beam off here is what hides it once the target is lost or leaves
            // range.
            if (useLaser && lineRenderer.enabled)
            {
                lineRenderer.enabled = false;
                
            }
            return;
        }

        

        LockOnTarget();

        if (useLaser)
        {
            Laser();
        }
        else
        {
            firecountdown -= Time.deltaTime;
            
        }

    }

    /// <summary>
    /// b adds up frame time across Laser calls and is reset after each effect, so effects are paced
    /// by time rather than by frame rate.
    /// </summary>
    public float b = 0;
    void LockOnTarget()
    {
        Vector3 dir = target.position - transform.position;
        Quaternion lookRotation = Quaternion.LookRotation(dir);
        Vector3 rotation = Quaternion.Lerp(head.rotation, lookRotation, Time.deltaTime * turnspeed).eulerAngles;
        head.rotation = Quaternion.Euler(-90f, rotation.y, 0f);
    }

    void Laser()
    {  
        b += Time.deltaTime;
        if (!lineRenderer.enabled)
        {
            lineRenderer.enabled = true;
        }
        lineRenderer.SetPosition(0,firepoint.position);
        lineRenderer.SetPosition(1,target.position + new Vector3(0,1.5f,0));
        // Because b must be strictly over 0.1, 0.03 s frames reach 0.12 on the fourth frame, so an
        // effect fires every fourth frame.
        if (b > .1f)
        {
            effect(); 
            b = 0f;
        }
        Damage(target);
    }  

 
   


    public void effect()
    {
       
         GameObject effectIns = Instantiate(impactEffect,target.transform.position + new Vector3(0,1.7f,0),target.transform.rotation);
         SesKod.LaserSes = true;
         Destroy(effectIns, .1f);
    }
    
    void Damage(Transform enemy)
    {
        Enemy e = enemy.GetComponent<Enemy>();
        EnemyPower ep = enemy.GetComponent<EnemyPower>();
        askerEnemy askere = enemy.GetComponent<askerEnemy>();
        Tank tank = enemy.GetComponent<Tank>();

        
        if (e != null)
        {
            // This spreads damageOverTime per second across frames. With 30 and a 0.02 s frame,
            // each call deals 0.6, so one second of contact totals 30 at any frame rate.
            e.TakeLaserDamage(damageOverTime * Time.deltaTime);
        }

        if (askere != null )
        {
            askere.TakeLaserDamage(damageOverTime * Time.deltaTime);
        }

        if (ep != null)
        {
            ep.TakeLaserDamage(damageOverTime * Time.deltaTime);

        }

        if (tank != null)
        {
            tank.TakeLaserDamage(damageOverTime * Time.deltaTime);

        }
            
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, range);
    }
}
