/*
 * Moves toward the transform given by Seek by speed × deltaTime per frame. Once within one step,
 * it spawns a 2-second impact effect, damages the target and destroys itself. If the target is
 * lost first, it is destroyed without dealing damage.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    
    private Transform target;

    public float speed = 70f;
    public GameObject ImpactEffect;
    public int damage = 20;
   
    public void Seek (Transform _target)
    {
        target = _target;
    }

    // Update is called once per frame
    void Update()
    {
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }

        Vector3 dir = target.position - transform.position;
        float distencethisframe = speed * Time.deltaTime;

        if ( dir.magnitude <= distencethisframe)
        {
            HitTarget();
            return;
        }

        transform.Translate(dir.normalized * distencethisframe, Space.World);
    }

    void HitTarget()
    {
        GameObject effectIns = Instantiate(ImpactEffect, transform.position, transform.rotation);
        Destroy(effectIns, 2f); 
        
        Damage(target);
        Destroy(gameObject);
    }

    /// <summary>
    /// The four component checks are independent, so an object carrying several of them takes the
    /// damage once from each. An object carrying none of them takes nothing.
    /// </summary>
    void Damage(Transform enemy)
    {
        Enemy e = enemy.GetComponent<Enemy>();
        askerEnemy askere = enemy.GetComponent<askerEnemy>();
        EnemyPower ep = enemy.GetComponent<EnemyPower>();
        Tank tank = enemy.GetComponent<Tank>();
        if (e != null)
        {
            e.TakeDamage(damage);
        }

        if (askere != null)
        {
            askere.TakeDamage(damage);
        }

        if (ep != null)
        {
            ep.TakeDamage(damage);
    
        }

        if (tank != null)
        {
            tank.TakeDamage(damage);

        }
    }
}
