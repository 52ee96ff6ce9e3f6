/*
 * Draws one "<" button through immediate-mode GUI and calls a stored callback when it is clicked.
 * Callers create it from a prefab, set the callback with Init, place it with UpdateRect, then call
 * Show; Hide destroys it.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class WebUI : MonoBehaviour
{
    [SerializeField]
    GUIStyle guiStyle = new GUIStyle();
    public Action clickView;

    Rect rect;

    private bool isShow;

    public void Hide()
    {
        isShow = false;
        Destroy(gameObject);
    }

    public void UpdateRect(Rect r, TextAnchor way)
    {
        guiStyle.alignment = way;
        rect = r;
    }

    public void Init(Action cb)
    {
        guiStyle.normal.textColor = Color.white;
        clickView = cb;
    }

    void OnGUI()
    {
        // Until Show is called, OnGUI draws nothing, so the button is neither visible nor
        // clickable.
        if (!isShow)
            return;
        if (GUI.Button(rect, "<", guiStyle))
        {
            if (clickView != null)
            {
                clickView();
            }
        }
    }

    public void Show()
    {
        isShow = true;
    }

    public static WebUI CreateUI()
    {
        GameObject agent = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>(ResourcePaths.PrefabsPath + ResourcePaths.WebViewPrefPath));
        return agent.GetComponent<WebUI>();
    }
}
