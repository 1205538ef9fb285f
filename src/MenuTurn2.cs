/*
 * Sways this object's yaw back and forth at 15 degrees per second, reversing once it passes 30
 * degrees either side of 90.
 */
using UnityEngine;

public class MenuTurn2 : MonoBehaviour
{
    public float a;
    public bool sol = false;
    public bool sag = true;
    void Update()
    {
        // The check runs after the rotation, so the swing can overshoot 30 by up to one frame's
        // turn.
        a = transform.eulerAngles.y - 90;
        if (sag == true)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * 15);
            if (a > 30)
            {
                sag = false;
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
