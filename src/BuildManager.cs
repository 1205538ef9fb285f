using UnityEngine;

/// <summary>
/// Holds the blueprint picked in the Shop and the node selected on the map. Picking one drops the
/// other, so a click on a node either builds or selects.
/// </summary>
public class BuildManager : MonoBehaviour
{
    public static BuildManager instance;
    public NodeUI nodeUI;
    private TurretBluePrint turretToBuild;
    private Node selectedNode;

    // Awake runs before every Start, so Shop and Node find the instance set.
    void Awake()
    {
        instance = this;
    }

    public bool CanBuild { get { return turretToBuild != null; } }

    public TurretBluePrint GetTurretBluePrint()
    {
        return turretToBuild;
    }

    public void SelectedTurretToBuild(TurretBluePrint turret)
    {
        turretToBuild = turret;
        DeselectNode();
    }

    /// <summary>
    /// Selecting the selected node again deselects it.
    /// </summary>
    public void SelectedNode(Node node)
    {
        if (selectedNode == node)
        {
            DeselectNode();
            return;
        }
        selectedNode = node;
        turretToBuild = null;
        nodeUI.SetTarget(node);
    }

    public void DeselectNode()
    {
        selectedNode = null;
        nodeUI.Hide();
    }
}
