// The host's part of the game's scene: creates the objects the scene holds, then turns typed commands into
// touches and engine frames (the frame loop itself is UnityEngine.Engine's).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Host
{
    const string Usage = "usage: tap NAME | left | right | wait S | show | pause | quit";

    // The main camera, the GameLauncher with its UIRoot and SkinPool, the audio, analytics and share objects; then one frame.
    public static Host Start()
    {
        // Tagged MainCamera so Camera.main finds it. An orthographic size of 8 shows 8 world units
        // above and below the centre, seen from 10 up and 10 back.
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 8f;
        cameraObject.transform.position = new Vector3(0f, 10f, -10f);

        // UIRoot is made a child of the launcher, and the SkinPool gets its three materials before
        // the first frame runs.
        GameObject launcherObject = new GameObject("GameLauncher");
        GameLauncher launcher = launcherObject.AddComponent<GameLauncher>();
        GameObject uiRoot = new GameObject("UIRoot");
        uiRoot.transform.parent = launcherObject.transform;
        launcher.m_uiRoot = uiRoot;
        SkinPool skinPool = launcherObject.AddComponent<SkinPool>();
        skinPool.m_baseRoad = new Material("baseRoad");
        skinPool.m_currentRoad = new Material("currentRoad");
        skinPool.m_obstacle = new Material("obstacle");
        launcher.m_skinPool = skinPool;

        GameObject audio = new GameObject("Audio");
        audio.AddComponent<AudioPlayer>();
        audio.AddComponent<AudioUtil>();

        GameObject umeng = new GameObject("Umeng");
        umeng.AddComponent<UmengUtils>();
        umeng.AddComponent<UmengManager>();

        new GameObject("ShareUtils").AddComponent<ShareUtils>();

        // One frame runs before the first command is read, so the components added above have
        // started.
        Engine.Frame();
        return new Host();
    }

    // Runs one command; false after `quit`.
    public bool Command(string line)
    {
        // The verb is the text up to the first space, and the argument is the rest, trimmed. For
        // example, "wait  1.5" gives verb "wait" and argument "1.5".
        string text = line.Trim();
        int space = text.IndexOf(' ');
        string verb = space < 0 ? text : text.Substring(0, space);
        string arg = space < 0 ? "" : text.Substring(space + 1).Trim();
        float seconds;
        switch (verb)
        {
            case "":
                break;
            // "tap" with an empty argument matches no case and prints the usage.
            case "tap" when arg.Length > 0:
                Tap(arg);
                Engine.Frame();
                break;
            case "left":
                // A touch at one quarter of the width lands in the left half, and three quarters
                // in the right half. GameController.Update splits the screen at half the width.
                Engine.Touch(new Vector3(Screen.width / 4f, Screen.height / 2f, 0f));
                Engine.Frame();
                break;
            case "right":
                Engine.Touch(new Vector3(3f * Screen.width / 4f, Screen.height / 2f, 0f));
                Engine.Frame();
                break;
            // Runs round(S × frame rate) frames, using 30 when no target frame rate is set, so
            // "wait 1.5" runs 45 frames. A negative or tiny S runs none, and a number that does
            // not parse prints the usage.
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
                for (int i = (int)Math.Round(seconds * fps); i > 0; i--) Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "pause":
                Engine.Pause();
                break;
            case "quit":
                Engine.Quit();
                // Returning false makes Program stop reading input.
                return false;
            default:
                Console.WriteLine(Usage);
                break;
        }
        return true;
    }

    // The click of the active object NAME, else the OnGUI button labelled NAME in the next frame.
    static void Tap(string name)
    {
        // The object's own click handler is called with the object when it has one. Otherwise,
        // including when no active object has that name, the name goes to Engine.TapGui.
        GameObject target = GameObject.Find(name);
        UIEventListener listener = target == null ? null : target.GetComponent<UIEventListener>();
        if (listener != null && listener.onClick != null) listener.onClick(target);
        else Engine.TapGui(name);
    }

    /// <summary>
    /// Prints "name: text" for each enabled UILabel on an active object in hierarchy order, then
    /// one line of tappable names: objects with a click handler first, then Engine.GuiButtons. With
    /// none, the line is just "tappable:".
    /// </summary>
    static void Show()
    {
        List<string> tappable = new List<string>();
        foreach (GameObject go in Engine.InHierarchyOrder())
        {
            if (!go.activeInHierarchy) continue;
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.enabled) Console.WriteLine(go.name + ": " + label.text);
            UIEventListener listener = go.GetComponent<UIEventListener>();
            if (listener != null && listener.onClick != null) tappable.Add(go.name);
        }
        tappable.AddRange(Engine.GuiButtons);
        Console.WriteLine("tappable:" + (tappable.Count > 0 ? " " + string.Join(", ", tappable) : ""));
    }
}
