/*
 * Tests a GuiManager built over a canvas whose children are each named after their one UI
 * component type. Adding the manager indexes those children, so lookups, panel show and hide, and
 * the cached instance all resolve by child name. The second test sorts every public method
 * GuiManager declares into four kinds by signature and checks each one. Those kinds are the
 * instance getter, index rebuilds, lookups, and show/hide calls. An unknown key must give null or
 * no change, plus exactly one log line ending in that key.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GuiManagerTests : EngineTest
{
    /// <summary>
    /// Each child is named after its type's Name, so part.Name is also the lookup key; CanvasGroup
    /// doubles as the panel that show and hide methods act on.
    /// </summary>
    static readonly Type[] Parts = { typeof(Button), typeof(Text), typeof(Slider), typeof(InputField), typeof(Image), typeof(CanvasGroup) };

    // A canvas with one child per part type, named after the type, then the manager.
    static GuiManager Canvas()
    {
        GameObject canvas = new GameObject("Canvas");
        foreach (Type part in Parts)
        {
            GameObject child = new GameObject(part.Name);
            child.AddComponent(part);
            child.transform.parent = canvas.transform;
        }
        // Added after the children, so indexing on Awake already sees every child.
        return canvas.AddComponent<GuiManager>();
    }

    static GameObject Child(GuiManager gui, string name) { return gui.transform.Find(name).gameObject; }

    static string LastChild(GuiManager gui) { return gui.transform.Cast<Transform>().Last().name; }

    [Fact]
    public void AwakeIndexesChildrenForLookupsAndPanels()
    {
        GuiManager gui = Canvas();
        Assert.Same(Child(gui, "Button").GetComponent<Button>(), gui.getButton("Button"));
        Assert.Null(gui.getText("Nothing"));
        Assert.Contains("key not found = Nothing", Log);
        Child(gui, "Text").SetActive(false);
        gui.activatePanel("Text");
        Assert.True(Child(gui, "Text").activeSelf);
        // Activating a panel also moves it to the last sibling, which draws it above the others.
        Assert.Equal("Text", LastChild(gui));
        gui.deactivatePanel("CanvasGroup");
        Assert.False(Child(gui, "CanvasGroup").GetComponent<CanvasGroup>().interactable);
        Assert.Same(gui, GuiManager.Instance);
    }

    // Every copy of every lookup, rebuild, show, hide, canvas group and instance method.
    [Fact]
    public void EveryCopyOfEachMethodDoesItsJob()
    {
        GuiManager gui = Canvas();
        // DeclaredOnly drops inherited MonoBehaviour methods and IsSpecialName drops property
        // accessors, leaving just the manager's own methods.
        foreach (MethodInfo m in typeof(GuiManager).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly).Where(m => !m.IsSpecialName))
        {
            Type[] args = m.GetParameters().Select(p => p.ParameterType).ToArray();
            // Two-parameter methods take the key and a float; 1f fills the float.
            Func<string, object> call = key => m.Invoke(gui, args.Length == 2 ? new object[] { key, 1f } : new object[] { key });
            // Only the instance getter returns GuiManager; it is invoked with no target and must
            // find the same component again.
            if (m.ReturnType == typeof(GuiManager))
            {
                PlayerLoop.Quit(); // OnApplicationQuit drops the cached instance
                Assert.Same(gui, m.Invoke(null, null));
            }
            else if (args.Length == 0)
            {
                // A parameterless method rebuilds the index, so a child added afterwards must show
                // up and the entry count must equal childCount, with nothing stale or doubled.
                GameObject added = new GameObject("Added" + m.Name);
                added.transform.parent = gui.transform;
                m.Invoke(gui, null);
                Assert.Same(added, gui.elements["Added" + m.Name]);
                Assert.Equal(gui.transform.childCount, gui.elements.Count);
            }
            else if (m.ReturnType != typeof(void))
            {
                // Methods returning GameObject hand back the child itself, checked here against
                // the CanvasGroup child.
                Type part = m.ReturnType == typeof(GameObject) ? typeof(CanvasGroup) : m.ReturnType;
                GameObject child = Child(gui, part.Name);
                Assert.Same(m.ReturnType == typeof(GameObject) ? child : child.GetComponent(part), call(part.Name));
                Assert.Null(call("Nothing"));
                Assert.EndsWith("Nothing", Log.Last());
            }
            else
            {
                GameObject panel = Child(gui, "CanvasGroup");
                CanvasGroup group = panel.GetComponent<CanvasGroup>();
                // The name prefix gives the expected state; the panel starts in the opposite
                // state, so a call that changes nothing fails.
                bool on = !(m.Name.StartsWith("Disable") || m.Name.StartsWith("deactivate") || m.Name.StartsWith("Hide"));
                panel.SetActive(!on);
                group.interactable = !on;
                // Button is moved last first, so the panel becoming the last child proves the call
                // moved it.
                Child(gui, "Button").transform.SetAsLastSibling();
                call("CanvasGroup");
                // The key-and-float forms toggle activeSelf and reorder; the key-only forms toggle
                // the CanvasGroup's interactable flag.
                if (args.Length == 2)
                {
                    Assert.Equal(on, panel.activeSelf);
                    Assert.Equal("CanvasGroup", LastChild(gui));
                }
                else Assert.Equal(on, group.interactable);
                int logged = Log.Count;
                call("Nothing");
                Assert.EndsWith("Nothing", Log.Last());
                // An unknown key must log exactly one line.
                Assert.Equal(logged + 1, Log.Count);
            }
        }
    }
}
