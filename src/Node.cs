/*
 * A tile that holds at most one turret. A double click builds the blueprint BuildManager currently
 * offers, or, if a turret already stands here, hands this node to BuildManager as the selection.
 * Upgrade and sell then act on the stored turret and blueprint and adjust PlayerStats.money.
 * Hovering tints the tile only while building is possible.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Node : MonoBehaviour
{
    private int clickCount;

    public GameObject buildeffects;
    public Color hovercolor;
    private Renderer rend;
    private Color startcolor;
    public GameObject turret;
    public Vector3 positionOffset;
    public TurretBluePrint turretBlueprint;

    public bool isUpgraded=false;
    public bool isSelled= false;
    private BuildManager buildManager;

    void Start()
    {
        rend = GetComponent<Renderer>();
        startcolor = rend.material.color;

        buildManager = BuildManager.instance;
    }

    public Vector3 GetBuildPosition()
    {
        return transform.position + positionOffset;
    }

    void OnMouseDown()
    {
          // The count never resets, so only the first click is ignored and every later click acts.
          clickCount++;
        if (clickCount>=2)
        {
        // Clicks that land on UI are ignored, so buttons drawn over the tile don't trigger it.
        if (EventSystem.current.IsPointerOverGameObject())
            return;
        if (turret != null)
        {
            buildManager.SelectedNode(this);
            return;
        }
         if (!buildManager.CanBuild)
            return;

        BuildTurret(buildManager.GetTurretBluePrint());
        }
      
    }

    void BuildTurret(TurretBluePrint blueprint)
    {
        // With too little money it returns quietly and nothing is spent.
        if (PlayerStats.money < blueprint.cons)
        {
            return;
        }

        PlayerStats.money -= blueprint.cons;
        SesKod.BuildSes=true;
        GameObject newturret = Instantiate(blueprint.Prefab, GetBuildPosition(), Quaternion.identity);
        // The new turret is lifted 4.2 units above the build position.
        newturret.transform.position = newturret.transform.position + new Vector3(0, 4.2f, 0);
        turret = newturret;
        turretBlueprint = blueprint;

        
    }

    public void UpradeTurret()
    {
        // This needs turretBlueprint to be set by an earlier build.
        if (PlayerStats.money < turretBlueprint.upgradecons)
        {
            return;
        }

        PlayerStats.money -= turretBlueprint.upgradecons;
       
        Destroy(turret);
        SesKod.BuildSes=true;
        GameObject newturret = Instantiate(turretBlueprint.upgradePrefab, GetBuildPosition(), Quaternion.identity);
        newturret.transform.position = newturret.transform.position + new Vector3(0, 4.2f, 0);
        turret = newturret;
        isUpgraded = true;

        
    }

    public void SellTurret()
    {
        PlayerStats.money += turretBlueprint.GetSellAmount();
        // turret keeps its reference, but Unity's overloaded == treats a destroyed object as null,
        // so once the frame ends OnMouseDown sees an empty tile.
        Destroy(turret);
        GameObject pfx = Instantiate(buildeffects, transform.position, Quaternion.identity);
        Destroy(pfx, 5f);
        turretBlueprint = null;
        isUpgraded = false;
        isSelled = true;
    }

    void OnMouseEnter()
    {
        if (!buildManager.CanBuild)
            return;

        if (EventSystem.current.IsPointerOverGameObject())
            return;
                rend.material.color = hovercolor;

       
    }
    void OnMouseDrag()
    {

    }

    void OnMouseExit()    {
               // The original color is always restored, even when the hover tint was skipped.
               rend.material.color = startcolor;
    }
}
