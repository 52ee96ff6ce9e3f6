/*
 * Keeps at most one web view per name: OpenView first closes any view of that name, then makes a
 * UniWebView on a new object, gives it the insets for GameCore's orientation, loads the url and
 * shows it. With back, it also shows a 100 by 100 WebUI at the origin whose action closes that
 * view and sets the state back to Lobby. CloseView hides and destroys the view's object, hides and
 * forgets the back button, and does nothing for an unknown name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named web views over the game. A view opened with back gets a "<" button that closes it and
/// returns to the lobby.
/// </summary>
public class ScriptBridge
{
    private readonly Dictionary<string, UniWebView> views = new Dictionary<string, UniWebView>();
    private readonly Dictionary<string, WebUI> backButtons = new Dictionary<string, WebUI>();

    public void OpenView(string name, string url, UniWebViewEdgeInsets portrait, UniWebViewEdgeInsets landscape, bool back = true)
    {
        CloseView(name);
        UniWebView view = new GameObject(name).AddComponent<UniWebView>();
        view.insets = GameCore.Instance.Orientation == Orientation.HORIZONTAL ? landscape : portrait;
        view.Load(url);
        view.Show();
        views[name] = view;

        if (back)
        {
            WebUI ui = WebUI.CreateUI();
            ui.Init(() =>
            {
                CloseView(name);
                GameCore.CurrentState = GameState.Lobby;
            });
            ui.UpdateRect(new Rect(0, 0, 100, 100), TextAnchor.MiddleCenter);
            ui.Show();
            backButtons[name] = ui;
        }
    }

    public bool HasView(string name)
    {
        return views.ContainsKey(name);
    }

    public void CloseView(string name)
    {
        if (views.ContainsKey(name))
        {
            views[name].Hide();
            Object.Destroy(views[name].gameObject);
            views.Remove(name);
        }
        if (backButtons.ContainsKey(name))
        {
            backButtons[name].Hide();
            backButtons.Remove(name);
        }
    }
}
