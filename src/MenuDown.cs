/*
 * Places this object once, at one of ten fixed heights picked at random in Start. After the snap,
 * c is parked at 10, a value no branch matches, so Update leaves the object where it is. It moves
 * again only if something sets c back into 0–9 while asagi is true.
 */
using UnityEngine;

public class MenuDown : MonoBehaviour
{
    public float a;
    public int c;
    public int deger;

    public float Hiz = 3f;



    public bool asagi = true;

    void Start()
    {
        // System.Random is written out in full to avoid UnityEngine.Random; Next(0, 10) excludes
        // 10 and so gives 0–9.
        System.Random r = new System.Random();
        c = r.Next(0, 10);
        
    }

    void Update()
    {

        a = transform.position.y;
        // When asagi is false, c is left alone and nothing moves.
        if (asagi)
        {
            // The ifs aren't chained, but each one sets c to 10, so at most one of them matches in
            // a frame.
            if (c==0)
            {
                // Heights for indices 0–7 fall by 15.5 per step; indices 8 and 9 fall by 16.
                a = 1f;
                deger = 0;
                transform.position = new Vector3 (transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c==1)
            {
                a = -14.5f;
                deger = 1;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c == 2)
            {
                a = -30;
                deger = 2;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c == 3)
            {
                a = -45.5f;
                deger = 3;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c == 4)
            {
                // For example, c = 4 gives y = −61 and deger = 4, then c becomes 10.
                a = -61f;
                deger = 4;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c == 5)
            {
                a = -76.5f;
                deger = 5;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c == 6)
            {
                a = -92;
                deger = 6;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c == 7)
            {
                a = -107.5f;
                deger = 7;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c == 8)
            {
                a = -123.5f;
                deger = 8;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
            if (c == 9)
            {
                a = -139.5f;
                deger = 9;
                transform.position = new Vector3(transform.position.x, a, transform.position.z);
                c = 10;
            }
        }
    }
}
