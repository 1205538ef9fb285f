/*
 * Each time more than 8 seconds of scaled time have passed, adds 10 to the shared
 * PlayerStats.money and raises SesKod's money sound flag. While kafaBool is set, it also spins
 * kafa at 100 degrees per second.
 */
using UnityEngine;

public class MoneyTurret : MonoBehaviour
{

    [Header("Attribues")] 
    public float turnspeed = 10f;
    public float firecountdown = 0f;
    [Header("Unity Setup Fields")]
    public GameObject buildeffects;
    public GameObject kafa;
    public bool kafaBool=true;

    private float time = 0;
    // Start is called before the first frame update
    void Start()
    {
        GameObject effectIns = Instantiate(buildeffects, transform.position, Quaternion.identity);

        Destroy(effectIns, 4f);
    }

    // Update is called once per frame
    void Update()
    {
        if (kafaBool)
        {
        
            kafa.transform.Rotate(0f,0f,Time.deltaTime*100f ,Space.Self);
        }

        time = time + Time.deltaTime;
        // Resetting to 0 discards the overshoot, so each payout takes slightly more than 8 s.
        if (time > 8)
        {
            Money();
            time = 0;
        }
    }

    void Money()
    {
        SesKod.MoneySes = true;
        PlayerStats.money = PlayerStats.money + 10;     
    }

}
