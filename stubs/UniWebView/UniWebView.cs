// Stand-in for the UniWebView plug-in. There is no browser: a view keeps its URL and insets and
// whether it is shown, and logs what it is asked to do.
using UnityEngine;

public class UniWebViewEdgeInsets
{
    public int top, left, bottom, right;

    public UniWebViewEdgeInsets(int top, int left, int bottom, int right)
    {
        this.top = top;
        this.left = left;
        this.bottom = bottom;
        this.right = right;
    }
}

public class UniWebView : MonoBehaviour
{
    public string url;
    public UniWebViewEdgeInsets insets;
    public bool shown;

    public void Load(string url)
    {
        this.url = url;
        Debug.Log("[UniWebView] " + name + " load " + url);
    }

    public void Show()
    {
        shown = true;
        Debug.Log("[UniWebView] " + name + " show");
    }

    public void Hide()
    {
        shown = false;
        Debug.Log("[UniWebView] " + name + " hide");
    }

    public void EvaluatingJavaScript(string javaScript) { Debug.Log("[UniWebView] " + name + " js " + javaScript); }
}

public class UniWebDemo : MonoBehaviour
{
    public void ShowAlertInWebview(float time, bool first)
    {
        UniWebView view = GetComponent<UniWebView>() ?? gameObject.AddComponent<UniWebView>();
        view.EvaluatingJavaScript("alert('You hit the target in " + time.ToString("0.00") + " seconds. First hit: " + first + "');");
    }
}
