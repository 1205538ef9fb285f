/*
 * Holds a turret's Inspector-set prefabs, costs, and base and upgraded stats. Selling returns half
 * of cons rounded down, so 75 gives 37.
 */
using UnityEngine;
[System.Serializable]
public class TurretBluePrint
{

    public GameObject Prefab;
    public int cons;
    public string name;
    public int upgradecons;
    public int damage;
    public float range;
    public int turnspeed;
    public int upgradedamage;
    public float upgraderange;
    public int upgradeturnspeed;
    public GameObject upgradePrefab;

    public int GetSellAmount()
    {
        return cons/2;
    }
}
