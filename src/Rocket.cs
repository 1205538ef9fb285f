using UnityEngine;

/// <summary>
/// The mortar's shell. It flies to its target like AvalancheBullet and hits every enemy type on
/// it, Helicopter included. MortarTurret sets a, the yaw that the body keeps in flight.
/// </summary>
public class Rocket : MonoBehaviour
{

    private Transform target;

    public float speed = 40f;
    public float a;
    public GameObject ImpactEffect;
    public int damage = 50;

    public void Seek(Transform _target)
    {
        target = _target;
    }

    void Update()
    {
        // If the target was destroyed in flight, the rocket is removed without dealing damage.
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }

        Vector3 dir = target.position - transform.position;
        float distencethisframe = speed * Time.deltaTime;

        if (dir.magnitude <= distencethisframe)
        {
            HitTarget();
            return;
        }

        transform.Translate(dir.normalized * distencethisframe, Space.World);
        transform.rotation = Quaternion.Euler(0f, a, 0f);
    }

    void HitTarget()
    {
        GameObject effectIns = Instantiate(ImpactEffect, transform.position, transform.rotation);
        Destroy(effectIns, 2f);

        Damage(target);
        Destroy(gameObject);
    }

    void Damage(Transform enemy)
    {
        Enemy e = enemy.GetComponent<Enemy>();
        askerEnemy askere = enemy.GetComponent<askerEnemy>();
        EnemyPower ep = enemy.GetComponent<EnemyPower>();
        Tank tank = enemy.GetComponent<Tank>();
        Helicopter helicopter = enemy.GetComponent<Helicopter>();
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

        if (helicopter != null)
        {
            helicopter.TakeDamage(damage);
        }
    }
}
