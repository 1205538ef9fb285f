/*
 * In-game and main-menu buttons: retry, return to menu, play, quit, pause and go to the next
 * level. They work through the static LevelController fields and SceneFader.FadeTo, and they reset
 * Time.timeScale and Base.basetrue before leaving a scene, because both outlive scene loads.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public static int bolum = 0;
    // The wave target and the gecis that LevelController's levelN handler gives level N.
    static readonly int[] waveBitis = { 10, 13, 15, 17, 20, 13, 15, 17, 20, 22, 15, 17, 20, 22, 24 };
    static readonly int[] gecis = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 8, 9, 10, 11, 12, 13 };
    public SceneFader sceneFader;
    public GameObject pause;

    void Update()
    {
        // Saving sonlevel every frame is how LevelController's choice reaches PlayerPrefs.
        PlayerPrefs.SetInt("sonlev", LevelController.sonlevel);
    }
         
    public void Retry1()
    { SesKod.ButtonClicSes = true; Base.basetrue = false; Time.timeScale = 1; sceneFader.FadeTo(LevelController.level); }

    public void menu()
    { SesKod.ButtonClicSes = true; Base.basetrue = false; Time.timeScale = 1; sceneFader.FadeTo(0); }
    public void play()
    {
        SesKod.ButtonClicSes = true;
        // Level 0 means no level was chosen this session, so play starts at 1. Otherwise it
        // resumes sonlevel.
        if (LevelController.level == 0)
        {
            LevelController.level = 1;
            LevelController.sonlevel = 1;
            LevelController.levelWaveBitis = waveBitis[0];
            sceneFader.FadeTo(LevelController.level);
        }
        else
        {
            // sonlevel must be in 1–15 or the table lookups throw; sonlevel 10 gives gecis 8 and a
            // wave target of 22.
            LevelController.level = LevelController.sonlevel;
            LevelController.gecis = gecis[LevelController.level - 1];
            LevelController.levelWaveBitis = waveBitis[LevelController.level - 1];
            sceneFader.FadeTo(LevelController.level);
        }
    }

    public void Quit()
    {
        SesKod.ButtonClicSes = true;
        Debug.Log("Exciting..."); Application.Quit();
    }
    public void paused()
    {
        CameraController.devam = true;
        SesKod.ButtonClicSes = true;
        pause.SetActive(true);
        NodeUI.kapathepsini = true;
        // A zero timescale freezes time-scaled movement, such as Helicopter's Time.deltaTime
        // steps, until pausedgo restores it to 1.
        Time.timeScale = 0;
    }
    public void pausedgo()
    {
        SesKod.ButtonClicSes = true;
        pause.SetActive(false);
        Time.timeScale = 1;
    }
    public void continuewon()
    {
        SesKod.ButtonClicSes = true;
        WaveSpawner.won = true;
        Time.timeScale = 0;
    }
    public void nextlevel1()
    {
        SesKod.ButtonClicSes = true;
        Time.timeScale = 1;
        WaveSpawner.won = true;
        // Level 15 is the last, so after it comes the main menu.
        if (LevelController.level == waveBitis.Length) { menu(); return; }
        // For example, from level 3 this gives level 4, wave target 17 and gecis 3.
        LevelController.level++;
        LevelController.sonlevel = LevelController.level;
        LevelController.levelWaveBitis = waveBitis[LevelController.level - 1];
        LevelController.gecis = gecis[LevelController.level - 1];
        sceneFader.FadeTo(LevelController.level);
    }


    



}
