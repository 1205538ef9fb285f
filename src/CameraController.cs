/*
 * Declares only devam, a static bool whose value outlives scene loads.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static bool devam;
}
