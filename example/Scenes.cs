// The host's part: builds each scene in code as the editor would, its objects wired as the
// Inspector would. Art and effects are plain placeholder objects. Build index 0 is the main menu;
// 1 to 15 are the levels, which share one map.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Reassigned on every Build: prefabs is the inactive holder of the scene's templates, and
    /// effect the one placeholder used as every build, death and impact effect.
    /// </summary>
    static GameObject prefabs, effect;
    /// <summary>
    /// Corners of the enemy path, used by Level both for the Waypoints children and for the base's
    /// position; the legs are 60, 20 and 60 units long.
    /// </summary>
    static readonly Vector3[] path = { new Vector3(0, 0, 0), new Vector3(60, 0, 0), new Vector3(60, 0, 20), new Vector3(120, 0, 20) };

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are offsets from the parent; activity
    /// is set last.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    // Sets a field that the component's class may lack, as the Inspector shows only the ones it has.
    static void Set(Component c, string field, object value) => c.GetType().GetField(field)?.SetValue(c, value);

    /// <summary>
    /// Runs from Engine.Load as BuildScene. The fader, the SesKod sounds and the FPS display are
    /// made in every scene; any index but 0 builds the same level map.
    /// </summary>
    public static void Build(int index)
    {
        // A prefab is kept under an inactive parent, so it neither runs nor is found by tag.
        prefabs = Obj("Prefabs", active: false);
        effect = Obj("Effect", prefabs);
        var fader = Add<SceneFader>("SceneFader");
        fader.img = fader.gameObject.AddComponent<Image>();
        fader.curve = AnimationCurve.Linear(0, 0, 1, 1);
        var ses = Add<SesKod>("SesKod");
        ses.seskodalan = Obj("seskodalan", ses.gameObject);
        // Each public AudioSource field of SesKod gets its own AudioSource object, named after the
        // field, under seskodalan.
        foreach (var f in typeof(SesKod).GetFields())
            if (f.FieldType == typeof(AudioSource)) f.SetValue(ses, Add<AudioSource>(f.Name, ses.seskodalan));
        Add<FPSDisplay>("FPSDisplay");
        if (index == 0) MainMenu(fader);
        else Level(fader);
    }

    static void MainMenu(SceneFader fader)
    {
        Add<CameraDondurme>("Main Camera");
        Add<Menu>("Menu").sceneFader = fader;
        var levels = Add<LevelController>("LevelController");
        levels.sceneFader = fader;
        // One Lock object per slot that LevelController's button array already has, named Lock1,
        // Lock2 and so on.
        for (int i = 0; i < levels.button.Length; i++) levels.button[i] = Obj("Lock" + (i + 1), levels.gameObject);
        var tutorial = Add<Tutorial>("Tutorial");
        tutorial.tutorial = new GameObject[19];
        for (int i = 0; i < 19; i++) tutorial.tutorial[i] = Obj("Page" + i, tutorial.gameObject, active: false);
        Add<InfoDownUp>("InfoPage");
        Add<MenuDown>("MenuDown");
        Add<MenuTurn1>("Model1").transform.rotation = Quaternion.Euler(0, 180, 0);
        Add<MenuTurn2>("Model2").transform.rotation = Quaternion.Euler(0, 90, 0);
    }

    /// <summary>
    /// Buttons inside a panel start hidden with it, since the panel is inactive; Active and Find
    /// skip them until the panel is shown.
    /// </summary>
    static GameObject Panel(string name, GameObject canvas, params string[] buttons)
    {
        var panel = Obj(name, canvas, active: false);
        foreach (var b in buttons) Add<Button>(b, panel);
        return panel;
    }

    static void Level(SceneFader fader)
    {
        Add<EventSystem>("EventSystem");
        var canvas = Obj("Canvas");
        var points = Add<Waypoints>("Waypoints");
        // Children are made in path order, Point0 to Point3, which is the order the enemies visit
        // them in.
        for (int i = 0; i < path.Length; i++) Obj("Point" + i, points.gameObject, path[i].x, path[i].y, path[i].z);

        var spawner = Add<WaveSpawner>("WaveSpawner");
        // Enemies appear at the spawner's own position, the origin, which is also the first path
        // point.
        spawner.spawnPoint = spawner.transform;
        // At 1.75x a frame moves 6 * 0.035 = 0.21 units, under the 0.8 limit that WaveSpawner
        // states.
        spawner.speed = 6;
        // Five templates that WaveSpawner takes in turn: the first enemy sent is an Enemy, and so
        // is the sixth.
        spawner.enemyPrefabs = new[] { Walker<Enemy>("Enemy"), Walker<askerEnemy>("askerEnemy"), Walker<EnemyPower>("EnemyPower"), Walker<Tank>("Tank"), Walker<Helicopter>("Helicopter") };
        spawner.wonPanel = Panel("WonPanel", canvas, "Continue", "NextLevel");
        var b = Add<Base>("Base");
        b.startHealth = 20;
        b.transform.position = path[path.Length - 1];
        b.gameOverPanel = Panel("GameOver", canvas, "Retry", "MainMenu");

        var nodeUI = Add<NodeUI>("NodeUI", canvas);
        nodeUI.panel = Panel("Panel", canvas, "Sell");
        nodeUI.panel2 = Panel("Panel2", canvas, "Sell");
        // Each public Text field of NodeUI gets a Text object named after it, all under the first
        // panel.
        foreach (var f in typeof(NodeUI).GetFields())
            if (f.FieldType == typeof(Text)) f.SetValue(nodeUI, Add<Text>(f.Name, nodeUI.panel));
        nodeUI.upgradeButton = Add<Button>("Upgrade", nodeUI.panel);
        nodeUI.circle = Obj("RangeCircle", active: false);
        Add<BuildManager>("BuildManager").nodeUI = nodeUI;

        var shop = Add<Shop>("Shop", canvas);
        // Arguments are cost, upgrade cost, range, damage and fire rate; Heavy Gun reuses the
        // machine gun's class with other numbers.
        shop.StandartTurret = Blueprint<MachineGunTurret>("Machine Gun", 75, 60, 15, 25, 4);
        shop.Turret = Blueprint<AvalancheTurret>("Avalanche", 90, 70, 15, 30, 3);
        shop.TeslaTurret = Blueprint<LaserTurret>("Laser", 120, 90, 12, 80, 1);
        shop.Mortar = Blueprint<MortarTurret>("Mortar", 150, 110, 20, 80, 1);
        shop.NewTurret = Blueprint<MachineGunTurret>("Heavy Gun", 110, 80, 18, 40, 3);
        shop.MoneyTurret = Blueprint<MoneyTurret>("Money", 100, 80, 0, 0, 0);

        // A row of nodes beside the path, each within 11 units of it.
        for (int i = 0; i < 8; i++)
        {
            var node = Add<Node>("Node" + (i + 1));
            node.transform.position = new Vector3(10 + 15 * i, 0, 10);
            node.gameObject.AddComponent<Renderer>();
            node.buildeffects = effect;
            node.hovercolor = new Color(0.5f, 0.5f, 0.5f);
        }

        Add<PlayerStats>("PlayerStats").Money = Add<Text>("Money", canvas);
        var menu = Add<Menu>("Menu");
        menu.sceneFader = fader;
        menu.pause = Panel("PausePanel", canvas, "Resume");
        var speed = Add<TimeChange>("TimeChange", canvas);
        speed.a1 = Add<Button>("Go", speed.gameObject).gameObject;
        speed.a1.SetActive(false);
        speed.a2 = Add<Button>("GoGo", speed.gameObject).gameObject;
    }

    static GameObject Walker<T>(string name) where T : MonoBehaviour, new()
    {
        var go = Obj(name, prefabs);
        // Only the helicopter gets the HelicopterEnemy tag; the four ground walkers are tagged
        // Enemy.
        go.tag = typeof(T) == typeof(Helicopter) ? "HelicopterEnemy" : "Enemy";
        var e = go.AddComponent<T>();
        // Set leaves out a field the class lacks, so every walker type can be offered the same
        // names.
        Set(e, "healthBar", Add<Image>("HealthBar", go));
        Set(e, "deadefffects", effect);
        if (e is Helicopter h)
        {
            h.body = Obj("Body", go);
            h.kanat = Obj("Rotor", go, y: 2);
        }
        return go;
    }

    static TurretBluePrint Blueprint<T>(string name, int cons, int upgradecons, float range, int damage, float firerate) where T : MonoBehaviour, new() =>
        new TurretBluePrint
        {
            // Upgrades use integer arithmetic: damage 25 becomes 25 * 3 / 2 = 37, and range 15
            // becomes 20.
            name = name, cons = cons, upgradecons = upgradecons, damage = damage, upgradedamage = damage * 3 / 2,
            range = range, upgraderange = range + 5, turnspeed = 10, upgradeturnspeed = 15,
            Prefab = Turret<T>(name, range, damage, firerate),
            upgradePrefab = Turret<T>(name + " 2", range + 5, damage * 3 / 2, firerate),
        };

    static GameObject Turret<T>(string name, float range, int damage, float firerate) where T : MonoBehaviour, new()
    {
        var go = Obj(name, prefabs);
        var t = go.AddComponent<T>();
        var head = Obj("Head", go);
        Set(t, "head", head.transform);
        Set(t, "kafa", Obj("Barrel", head));
        Set(t, "firepoint", Obj("FirePoint", head, z: 1).transform);
        Set(t, "buildeffects", effect);
        Set(t, "impactEffect", effect);
        Set(t, "range", range);
        Set(t, "firerate", firerate);
        Set(t, "damageOverTime", damage);
        // Only the machine gun, avalanche and mortar classes get a projectile; laser and money
        // turrets get null.
        var shot = t switch { MachineGunTurret => Shot<Bullet>(damage), AvalancheTurret => Shot<AvalancheBullet>(damage), MortarTurret => Shot<Rocket>(damage), _ => null };
        Set(t, "bulletPreFabs", shot);
        // Both field names are offered; Set writes only the one the turret's class has, if any.
        Set(t, "RocketPreFabs", shot);
        // The laser draws with a Beam LineRenderer child instead of a projectile.
        if (t is LaserTurret laser) laser.lineRenderer = Add<LineRenderer>("Beam", go);
        return go;
    }

    static GameObject Shot<T>(int damage) where T : MonoBehaviour, new()
    {
        // Every call makes a new projectile template, so an upgraded turret's shot carries the
        // upgraded damage.
        var s = Add<T>(typeof(T).Name, prefabs);
        Set(s, "damage", damage);
        Set(s, "ImpactEffect", effect);
        return s.gameObject;
    }
}
