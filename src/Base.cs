using UnityEngine;

/// <summary>
/// The base at the end of the path. Enemies that reach it lower Basehealth and raise basetrue at 0.
/// </summary>
public class Base : MonoBehaviour
{
    public static int Basehealth;
    public static bool basetrue;
    public int startHealth = 10;
    public GameObject gameOverPanel;

    void Start()
    {
        Basehealth = startHealth;
    }

    /// <summary>
    /// While the base is lost the game-over panel shows and time stands still. Menu.Retry1 and
    /// Menu.menu clear basetrue.
    /// </summary>
    void Update()
    {
        gameOverPanel.SetActive(basetrue);
        if (basetrue)
        {
            Time.timeScale = 0;
        }
    }
}
