// Stand-in for the UniWebView plug-in (a native web view over the Unity view). Loading really
// fetches the page (http/https with HttpClient, file:// or an absolute path from disk) on a worker
// thread and reports completion on the main thread in Update. The device's back key and the page's
// own close request are the static PressBack and PressClose, as the native side would raise them.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class UniWebViewEdgeInsets
{
    public int top, left, bottom, right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}

/// <summary>A message a page sends by loading a "uniwebview://path?key=value" url.</summary>
public struct UniWebViewMessage
{
    public string rawMessage;
    public string scheme;
    public string path;
    public Dictionary<string, string> args;

    public override string ToString()
    {
        return rawMessage;
    }
}

public class UniWebView : MonoBehaviour
{
    private const int AndroidBackKeyCode = 4;

    public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
    public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
    public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);

    public event LoadBeginDelegate OnLoadBegin;
    public event LoadCompleteDelegate OnLoadComplete;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;
    public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
    public event ReceivedKeyCodeDelegate OnReceivedKeyCode;
    public event ReceivedMessageDelegate OnReceivedMessage;

    private static readonly HttpClient http = new HttpClient();
    private static readonly List<UniWebView> views = new List<UniWebView>();

    public string url;
    public bool backButtonEnable = true;
    public bool bouncesEnable;
    public bool zoomEnable;
    public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);

    private Task<string> loading;

    public bool IsShown { get; private set; }

    /// <summary>The text of the last page that loaded successfully.</summary>
    public string LoadedPage { get; private set; }

    /// <summary>The Android back key on the shown web views: key code 4, then a close request if the view is still up. False if none is shown.</summary>
    public static bool PressBack()
    {
        bool any = false;
        foreach (var view in ShownViews())
        {
            any = true;
            if (view.OnReceivedKeyCode != null)
                view.OnReceivedKeyCode(view, AndroidBackKeyCode);
            if (view.IsShown && view.backButtonEnable)
                view.RequestClose();
        }
        return any;
    }

    /// <summary>The shown web views' pages ask to close. False if none is shown.</summary>
    public static bool PressClose()
    {
        bool any = false;
        foreach (var view in ShownViews())
        {
            any = true;
            view.RequestClose();
        }
        return any;
    }

    /// <summary>Starts loading url; OnLoadComplete follows in a later Update.</summary>
    public void Load()
    {
        string address = url;
        if (OnLoadBegin != null)
            OnLoadBegin(this, address);
        loading = Task.Run(() => Fetch(address));
    }

    public void Show()
    {
        IsShown = true;
    }

    public void Hide()
    {
        IsShown = false;
    }

    void Awake()
    {
        views.Add(this);
    }

    void OnDestroy()
    {
        views.Remove(this);
    }

    void Update()
    {
        if (loading == null || !loading.IsCompleted)
            return;
        var done = loading;
        loading = null;
        if (done.Status == TaskStatus.RanToCompletion)
            LoadedPage = done.Result;
        if (OnLoadComplete != null)
            OnLoadComplete(this, done.Status == TaskStatus.RanToCompletion,
                done.Exception == null ? null : done.Exception.GetBaseException().Message);
    }

    private static async Task<string> Fetch(string address)
    {
        if (address == "about:blank")
            return "";
        var uri = new System.Uri(address, System.UriKind.Absolute);
        if (uri.IsFile)
            return await System.IO.File.ReadAllTextAsync(uri.LocalPath);
        return await http.GetStringAsync(uri);
    }

    private static List<UniWebView> ShownViews()
    {
        views.RemoveAll(v => v == null);
        return views.FindAll(v => v.IsShown);
    }

    /// <summary>Asks the listeners; if they agree the web view closes and is removed.</summary>
    private void RequestClose()
    {
        if (OnWebViewShouldClose == null || OnWebViewShouldClose(this))
        {
            Hide();
            Destroy(this);
        }
    }
}
