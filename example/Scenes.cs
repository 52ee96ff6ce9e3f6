// The host's scenes, composed in code as the Unity editor would have saved them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Lobby()
    {
        GameObject root = Part(null, "GameController");
        Part(Part(root, "background"), "front").AddComponent<Image>();
        GameObject coins = Part(root, "coins");
        coins.AddComponent<Text>();
        coins.AddComponent<CoinsView>();
        GameObject scroll = Part(root, "scroll");
        scroll.AddComponent<ScrollRect>();
        GameController controller = root.AddComponent<GameController>();
        controller.scrollPanel = Part(scroll, "content").GetComponent<RectTransform>();
        controller.PrefabGame = Resources.Load<GameObject>(ResourcePaths.PrefabsPath + "GameView");
        // The list holds the landscape sprite first, then the portrait one.
        SetField(controller, "backs", new List<Sprite> { Resources.Load<Sprite>("Backgrounds/landscape"), Resources.Load<Sprite>("Backgrounds/portrait") });
        // GameCore stands on an object of its own, since the lobby root hides.
        SetField(new GameObject("GameCore").AddComponent<GameCore>(), "gameController", controller);
    }

    /// <summary>
    /// Object.Instantiate here accepts only prefabs loaded from Resources, so a missing 5ReelSlot2D
    /// resource makes it throw.
    /// </summary>
    public static GameObject Slot() { return (GameObject)UnityEngine.Object.Instantiate(Resources.Load("5ReelSlot2D")); }

    public static void Spin()
    {
        GameObject canvas = new GameObject("Canvas");
        Part(canvas, "Spin").AddComponent<Button>();
        canvas.AddComponent<GuiManager>();
        new GameObject("Spinner").AddComponent<PrefabUGIUSpin>();
    }

    public static void Irv() { new GameObject("IRV").AddComponent<SkeletonIRVExample>(); }

    // Returns the cube.
    public static GameObject Cube()
    {
        // The demo is made first so the cube's webViewDemo can point at it; Target and Floor are
        // empty named objects.
        UniWebDemo demo = new GameObject("WebViewDemo").AddComponent<UniWebDemo>();
        GameObject cube = new GameObject("Cube");
        cube.AddComponent<UniWebViewCube>().webViewDemo = demo;
        new GameObject("Target");
        new GameObject("Floor");
        return cube;
    }

    /// <summary>
    /// The RectTransform replaces the plain Transform, so the part prints with pos and size and is
    /// found by name through Transform.Find; the parent is set afterwards on that new transform.
    /// </summary>
    static GameObject Part(GameObject parent, string name)
    {
        GameObject part = new GameObject(name);
        part.AddComponent<RectTransform>();
        if (parent != null) part.transform.parent = parent.transform;
        return part;
    }

    // A serialized private field, as the editor sets it.
    static void SetField(object target, string name, object value)
    {
        // GetField looks only at the target's own runtime type, so a misspelt name or a field
        // declared in a base class gives null and a NullReferenceException.
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
