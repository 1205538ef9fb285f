/*
 * Draws a smoothed frames-per-second readout in the top-left corner of the screen, using the
 * immediate-mode GUI.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0.0f;
	void Update ()
    {
        // Moving average: each frame closes 10% of the gap to the latest unscaled frame time, so
        // changing Time.timeScale doesn't distort the figure.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
	}

    private void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        // Integer math: a 1080-pixel screen gives a 28-point font and a label rect 21 pixels tall.
        style.fontSize = h * 2 / 75;
        style.normal.textColor = Color.blue;
        float fps = 1.0f / deltaTime;
        string text = "            FPS:" + fps.ToString("0.");
        GUI.Label(rect, text, style);
    }
}
