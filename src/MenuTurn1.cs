/*
 * Sways this object's yaw back and forth at 15 degrees per second, reversing once it passes 30
 * degrees either side of 180.
 */
using UnityEngine;

public class MenuTurn1 : MonoBehaviour
{
    public float a;
    public bool sol = false;
    public bool sag = true;
    void Update()
    {
        a = transform.eulerAngles.y - 180;
        if (sag == true)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * 15);
            if (a > 30)
            {
                sag = false;
                // On the frame where it switches, the sol block below also runs, so the turn
                // reverses at once.
                sol = true;
            }
        }
        if (sol == true)
        {
            transform.Rotate(Vector3.up * -Time.deltaTime * 15);
            if (a < -30)
            {
                sag = true;
                sol = false;
            }
        }
    }
}
