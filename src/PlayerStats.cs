/*
 * Start sets the shared static money to a starting amount chosen by LevelController.level. Every
 * physics step, money is copied into the Money text, so changes made through the static field from
 * any class are displayed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour
{
   
    public static int money;
    public Text Money;
    public int startmoney ;
    // Start is called before the first frame update
    void Start()
    {
        // Levels 1 to 15 each have an amount. Any other level leaves startmoney at its Inspector
        // value (0 if unset), and that value becomes money.
        if (LevelController.level == 1)
        {
            startmoney = 350;
        }
        else if (LevelController.level == 2)
        {
            startmoney = 350;
        }
        else if (LevelController.level == 3)
        {
            startmoney = 350;
        }
        else if (LevelController.level == 4)
        {
            startmoney =400;
        }
        else if (LevelController.level == 5)
        {
            startmoney = 450;
        }
        else if (LevelController.level == 6)
        {
            startmoney = 450;
        }
        else if (LevelController.level == 7)
        {
            startmoney = 450;
        }
        else if (LevelController.level == 8)
        {
            startmoney = 500;
        }
        else if (LevelController.level == 9)
        {
            startmoney = 550;
        }
        else if (LevelController.level == 10)
        {
            startmoney = 600;
        }
        else if (LevelController.level == 11)
        {
            startmoney = 450;
        }
        else if (LevelController.level == 12)
        {
            startmoney = 450;
        }
        else if (LevelController.level == 13)
        {
            startmoney = 500;
        }
        else if (LevelController.level == 14)
        {
            startmoney = 600;
        }
        else if (LevelController.level == 15)
        {
            startmoney = 650;
        }
        money = startmoney;
    }

    private void FixedUpdate()
    {
        // FixedUpdate runs at the physics rate, so the text can trail a money change slightly, and
        // it stops updating while timeScale is 0.
        Money.text = money.ToString();
    }


}
