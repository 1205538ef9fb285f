using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
    /// <summary>
    /// Copies one of the level's enemy prefabs to x on the x axis and raises WaveSpawner.Lives for
    /// it. A kill lowers that count, so after the kill the tests expect Lives back at 0.
    /// </summary>
    static GameObject Spawn(int prefab, float x)
    {
        var go = Object.Instantiate(Get<WaveSpawner>("WaveSpawner").enemyPrefabs[prefab], new Vector3(x, 0, 0), Quaternion.identity);
        WaveSpawner.Lives++;
        return go;
    }

    [Fact]
    public void StartMoneyByLevelShowsInTheMoneyLabel()
    {
        // Level 5 starts with 450, while level 1 starts with the 350 checked elsewhere, so the
        // start money depends on the level.
        Level(5);
        Assert.Equal("450", Get<Text>("Money").text);
    }

    [Fact]
    public void WavesSendTheirEnemiesAlongThePath()
    {
        Level(1);
        // After two seconds one enemy of the first wave is alive.
        Wait(2);
        Assert.Equal(1, WaveSpawner.Lives);
        float x = Find("Enemy").transform.position.x;
        // One second later that enemy has moved about 6 units along x, so enemies walk roughly 6
        // units a second.
        Wait(1);
        Assert.InRange(Find("Enemy").transform.position.x - x, 5.9f, 6.1f);
        // By eight seconds three enemies are alive, and both the askerEnemy and EnemyPower objects
        // are shown.
        Wait(5);
        Assert.Equal(3, WaveSpawner.Lives);
        Assert.True(Shown("askerEnemy") && Shown("EnemyPower"));
    }

    [Fact]
    public void BuildingTakesASecondClickAndEnoughMoney()
    {
        Level(1);
        // Picking a shop item builds nothing yet: the first mouse event on a node only tints it
        // grey (0.5, 0.5, 0.5).
        Do("click Shop.SelecetStandartTurret");
        Do("mouse Node1");
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Get<Renderer>("Node1").material.color);
        Assert.False(Shown("Machine Gun"));
        // A second event on the same node places the Machine Gun at (10, 4.2, 10) and charges 75:
        // 350 − 75 = 275.
        Do("mouse Node1");
        Assert.Equal(new Vector3(10, 4.2f, 10), Find("Machine Gun").transform.position);
        Assert.Equal(275, PlayerStats.money);
        // Moving to another node gives Node1 its white colour back.
        Do("mouse Node2");
        Assert.Equal(Color.white, Get<Renderer>("Node1").material.color);
        // With only 100 money no Mortar is built and nothing is charged, so a Mortar costs more
        // than 100.
        PlayerStats.money = 100;
        Build("SelecetMortar", "Node3");
        Assert.False(Shown("Mortar"));
        Assert.Equal(100, PlayerStats.money);
    }

    [Fact]
    public void SelectingATurretOpensItsPanelAndRangeCircle()
    {
        Level(1);
        Build("SelecetStandartTurret", "Node1");
        // Selecting a built Machine Gun opens Panel with its name, an upgrade cost of 60 and a
        // sell value of +37 (half of 75, rounded down), and scales the range circle to 3.
        Do("mouse Node1");
        Assert.True(Shown("Panel") && !Shown("Panel2"));
        Assert.Equal("Machine Gun", Get<Text>("NameText").text);
        Assert.Equal("60", Get<Text>("UpgradeCost").text);
        Assert.Equal("+37", Get<Text>("SellCost").text);
        Assert.Equal(3f, Find("RangeCircle").transform.localScale.x);
        // The money turret opens Panel2 instead, and a second event on the same node closes both
        // that panel and the range circle.
        Build("SelecetMoneyTurret", "Node2");
        Do("mouse Node2");
        Assert.True(Shown("Panel2") && !Shown("Panel"));
        Do("mouse Node2");
        Assert.False(Shown("Panel2") || Shown("RangeCircle"));
    }

    [Fact]
    public void UpgradeSwapsInTheUpgradePrefabForItsCost()
    {
        Level(1);
        Build("SelecetStandartTurret", "Node1");
        Do("mouse Node1");
        // The upgrade charges 60 (275 − 60 = 215), and after one frame Machine Gun 2 stands in
        // place of Machine Gun.
        Do("click NodeUI.Upgrade");
        Wait(Engine.frame);
        Assert.Equal(215, PlayerStats.money);
        Assert.False(Shown("Machine Gun"));
        Assert.True(Shown("Machine Gun 2"));
        // Reselecting the node shows DONE and disables the Upgrade button, so a turret can be
        // upgraded only once.
        Do("mouse Node1");
        Assert.Equal("DONE", Get<Text>("UpgradeCost").text);
        Assert.False(Get<Button>("Upgrade").interactable);
    }

    [Fact]
    public void SellPaysHalfOnTheSecondPressOnlyAndFreesTheNode()
    {
        Level(1);
        Build("SelecetStandartTurret", "Node1");
        Do("mouse Node1");
        // A Sell press does not count once the panel is closed and reopened: after reopening, one
        // more press still leaves the turret standing.
        Do("click NodeUI.Sell");
        Do("mouse Node1");
        Do("mouse Node1");
        Do("click NodeUI.Sell");
        Wait(Engine.frame);
        Assert.True(Shown("Machine Gun"));
        // The second press in a row sells the turret for 37 (275 + 37 = 312) and frees Node1 for a
        // new build.
        Do("click NodeUI.Sell");
        Wait(Engine.frame);
        Assert.False(Shown("Machine Gun"));
        Assert.Equal(312, PlayerStats.money);
        Build("SelecetStandartTurret", "Node1");
        Assert.True(Shown("Machine Gun"));
        // A sold upgraded turret leaves a node whose next turret can be upgraded.
        Do("click NodeUI.Upgrade");
        Do("mouse Node1");
        Do("click NodeUI.Sell");
        Do("click NodeUI.Sell");
        Wait(Engine.frame);
        Build("SelecetStandartTurret", "Node1");
        Do("mouse Node1");
        Do("mouse Node1");
        Assert.Equal("60", Get<Text>("UpgradeCost").text);
    }

    [Theory]
    [InlineData("SelecetStandartTurret", "Bullet")]
    [InlineData("SelecetTurret", "AvalancheBullet")]
    [InlineData("SelecetTeslaTurret", "Beam")]
    [InlineData("SelecetMortar", "Rocket")]
    public void TurretsShootAndKillsPayEkMoney(string shop, string shot)
    {
        Level(1);
        Build(shop, "Node1");
        int money = PlayerStats.money;
        bool fired = false;
        // Runs frame by frame, for at most 400 frames, until a kill pays 20. fired records whether
        // the shot object was ever shown; for the Tesla turret it records whether the Beam
        // LineRenderer was ever enabled instead.
        for (int i = 0; i < 400 && PlayerStats.money < money + 20; i++)
        {
            Wait(Engine.frame);
            fired |= shot == "Beam" ? Get<LineRenderer>("Beam").enabled : Shown(shot);
        }
        Assert.True(fired);
        // Exactly 20 arrives, so the single kill pays 20, and Lives at 0 means no enemy is left.
        Assert.Equal(money + 20, PlayerStats.money);
        Assert.Equal(0, WaveSpawner.Lives);
    }

    [Theory]
    [InlineData("SelecetStandartTurret", "Machine Gun", false)]
    [InlineData("SelecetTeslaTurret", "Laser", false)]
    [InlineData("SelecetTurret", "Avalanche", true)]
    [InlineData("SelecetMortar", "Mortar", true)]
    public void OnlyAvalancheAndMortarAimAtHelicopters(string shop, string turret, bool aims)
    {
        Level(1);
        Build(shop, "Node1");
        // Prefab 4 is spawned at x = 10 as the helicopter. After 0.1 s, the target field of the
        // turret's first script, read dynamically, shows whether the turret locked onto it.
        var helicopter = Spawn(4, 10);
        Wait(0.1f);
        dynamic shooter = Find(turret).GetComponents<MonoBehaviour>()[0];
        Assert.Equal(aims, shooter.target == helicopter.transform);
    }

    [Theory]
    [InlineData("Bullet")]
    [InlineData("AvalancheBullet")]
    [InlineData("Rocket")]
    public void AShotWhoseTargetIsGoneDealsNoDamage(string shot)
    {
        Level(1);
        var enemy = Spawn(0, 30);
        // The shot prefabs are children of the root object Prefabs. One is copied at the origin
        // and told to Seek an enemy at x = 30, and that enemy is destroyed at once.
        var prefabs = Engine.Roots.First(g => g.name == "Prefabs").transform;
        var prefab = Enumerable.Range(0, prefabs.childCount).Select(prefabs.GetChild).First(t => t.name == shot).gameObject;
        dynamic shell = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity).GetComponents<MonoBehaviour>()[0];
        shell.Seek(enemy.transform);
        Object.Destroy(enemy);
        // A second later neither the shot nor an Effect is shown, and money stays at level 1's
        // 350, so no kill was paid.
        Wait(1);
        Assert.False(Shown(shot) || Shown("Effect"));
        Assert.Equal(350, PlayerStats.money);
    }

    [Fact]
    public void AKillPaysOnceHoweverManyHitsLand()
    {
        Level(1);
        var enemy = Spawn(3, 30).GetComponent<Tank>();
        // Two hits and a laser hit of 300 each, all landing before the next frame, pay the tank's
        // kill only once: 350 + 50 = 400.
        enemy.TakeDamage(300);
        enemy.TakeDamage(300);
        enemy.TakeLaserDamage(300);
        Wait(Engine.frame);
        Assert.Equal(400, PlayerStats.money);
        Assert.Equal(0, WaveSpawner.Lives);
        Assert.True(enemy == null);
    }

    [Fact]
    public void MoneyTurretPaysTenEveryEightSeconds()
    {
        Level(1);
        // Money reads 250 up to 7.9 s and 260 by 8.1 s, so the turret's first payment of 10 comes
        // at about 8 s.
        Build("SelecetMoneyTurret", "Node8");
        Wait(7.9f);
        Assert.Equal(250, PlayerStats.money);
        Wait(0.2f);
        Assert.Equal(260, PlayerStats.money);
    }

    [Fact]
    public void BaseIsLostExactlyAtZeroHealthThenRetryOrMenu()
    {
        Level(1);
        // With base health 2, one enemy reaching the base by 26 s leaves 1 without ending the
        // game. The next one, by 31 s, brings health to 0, shows GameOver and sets timeScale to 0.
        Base.Basehealth = 2;
        Wait(26);
        Assert.Equal(1, Base.Basehealth);
        Assert.False(Shown("GameOver"));
        Assert.Equal(1f, Time.timeScale);
        Wait(5);
        Assert.Equal(0, Base.Basehealth);
        Assert.True(Shown("GameOver"));
        Assert.Equal(0f, Time.timeScale);
        // Retry reloads level 1 within 1.1 s, with health back to 20 and GameOver hidden; menu
        // then loads scene 0.
        Do("click Menu.Retry1");
        Wait(1.1f);
        Assert.Equal(1, Engine.scene);
        Assert.Equal(20, Base.Basehealth);
        Assert.False(Shown("GameOver"));
        Do("click Menu.menu");
        Wait(1.1f);
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void WonPanelWaitsForTheLastWaveAndUnlocksTheNextLevel()
    {
        Level(1);
        // Sets the wave target to 2. The first wave is cleared by 5 s, yet WonPanel stays hidden
        // and veri1=1 is not saved. Another wave arrives by 8.2 s, and WonPanel shows, with
        // veri1=1 saved, only by 15.2 s.
        LevelController.levelWaveBitis = 2;
        Build("SelecetStandartTurret", "Node1");
        Wait(5);
        Assert.Equal(0, WaveSpawner.Lives);
        Assert.False(Shown("WonPanel"));
        Assert.DoesNotContain("veri1=1", Saved);
        Wait(3.2f);
        Assert.True(WaveSpawner.Lives > 0);
        Assert.False(Shown("WonPanel"));
        Wait(7);
        Assert.True(Shown("WonPanel"));
        Assert.Contains("veri1=1", Saved);
        // continuewon hides the panel. nextlevel1 then loads scene 2 with wave target 13 and gecis
        // set to 1.
        Do("click Menu.continuewon");
        Wait(Engine.frame);
        Assert.False(Shown("WonPanel"));
        Do("click Menu.nextlevel1");
        Wait(1.1f);
        Assert.Equal(2, Engine.scene);
        Assert.Equal(13, LevelController.levelWaveBitis);
        Assert.Equal(1, LevelController.gecis);

        // After the last level comes the main menu, whose Play resumes level 15.
        Level(15);
        LevelController.levelWaveBitis = 0;
        Wait(Engine.frame);
        Do("click Menu.nextlevel1");
        Wait(1.1f);
        Assert.Equal(0, Engine.scene);
        Do("click Menu.play");
        Wait(1.1f);
        Assert.Equal(15, Engine.scene);
    }

    [Fact]
    public void PauseStopsTimeAndClosesTurretPanels()
    {
        Level(1);
        Build("SelecetStandartTurret", "Node1");
        Do("mouse Node1");
        // Within a frame, pausing sets timeScale to 0, shows PausePanel and closes the open turret
        // Panel. pausedgo restores time at once, with no wait.
        Do("click Menu.paused");
        Wait(Engine.frame);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("Panel"));
        Do("click Menu.pausedgo");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PausePanel"));
    }

    [Fact]
    public void SpeedButtonsSwitchBetweenOneAndOnePointSevenFive()
    {
        Level(1);
        // GoGo sets 1.75 and shows the Go button; Go sets 1 and shows GoGo again, so only one of
        // the two buttons is shown at a time.
        Do("click TimeChange.GoGo");
        Assert.Equal(1.75f, Time.timeScale);
        Assert.True(Shown("Go") && !Shown("GoGo"));
        Do("click TimeChange.Go");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("GoGo") && !Shown("Go"));
    }

    [Fact]
    public void SoundEffectsPlayOncePerRequest()
    {
        // With ses=1 saved, sound is on. The ButtonClick count is read before building as a
        // baseline.
        Level(1, "ses=1");
        int clicks = Get<AudioSource>("ButtonClick").plays;
        Build("SelecetStandartTurret", "Node1");
        // Building plays Build exactly once by the next frame.
        Wait(Engine.frame);
        Assert.Equal(1, Get<AudioSource>("Build").plays);
        // The two speed clicks leave ButtonClick exactly one play above the baseline.
        Do("click TimeChange.GoGo");
        Do("click TimeChange.Go");
        Wait(Engine.frame);
        Assert.Equal(clicks + 1, Get<AudioSource>("ButtonClick").plays);
        // Within 3 s the machinegun source has played at least once.
        Wait(3);
        Assert.True(Get<AudioSource>("machinegun").plays > 0);
    }
}
