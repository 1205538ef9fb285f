/*
 * Snaps this object to one of eight fixed heights chosen by the index c, which Up and down change
 * by one. Update rewrites the position every frame, so c alone decides where the object sits, and
 * deger mirrors c once it is in range.
 */
using UnityEngine;

public class InfoDownUp : MonoBehaviour
{
    public float a;
    public int c;
    public int deger;

    public float Hiz = 3f;

   

    public bool asagi = true;
    void Update()
    {
        // Every int value of c matches one of the branches below, so this value of a is always
        // replaced.
        a = transform.position.y;
      

        if (c==0)
        {
            // Heights drop 15.5 units per step: index 3 gives 1 − 3 × 15.5 = −45.5.
            a = 1f;
            deger = 0;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
        }
        else if (c==1)
        {
            a = -14.5f;
            deger = 1;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
        }
        else if (c==2)
        {
            a = -30;
            deger = 2;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
        }
        else if (c==3)
        {
            a = -45.5f;
            deger = 3;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
        }
        else if (c==4)
        {
            a = -61f;
            deger = 4;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
        }
        else if (c==5)
        {
            a = -76.5f;
            deger = 5;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
        }
        else if (c==6)
        {
            a = -92f;
            deger = 6;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
        }
        else if (c==7)
        {
            a = -107.5f;
            deger = 7;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
        }
        else if (c<0)
        {
            // An out-of-range c is pulled back to the nearest end, so pressing down at 0 leaves c
            // at 0 after the next frame.
            a = 1f;
            deger = 0;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
            c = 0;
        }
        else if (c > 7)
        {
            a = -107.5f;
            deger = 7;
            transform.position = new Vector3(transform.position.x, a, transform.position.z);
            c = 7;
        }
    }


  

    public void Up()
    {SesKod.ButtonClicSes = true;
        // Raising c lowers the object, because larger indices map to lower y values.
        c++;

    }
    public void down()
    { SesKod.ButtonClicSes = true;
        c--;
    }
}
