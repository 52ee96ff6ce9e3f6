// The host: does Unity's part for the game's scripts. It composes one scene in code (engine
// scenes are not written), runs the player loop at about 60 frames a second, prints the console
// and takes input lines from standard input, one a frame (see README.md).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each action builds one scene's objects. Only cube keeps a result, the cube, in body; with
    /// any other scene body is still null when collide runs.
    /// </summary>
    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        { "lobby", Scenes.Lobby }, { "slot", () => Scenes.Slot() }, { "spin", Scenes.Spin }, { "irv", Scenes.Irv }, { "cube", () => body = Scenes.Cube() },
    };

    static GameObject body; // what `collide` hits the named object with

    static int Main(string[] args)
    {
        // Anything but exactly one known scene name prints the choices and exits with 2.
        if (args.Length != 1 || !scenes.ContainsKey(args[0]))
        {
            Console.Error.WriteLine("usage: example SCENE, one of: " + string.Join(", ", scenes.Keys));
            return 2;
        }
        scenes[args[0]]();
        PlayerLoop.Frame();
        Show(); // the scene as it starts

        BlockingCollection<string> input = new BlockingCollection<string>();
        // Standard input is read on a background thread so the frame loop never waits on ReadLine;
        // CompleteAdding at end of input lets the loop stop once every line is taken.
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;) input.Add(line);
            input.CompleteAdding();
        }) { IsBackground = true }.Start();

        int wait = 60; // the scene settles for a second before the first input line
        // Each pass runs one frame, then sleeps 16 ms. A line is taken only when wait is 0, and
        // Run's answer becomes the new wait, so after frames 30 the next line is taken on the 31st
        // pass. The loop ends on a quit request, or once input is closed and empty.
        while (!PlayerLoop.QuitRequested)
        {
            PlayerLoop.Frame();
            Thread.Sleep(16);
            if (wait > 0) wait--;
            else if (input.TryTake(out string line)) wait = Run(line.Trim().Split(' ', 2));
            else if (input.IsCompleted) break;
        }
        PlayerLoop.Quit();
        return 0;
    }

    // Returns how many frames to run before the next line.
    static int Run(string[] line)
    {
        // Split(' ', 2) left at most two parts, so rest keeps its inner spaces and numbers splits
        // it again. A missing or malformed number throws out of Run and ends the program.
        string rest = line.Length > 1 ? line[1] : "";
        string[] numbers = rest.Split(' ');
        switch (line[0])
        {
            case "frames": return int.Parse(rest);
            case "screen": Screen.SetResolution(int.Parse(numbers[0]), int.Parse(numbers[1]), false); break;
            // The key name is matched ignoring case, so key escape gives KeyCode.Escape; an
            // unknown name throws.
            case "key": Input.PressKey(Enum.Parse<KeyCode>(rest, true)); break;
            case "click": GUI.Click(float.Parse(numbers[0]), float.Parse(numbers[1])); break;
            case "press":
                GameObject pressed = PlayerLoop.Find(rest);
                // Only an object with a Button is pressed, by invoking its onClick listeners
                // directly.
                if (pressed != null && pressed.GetComponent<Button>() != null) pressed.GetComponent<Button>().onClick.Invoke();
                else Console.WriteLine("no button at " + rest);
                break;
            case "pause": PlayerLoop.Pause(true); break;
            case "resume": PlayerLoop.Pause(false); break;
            case "quit": Application.Quit(); break;
            case "push":
                Dictionary<string, object> data = new Dictionary<string, object>();
                // Without a url, the notification carries an empty data dictionary.
                if (rest != "") data["url"] = rest;
                OneSignal.Deliver("Notification", data, false);
                break;
            case "collide": PlayerLoop.Collide(body, PlayerLoop.Find(rest)); break;
            case "show": Show(); break;
            // A blank line trims to one empty part and does nothing.
            case "": break;
            default: Console.WriteLine("unknown input: " + string.Join(" ", line)); break;
        }
        return 0;
    }

    static void Show()
    {
        foreach (GameObject o in PlayerLoop.Live())
            if (o.transform.parent == null) Print(o, "");
        foreach (GUI.Drawn item in GUI.LastFrame) Console.WriteLine("gui " + item);
    }

    static void Print(GameObject o, string indent)
    {
        string line = indent + o.name;
        RectTransform rect = o.GetComponent<RectTransform>();
        // Objects with a RectTransform print their anchored position and size; others print their
        // world position.
        line += rect != null ? " pos " + rect.anchoredPosition + " size " + rect.sizeDelta : " at " + o.transform.position;
        if (o.GetComponent<Text>() != null) line += " text \"" + o.GetComponent<Text>().text + "\"";
        if (o.GetComponent<Image>() != null && o.GetComponent<Image>().sprite != null) line += " sprite " + o.GetComponent<Image>().sprite.name;
        if (o.GetComponent<SlotSymbol>() != null) line += " symbol " + o.GetComponent<SlotSymbol>().symbolIndex;
        UniWebView view = o.GetComponent<UniWebView>();
        if (view != null) line += " url " + view.url + (view.shown ? " (shown)" : " (hidden)");
        Console.WriteLine(line);
        // Inactive children and their subtrees are left out, though Show prints each root whatever
        // its own active flag.
        foreach (Transform child in o.transform)
            if (child.gameObject.activeSelf) Print(child.gameObject, indent + "  ");
    }
}
