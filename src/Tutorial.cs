/*
 * Steps through a row of tutorial panels, showing the one at index a. CameraDondurme sets basla to
 * show panel 0 and kapat to hide them all; Update handles each flag once and then clears it. Artir
 * and Azalt move a within 0–18.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public GameObject[] tutorial;
    public int a;
    public static bool kapat;
    public static bool basla = false;


void Update()
    {
        if (basla == true)
        {
            tutorial[0].SetActive(true);
            a = 0;
            basla = false;
        }

        if (kapat == true)
        {
            // This hides indices 0–18, so tutorial needs at least 19 entries.
            for (int i=0; i<19; i++)
            {
                tutorial[i].SetActive(false);
            }
       
            kapat = false;
        }

    }

    public void Artir()
    {
        SesKod.ButtonClicSes = true;
        if (a<0)
        {
            a = 0;
        }
        if (a>=18)
        {
            a = 18;
        }
        // For example, at a = 17 this hides panel 17, shows panel 18 and then sets a to 18;
        // further Artir calls change nothing.
        if (a>=0 && a < 18)
        {   
           fonk();
        }

        a++;

       if (a>=18)
        {
            a = 18;
        }
    }
    public void Azalt()
    {   SesKod.ButtonClicSes = true;
        a--;
        if (a<=0)
        {
            a = 0;
        }

        if (a >=18)
        {
            a = 18;
        }
        // From a = 0 the decrement is clamped back to 0, then panel 1 is hidden and panel 0 is
        // shown.
        if (a>=0 && a<18)
        {
            fonkgeri();
        }
        
    }

    void fonk()
    {
        tutorial[a].SetActive(false);
        tutorial[a + 1].SetActive(true);
    }
    void fonkgeri()
    {
        tutorial[a +1].SetActive(false);
        tutorial[a].SetActive(true);
    }



}
