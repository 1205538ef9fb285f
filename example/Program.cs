// The host's part: opens the main menu, runs the frames (50 a second) and takes typed commands,
// one a line, for the mouse and the buttons until the input ends or Menu.Quit runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The object that last got OnMouseEnter from a mouse command; it is kept across commands, so
    /// moving to another name sends this one OnMouseExit.
    /// </summary>
    static GameObject hovered;

    public static void Main()
    {
        Start("playerprefs.txt");
        string line;
        // Quit is checked before each read, so no line is read once a command has quit; the loop
        // also ends when the input runs out.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Console.Write(Command(line));
    }

    public static void Start(string prefsFile)
    {
        // Naming the file drops any values read so far, so saved progress comes from this file.
        PlayerPrefs.File = prefsFile;
        // Must come before Load, which calls BuildScene to make the scene's objects.
        Engine.BuildScene = Scenes.Build;
        Engine.Load(0);
        Run(0);
    }

    // As in Unity, no input comes before a new scene's first frame.
    static void Run(int frames)
    {
        // Runs at least frames frames, then more until the current scene has run its first frame,
        // so a scene loaded mid-run also starts before the next command.
        for (int i = 0; (i < frames || !Engine.sceneStarted) && !Application.quitRequested; i++) Engine.Frame();
    }

    public static string Command(string line)
    {
        // Splits off the first word only: "click Menu.Quit" gives the command click and the
        // argument Menu.Quit; a blank line gives no words, hence null below.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null: return "";
            case "click": return Click(arg);
            case "mouse": return Mouse(arg);
            case "show": return Show();
            // Seconds become whole frames: wait 1 runs 1 / 0.02 = 50 frames. An argument that is
            // not a number falls through to the unknown-command reply.
            case "wait" when float.TryParse(arg, out var seconds):
                Run((int)Math.Round(seconds / Engine.frame));
                return "";
        }
        return "unknown command: " + line + "\n";
    }

    /// <summary>
    /// Walks the tree depth-first, each object before its children, and skips an inactive object
    /// together with everything under it.
    /// </summary>
    static IEnumerable<GameObject> Active(GameObject go) =>
        go.activeSelf ? Enumerable.Range(0, go.transform.childCount).SelectMany(i => Active(go.transform.GetChild(i).gameObject)).Prepend(go) : Enumerable.Empty<GameObject>();

    static IEnumerable<GameObject> Active() => Engine.Roots.SelectMany(Active);

    public static GameObject Find(string name) => Active().FirstOrDefault(g => g.name == name);

    // Presses the button bound to Type.method: that public method on the first such component.
    static string Click(string handler)
    {
        var parts = handler.Split('.');
        var type = parts.Length == 2 ? typeof(Menu).Assembly.GetType(parts[0]) : null;
        if (type == null || !typeof(Component).IsAssignableFrom(type)) return "unknown type: " + handler + "\n";
        var method = type.GetMethod(parts[1], Type.EmptyTypes);
        if (method == null) return "unknown method: " + handler + "\n";
        // Takes the first component, in the walk order of Active, whose class is the type or
        // derives from it.
        var target = Active().SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
        if (target == null) return "no active " + parts[0] + " in this scene\n";
        // An exception thrown by the handler is logged to standard error and the command still
        // answers with nothing.
        try { method.Invoke(target, null); }
        catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        return "";
    }

    static string Mouse(string name)
    {
        var go = Find(name);
        if (go == null) return "unknown name: " + name + "\n";
        // Enter and exit go out only when the pointer moves to another object; OnMouseDown goes
        // out on every mouse command, even for the same name again.
        if (go != hovered)
        {
            if (hovered != null) hovered.SendMessage("OnMouseExit");
            go.SendMessage("OnMouseEnter");
            hovered = go;
        }
        go.SendMessage("OnMouseDown");
        return "";
    }

    static string Show()
    {
        var s = new StringBuilder($"scene {Engine.scene}  timeScale {Time.timeScale}  money {PlayerStats.money}  base {Base.Basehealth}  lives {WaveSpawner.Lives}  level {LevelController.level}\n");
        foreach (var root in Engine.Roots) Show(s, root, 0);
        return s.Append("label: " + GUI.lastLabel + "\n").ToString();
    }

    static void Show(StringBuilder s, GameObject go, int depth)
    {
        if (!go.activeSelf) return;
        s.Append(new string(' ', 2 * depth) + go.name + " " + go.transform.position + " yaw " + go.transform.eulerAngles.y.ToString("0.#"));
        foreach (var c in go.GetComponents<Component>())
            s.Append(c switch
            {
                Text t => " text \"" + t.text + "\"",
                Image i => $" alpha {i.color.a:0.##} fill {i.fillAmount:0.##}",
                AudioSource a => " plays " + a.plays,
                LineRenderer l => l.enabled ? " beam " + l.GetPosition(0) + " to " + l.GetPosition(1) : "",
                Renderer r => $" color ({r.material.color.r:0.##}, {r.material.color.g:0.##}, {r.material.color.b:0.##})",
                _ => "",
            });
        s.Append('\n');
        for (int i = 0; i < go.transform.childCount; i++) Show(s, go.transform.GetChild(i).gameObject, depth + 1);
    }
}
