/*
 * Turns static request flags into sound plays. Other classes set a flag such as machinegunses, and
 * Update plays or stops the matching AudioSource once and clears the flag, so several requests in
 * one frame give a single play. Start restores the saved on or off choice from the ses PlayerPrefs
 * key. sesac and seskapa switch sound on or off by showing or hiding seskodalan and saving the
 * choice.
 */
using UnityEngine;

public class SesKod : MonoBehaviour
{
    int soundonoff = 1;  //buton için ayarlanan deger 1 isee on 0 ise of 
    public GameObject seskodalan;
    public AudioSource vehicleBom;
    public AudioSource avalanche;
    public static bool avalancheses;

    public AudioSource machinegun;
    public static bool machinegunses;


    public AudioSource ButtonClick;
    public static bool ButtonClicSes;

    public AudioSource Build;
    public static bool BuildSes;

    public static bool patlamases = false;

    public AudioSource Laser;
    public static bool LaserSes;

    public AudioSource Money;
    public static bool MoneySes;

    public AudioSource Tesla;
    public static bool TeslaSes;

    public static bool TeslaSeskapa;

    public AudioSource mortar;
    public static bool mortarSes;
    public static bool mortarSeskapa;

    public AudioSource oyunmuzik;

    void Start()
    {
        soundonoff = 1;
        oyunmuzik.Play();
        
        // GetInt returns 0 when the key has never been saved, so a first run calls seskapa. Any
        // stored value other than 0 or 1 calls neither method.
        soundonoff =  PlayerPrefs.GetInt("ses");
        
        if (soundonoff == 1)
        {
            Debug.Log("1");
            sesac();
        }
        else if (soundonoff == 0)
        {
            Debug.Log("2");
            seskapa();
        }


    }
    void Update()
    {
        // Flags are checked in a fixed order each frame. The Tesla and mortar stop flags come
        // after their play flags, so a play and a stop in the same frame leave that sound stopped.
        if (patlamases)
        {
            vehicleBom.Play();
            patlamases = false;
        }

        if (avalancheses)
        {
            avalanche.Play();
            avalancheses = false;
        }
        if (machinegunses)
        {
            machinegun.Play();
            machinegunses = false;
        }

        if (ButtonClicSes)
        {ButtonClick.Play();
            ButtonClicSes = false;
        }
        if (BuildSes)
        {
            Build.Play();
            BuildSes = false;
        }
        if (LaserSes)
        {
            Laser.Play();
            LaserSes = false;
        }
        if (MoneySes)
        {
            Money.Play();
            MoneySes = false;
        }
        if (TeslaSes)
        {
            Tesla.Play();
            TeslaSes = false;
        }
        if (TeslaSeskapa)
        {
            Tesla.Stop();
            TeslaSeskapa = false;
        }
        if (mortarSes)
        {
            mortar.Play();
            mortarSes = false;
        }

        if (mortarSeskapa)
        {
            mortar.Stop();
            mortarSeskapa = false;
        }
    }

    public void sesac()
    {
        soundonoff = 1;
        seskodalan.SetActive(true);
        oyunmuzik.Play();
        PlayerPrefs.SetInt("ses" , soundonoff);
    }
    public void seskapa()
    {
        soundonoff = 0;
        seskodalan.SetActive(false);
        PlayerPrefs.SetInt("ses", soundonoff);
    }
}
