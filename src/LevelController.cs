/*
 * Level-select screen. At Start it reads the saved unlock flags from PlayerPrefs, hides the
 * matching entries of button and marks those levels open in the static acik array. Each levelN
 * handler checks that its level is open, then stores the level number, wave target and gecis in
 * static fields read by other scripts and raises bolumyukle. The next FixedUpdate fades to that
 * level, and Menu writes sonlevel back to PlayerPrefs.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
    /// <summary>
    /// acik[i] opens level i + 1. The array is static, so unlocks outlive scene loads within a
    /// session, and nothing here sets an entry back to false.
    /// </summary>
    public static bool[] acik = new bool[15];
    public static int gecis = 0;
    public static int level = 0;
    public static int levelWaveBitis = 0;
    public static int sonlevel;
    /// <summary>
    /// veri[i] holds the saved key veri(i+1); a value of 1 unlocks level i + 2.
    /// </summary>
    public static int[] veri = new int[14];

    public bool bolumyukle;

    public SceneFader sceneFader;
    /// <summary>
    /// All 15 entries must be assigned, because Start indexes up to button[14].
    /// </summary>
    public GameObject[] button = new GameObject[15];

    void Start () {
         // GetInt returns 0 for a missing key, so a fresh install starts with only level 1 open.
         sonlevel = PlayerPrefs.GetInt("sonlev");

        acik[0] = true;
        veri[0] = PlayerPrefs.GetInt("veri1");
        veri[1] = PlayerPrefs.GetInt("veri2");
        veri[2] = PlayerPrefs.GetInt("veri3");
        veri[3] = PlayerPrefs.GetInt("veri4");
        veri[4] = PlayerPrefs.GetInt("veri5");
        veri[5] = PlayerPrefs.GetInt("veri6");
        veri[6] = PlayerPrefs.GetInt("veri7");
        veri[7] = PlayerPrefs.GetInt("veri8");
        veri[8] = PlayerPrefs.GetInt("veri9");
        veri[9] = PlayerPrefs.GetInt("veri10");
        veri[10] = PlayerPrefs.GetInt("veri11");
        veri[11] = PlayerPrefs.GetInt("veri12");
        veri[12] = PlayerPrefs.GetInt("veri13");
        veri[13] = PlayerPrefs.GetInt("veri14");
            
        if (acik[0] == true)
        {
            button[0].SetActive(false);
        }
        // For example, veri[0] == 1 (key veri1) hides button[1] and opens acik[1], which lets
        // level2 run.
        for (int i=0; i<veri.Length; i++)
        {
            if (veri[i] == 1)
            {
                button[i+1].SetActive(false);
                acik[i+1] =true;
            }
        
        }   
    }

    void FixedUpdate() {
        // Loading waits for a physics step, and Unity skips FixedUpdate while Time.timeScale is 0,
        // so the fade needs an unpaused timescale. Clearing the flag stops FadeTo from firing
        // again on later steps.
        if (bolumyukle == true )
        {
            sceneFader.FadeTo(level);
            bolumyukle = false;
        }
    }


    public void level1() {
            SesKod.ButtonClicSes = true;
            // Start sets acik[0] to true, so level 1 is always playable.
            if (acik[0] == true)
            {
                level = 1;
                levelWaveBitis = 10;
                gecis=0;
                bolumyukle = true;
                sonlevel = 1;

                
               
            }
   
    }
    public void level2() {
        SesKod.ButtonClicSes = true;
        if (acik[1] == true)
        {
            level = 2;
            levelWaveBitis = 13;
            gecis = 1;
            bolumyukle = true;
            sonlevel = 2;}
         
    }
    public void level3() {
        SesKod.ButtonClicSes = true;
        if (acik[2] == true)
            {
            level = 3;
            levelWaveBitis = 15;
            gecis = 2;
            bolumyukle = true;
            sonlevel = 3;}
        
         
    }
    public void level4() {
        SesKod.ButtonClicSes = true;
        if (acik[3] == true)
        {
            level = 4;
            levelWaveBitis = 17;
            gecis = 3;
            bolumyukle = true;
            sonlevel = 4;
        }
    }
    public void level5() {
        SesKod.ButtonClicSes = true;
        if (acik[4] == true)
        {
            level = 5;
            levelWaveBitis = 20;
            gecis = 4;
            bolumyukle = true;
            sonlevel = 5;
        }
            
    }
    public void level6() {
        SesKod.ButtonClicSes = true;
        if (acik[5] == true)
        {
            level = 6;
            // The wave target drops back to 13 here and climbs again through level 10.
            levelWaveBitis = 13;
            gecis = 5;
            bolumyukle = true;
            sonlevel = 6;
        }
    }
    public void level7() {
            SesKod.ButtonClicSes = true;
            if (acik[6] == true)
            {
                level = 7;
                levelWaveBitis = 15;
                gecis = 6;
                bolumyukle = true;
                sonlevel = 7;
        }
    }
    public void level8() {
        SesKod.ButtonClicSes = true;
        if (acik[7] == true)
        {
            level = 8;
            levelWaveBitis = 17;
            gecis = 7;
            bolumyukle = true;
            sonlevel = 8;
        }
    }
    public void level9() {
        SesKod.ButtonClicSes = true;
        if (acik[8] == true)
        {
            level = 9;
            levelWaveBitis = 20;
            gecis = 8;
            bolumyukle = true;
            sonlevel = 9;
        }
    }
    public void level10() {
        SesKod.ButtonClicSes = true;
        if (acik[9] == true)
        {
            level = 10;
            levelWaveBitis = 22;
            // gecis repeats 8 after level 9, so from here on it equals level − 2 rather than level
            // − 1.
            gecis = 8;
            bolumyukle = true;
            sonlevel = 10;
        }

    }
    public void level11() {
        SesKod.ButtonClicSes = true;
        if (acik[10] == true)
        {
            level = 11;
            levelWaveBitis = 15;
            gecis = 9;
            bolumyukle = true;
            sonlevel = 11;
        }
    }
    public void level12() {
        SesKod.ButtonClicSes = true;
        if (acik[11] == true)
        {
            level = 12;
            levelWaveBitis = 17;
            gecis = 10;
            bolumyukle = true;
            sonlevel = 12;
        }
    }
    public void level13() {
        SesKod.ButtonClicSes = true;
        if (acik[12] == true)
        {
            level = 13;
            levelWaveBitis = 20;
            gecis = 11;
            bolumyukle = true;
            sonlevel = 13;
        }
    }
    public void level14() {
        SesKod.ButtonClicSes = true;
        if (acik[13] == true)
        {
            level = 14;
            levelWaveBitis = 22;
            gecis = 12;
            bolumyukle = true;
            sonlevel = 14;
        }
    }
    public void level15() {
        SesKod.ButtonClicSes = true;
        // acik[14] is the last slot and is opened only by veri[13] (key veri14).
        if (acik[14] == true)
        { 
            level = 15;
            levelWaveBitis = 24;
            gecis = 13;
            bolumyukle = true;
            sonlevel = 15;
        }
    }

    

}
