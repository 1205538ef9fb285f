/*
 * Switches game speed between normal and 1.75×, swaps which of a1 and a2 is visible, and requests
 * a click sound.
 */
using UnityEngine;

public class TimeChange : MonoBehaviour
{
    public GameObject a1, a2;

    public void Go()
    {
        SesKod.ButtonClicSes = true;
        Time.timeScale = 1f;
        a1.SetActive(false);
        a2.SetActive(true);
    }
    public void GoGo()
    {
        SesKod.ButtonClicSes = true;
        Time.timeScale = 1.75f;
        a1.SetActive(true);
        a2.SetActive(false);
    }
}
