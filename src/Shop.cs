/*
 * Each shop button handler passes one of six Inspector-set blueprints to SelectedTurretToBuild on
 * BuildManager.instance.
 */
using UnityEngine;
using UnityEngine.UI;
public class Shop : MonoBehaviour
{

    public TurretBluePrint MoneyTurret;
    public TurretBluePrint StandartTurret;
    public TurretBluePrint Mortar;
    public TurretBluePrint Turret;
    public TurretBluePrint TeslaTurret;
    public TurretBluePrint NewTurret;
    BuildManager buildmanager;

    // Start is called before the first frame update
    void Start()
    {
        // The instance is cached here, so BuildManager.instance must already exist when this Start
        // runs, and no handler should be called before it.
        buildmanager = BuildManager.instance;
    }

    public void SelecetStandartTurret()
    {
        buildmanager.SelectedTurretToBuild(StandartTurret);
    }

    public void SelecetTurret()
    {
        buildmanager.SelectedTurretToBuild(Turret);
    }
    public void SelecetTeslaTurret()
    {
        buildmanager.SelectedTurretToBuild(TeslaTurret);
    }
    public void SelecetMortar()
    {
        buildmanager.SelectedTurretToBuild(Mortar);
    }
    public void SelecetNewTurret()
    {
        buildmanager.SelectedTurretToBuild(NewTurret);
    }

    public void SelecetMoneyTurret()
    {
        buildmanager.SelectedTurretToBuild(MoneyTurret);
    }
}
