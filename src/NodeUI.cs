/*
 * Shows the info panel for a selected build node. SetTarget places a range circle on the node and
 * opens one of two panels: panel2 for blueprints costing exactly 100, and the full stats panel
 * otherwise. The static sag and sol flags, which this class only reads, move the chosen panel to
 * one side. kapathepsini lets any code close both panels on the next Update. Upgrade and Sell act
 * on the node and then deselect it through BuildManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class NodeUI : MonoBehaviour
{
    public static bool sag, sol, kapathepsini;
    public static int sellPresses = 0;
    public GameObject panel;
    public GameObject panel2;
    public Text UpgradeCost;
    public Text NameText;
    public Button upgradeButton;
    public Text SellCost;
    public Text DamageNormal;
    public Text DamageUpgrade;
    public Text RangeNormal;
    public Text RangeUpgrade;
    public Text TurnSpeedNormal;
    public Text TurnSpeedupgrade;
    private Node target;


    public GameObject circle;
    /// <summary>
    /// The circle scale is range × 2 / 10, so a range of 15 gives 3 on each axis. Once the node is
    /// upgraded, upgraderange is used instead.
    /// </summary>
    float alan;
    void Update()
    {
        if (kapathepsini)
        {
            panel.SetActive(false);
            panel2.SetActive(false);
            kapathepsini = false;
        }
    }

    public void SetTarget(Node _target)
    {
        target = _target;

        circle.transform.position = target.transform.position;
        if (!target.isUpgraded)
        {
            alan = target.turretBlueprint.range * 2 / 10;
        }
        else
        {
            alan = target.turretBlueprint.upgraderange * 2 / 10;
        }
        circle.transform.localScale = new Vector3(alan, alan, alan);
        circle.SetActive(true);
        // A cost of exactly 100 picks panel2, which shows no stats or upgrade controls; any other
        // cost uses the full panel.
        if (target.turretBlueprint.cons == 100)
        {


            // sol wins when both side flags are set. With neither set, the panel keeps its last
            // position.
            if (sol == true)
            {
                panel2.transform.localPosition = new Vector3(573f, 0, 0);
                
            }
            else if (sag == true)
            {
                panel2.transform.localPosition = new Vector3(-573f, 0, 0);
                
            }
            panel.SetActive(false);
            panel2.SetActive(true);
        }
        else
        {


            if (sol == true)
            {
                panel.transform.localPosition = new Vector3(573f, 0, 0);
            }
            else if (sag == true)
            {
                panel.transform.localPosition = new Vector3(-573f, 0, 0);
            }
            panel2.SetActive(false);
            panel.SetActive(true);

            if (target.isUpgraded == false)
            {
                UpgradeCost.text = string.Empty + target.turretBlueprint.upgradecons;
                upgradeButton.interactable = true;
            }
            else
            {
                UpgradeCost.text = "DONE";
                upgradeButton.interactable = false;
            }

            // isSelled is consumed here. For a node sold earlier, it restores the upgrade button
            // and cost, overriding the DONE state just set, and then clears the flag.
            if (target.isSelled == true)
            {
                upgradeButton.interactable = true;
                UpgradeCost.text = string.Empty + target.turretBlueprint.upgradecons;
                target.isSelled = false;
            }

            // The sell value is half the build cost using integer division, so a cost of 75 shows
            // +37.
            SellCost.text = "+" + target.turretBlueprint.GetSellAmount();
            NameText.text = string.Empty + target.turretBlueprint.name;
            DamageNormal.text = string.Empty + target.turretBlueprint.damage;
            DamageUpgrade.text = string.Empty + target.turretBlueprint.upgradedamage;
            RangeNormal.text = string.Empty + target.turretBlueprint.range;
            RangeUpgrade.text = string.Empty + target.turretBlueprint.upgraderange;
            TurnSpeedNormal.text = string.Empty + target.turretBlueprint.turnspeed;
            TurnSpeedupgrade.text = string.Empty + target.turretBlueprint.upgradeturnspeed;
        }
    }

    /// <summary>
    /// Resetting sellPresses stops a first sell click from counting toward a later confirmation.
    /// </summary>
    public void Hide()
    {
        sellPresses = 0;
        circle.SetActive(false);
        panel2.SetActive(false);
        panel.SetActive(false);
    }

    public void Upgrade()
    {
        // SetTarget must have run first, since target is only assigned there.
        target.UpradeTurret();
        BuildManager.instance.DeselectNode();
    }

    /// <summary>
    /// Selling needs two presses, and only the second press sells. sellPresses is static, so every
    /// NodeUI shares the one press count.
    /// </summary>
    public void Sell()
    {
        sellPresses++;
        if (sellPresses >= 2)
        {
            upgradeButton.interactable = true;
            target.SellTurret();
            BuildManager.instance.DeselectNode();
            sellPresses = 0;
        }
    }
}
