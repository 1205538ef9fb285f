using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithFadeMusicLabelAndModels()
    {
        Start("ses=1");
        // The fader starts nearly opaque and is clear by 1.1 s. With ses=1 the music plays, and
        // the GUI label starts with FPS.
        Assert.True(Get<Image>("SceneFader").color.a > 0.9f);
        Wait(1.1f);
        Assert.Equal(0f, Get<Image>("SceneFader").color.a);
        Assert.True(Get<AudioSource>("oyunmuzik").isPlaying);
        Assert.StartsWith("FPS:", GUI.lastLabel.Trim());
        // At 1.1 s the two models face yaws near 197° and 107°. MenuDown sits at one of ten
        // heights, 15.5 apart from 1 down to −107.5 and 16 apart after that.
        Assert.InRange(Find("Model1").transform.eulerAngles.y, 195f, 199f);
        Assert.InRange(Find("Model2").transform.eulerAngles.y, 105f, 109f);
        Assert.Contains(Find("MenuDown").transform.position.y, new[] { 1f, -14.5f, -30f, -45.5f, -61f, -76.5f, -92f, -107.5f, -123.5f, -139.5f });
    }

    [Fact]
    public void PlayStartsLevelOneAfterTheFadeThenTheLastLevelWithItsWaveTarget()
    {
        Start("sonlev=3 veri2=1");
        // The load is delayed: the scene is still 0 at 0.5 s and becomes level 1, with wave target
        // 10, by 1.1 s, even though the saved settings carry sonlev=3.
        Do("click Menu.play");
        Wait(0.5f);
        Assert.Equal(0, Engine.scene);
        Wait(0.6f);
        Assert.Equal(1, Engine.scene);
        Assert.Equal(10, LevelController.levelWaveBitis);

        Do("click Menu.menu");
        Wait(1.1f);
        // After level 3 is loaded through level select, Play returns to scene 3 and restores that
        // level's wave target, even though it was zeroed first.
        Do("click LevelController.level3");
        int target = LevelController.levelWaveBitis;
        Wait(1.1f);
        Do("click Menu.menu");
        Wait(1.1f);
        LevelController.levelWaveBitis = 0;
        Do("click Menu.play");
        Wait(1.1f);
        Assert.Equal(3, Engine.scene);
        Assert.Equal(target, LevelController.levelWaveBitis);
    }

    [Fact]
    public void LevelSelectLoadsUnlockedLevelsOnlyAndHidesTheirLocks()
    {
        Start("veri1=1");
        // veri1=1 hides the locks of levels 1 and 2 and leaves Lock3 shown. Level 3 then stays
        // unloaded after 2 s, while level 2 loads with wave target 13 and 350 money.
        Assert.False(Shown("Lock1"));
        Assert.False(Shown("Lock2"));
        Assert.True(Shown("Lock3"));
        Do("click CameraDondurme.dondurlevel");
        Do("click LevelController.level3");
        Wait(2);
        Assert.Equal(0, Engine.scene);
        Do("click LevelController.level2");
        Wait(1.1f);
        Assert.Equal(2, Engine.scene);
        Assert.Equal(13, LevelController.levelWaveBitis);
        Assert.Equal(350, PlayerStats.money);
    }

    [Fact]
    public void SceneLoadNeverComesWhileTimeStandsStill()
    {
        Start();
        // While time stands still, 3 s pass without leaving scene 0. Once time runs again, the
        // load comes within the usual 1.1 s.
        Time.timeScale = 0;
        Do("click LevelController.level1");
        Wait(3);
        Assert.Equal(0, Engine.scene);
        Time.timeScale = 1;
        Wait(1.1f);
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void TutorialPagesStayWithinItsNineteenPages()
    {
        Start();
        // Opening the tutorial turns the camera to yaw 90 and shows Page0. Twenty Artir clicks
        // stop at Page18 and twenty Azalt clicks stop at Page0, so the page stays within 0..18.
        // Closing the tutorial turns the camera back to 0.
        Do("click CameraDondurme.DondurTutorialInfo");
        Wait(Engine.frame);
        Assert.True(Shown("Page0"));
        Assert.Equal(90f, Find("Main Camera").transform.eulerAngles.y);
        for (int i = 0; i < 20; i++) Do("click Tutorial.Artir");
        Assert.True(Shown("Page18"));
        Assert.False(Shown("Page17"));
        Do("click Tutorial.Azalt");
        Assert.True(Shown("Page17"));
        Assert.False(Shown("Page18"));
        for (int i = 0; i < 20; i++) Do("click Tutorial.Azalt");
        Assert.True(Shown("Page0"));
        Do("click CameraDondurme.GeriDondurTutorialInfo");
        Wait(Engine.frame);
        Assert.False(Shown("Page0"));
        Assert.Equal(0f, Find("Main Camera").transform.eulerAngles.y);
    }

    [Fact]
    public void InfoPagesTurnTheCameraAndStepWithinZeroToSeven()
    {
        Start();
        // Info turns the camera to yaw 270, and GeriDondurInfo turns it back to 0.
        Do("click CameraDondurme.DondurInfo");
        Assert.Equal(270f, Find("Main Camera").transform.eulerAngles.y);
        // Nine Up clicks stop at step 7, y = 1 − 7 × 15.5 = −107.5. One down gives step 6 (−92),
        // nine downs stop at step 0 (y = 1), and one Up gives step 1 (−14.5).
        for (int i = 0; i < 9; i++) Do("click InfoDownUp.Up");
        Wait(Engine.frame);
        Assert.Equal(-107.5f, Find("InfoPage").transform.position.y);
        Do("click InfoDownUp.down");
        Wait(Engine.frame);
        Assert.Equal(-92f, Find("InfoPage").transform.position.y);
        for (int i = 0; i < 9; i++) Do("click InfoDownUp.down");
        Wait(Engine.frame);
        Assert.Equal(1f, Find("InfoPage").transform.position.y);
        Do("click InfoDownUp.Up");
        Wait(Engine.frame);
        Assert.Equal(-14.5f, Find("InfoPage").transform.position.y);
        Do("click CameraDondurme.GeriDondurInfo");
        Assert.Equal(0f, Find("Main Camera").transform.eulerAngles.y);
    }

    [Fact]
    public void SoundSwitchIsSavedAndLastsToTheNextStart()
    {
        Start();
        // With no saved setting the music is off. sesac saves ses=1 and starts the music; seskapa
        // saves ses=0.
        Assert.False(Get<SesKod>("SesKod").oyunmuzik.isPlaying);
        Do("click SesKod.sesac");
        Assert.Contains("ses=1", Saved);
        Assert.True(Get<AudioSource>("oyunmuzik").isPlaying);
        Do("click SesKod.seskapa");
        Assert.Contains("ses=0", Saved);
        Restart();
        Assert.False(Get<SesKod>("SesKod").oyunmuzik.isPlaying);
        Do("click Menu.play");
        Wait(1.1f);
        Build("SelecetStandartTurret", "Node1");
        Wait(4);
        var alan = Get<SesKod>("SesKod").seskodalan;
        Assert.False(alan.activeSelf);
        for (int i = 0; i < alan.transform.childCount; i++)
            if (alan.transform.GetChild(i).name != "oyunmuzik")
                Assert.Equal(0, alan.transform.GetChild(i).GetComponent<AudioSource>().plays);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Start();
        // The Quit button sets Application.quitRequested, so the test can see the request while
        // the process keeps running.
        Do("click Menu.Quit");
        Assert.True(Application.quitRequested);
    }
}
