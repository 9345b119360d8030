using UnityEngine;

/// <summary>
/// Base component to show a full screen webpage inside your game.
/// </summary>
public class UniWebViewComponentBase : MonoBehaviour
{
	//The key code definition for back button of Android.
	private const int ANDROID_BACKBUTTON_KEYCODE = 4;

	//The base UniWebView instance.
	public UniWebView mUniWebView;

	//The insets use to show the web view dessired place and area.
	public UniWebViewEdgeInsets insets;
	
	private bool isActive;

	public delegate void OnWebViewClosedEvent();
	public event OnWebViewClosedEvent OnWebViewClosed;

	public delegate void OnBackPressedOnWebViewEvent();
	public event OnBackPressedOnWebViewEvent OnBackPressedOnWebView;	
	
	public void RaiseWebViewClosed()
	{
		if (OnWebViewClosed != null)
			OnWebViewClosed();
	}
	
	public void RaiseBackPressedOnWebView()
	{
		if (OnBackPressedOnWebView != null)	
			OnBackPressedOnWebView();
	}
	
    void Start()
    {
		NREventBus.Instance.OnAndroidBackButtonPressed += AndroidBackButtonPressed;
    }

	private void AndroidBackButtonPressed()
    {
        // Back presses from the event bus take the same path as native key codes, so both are
        // ignored while the view is inactive.
        HandleMUniWebViewOnReceivedKeyCode(mUniWebView, ANDROID_BACKBUTTON_KEYCODE);        
    }

    void OnDestroy()
    {
		NREventBus.Instance.OnAndroidBackButtonPressed -= AndroidBackButtonPressed;
    }

	public void LoadUrl (string url)
	{
		if (mUniWebView == null) {
			mUniWebView = CreateWebViewInstance();
		}
		if (!string.IsNullOrEmpty(mUniWebView.url) && mUniWebView != null) {
			// The same url is not reloaded while a page is already set, which keeps the current
			// page state.
			if (mUniWebView.url != url) {
				mUniWebView.url = url;
				mUniWebView.Load();
			}
		} else {
			mUniWebView.url = url;
			mUniWebView.Load();
		}
	}

    private UniWebView CreateWebViewInstance()
	{
		// The web view is attached to this GameObject, so it is destroyed along with it.
		UniWebView webview = gameObject.AddComponent<UniWebView>();
		webview.backButtonEnable = true;
		webview.bouncesEnable = true;
		webview.zoomEnable = true;
		// Assign several basic delegate to listen to the web events.
		
		// When a web view begins to load a page.
		webview.OnLoadBegin += HandleMUniWebViewOnLoadBegin;
		
		// When finished loading a url.
		webview.OnLoadComplete += HandleMUniWebViewOnLoadComplete;
		
		// When web view should close by itself or by user operation. 
		webview.OnWebViewShouldClose += HandleMUniWebViewOnWebViewShouldClose;
		
		// When a javascript eval has been done. 
		webview.OnEvalJavaScriptFinished += HandleMUniWebViewOnEvalJavaScriptFinished;
		
		// When key code is passed back from web view.
		webview.OnReceivedKeyCode += HandleMUniWebViewOnReceivedKeyCode;
		
		// When received a message by loading some url start with a certain scheme shceme. 
		webview.OnReceivedMessage += HandleMUniWebViewOnReceivedMessage;

		return webview;
    }

    public void Show(string url)
    {
        if (InternetHelper.IsInternetAvailable())
        {
			isActive = true;
			LoadUrl (url);
			mUniWebView.Show ();
			DebugHelper.Log("Show");
        }
        else
        {
			// When offline, listeners hear at once that the view closed. Hide still works when no
			// web view has been created yet.
			RaiseWebViewClosed();
            Hide();
        }      
    }

    public void Hide()
    {
		isActive = false;
		if (mUniWebView == null)
			return;
		// Loading a blank page stops the current one and changes the stored url, so a later Show
		// with the same url loads it again instead of being skipped by LoadUrl.
		mUniWebView.url = "about:blank";
		mUniWebView.Load ();
        mUniWebView.Hide();
    }

    void Update()
    {
        if (mUniWebView != null)
		{
			// Insets are reset to zero every frame, so the view always fills the screen whatever
			// the public insets field holds.
			mUniWebView.insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
		}
    }

    //Called when a web view begin to load a page.
    protected virtual void HandleMUniWebViewOnLoadBegin(UniWebView webView, string loadingUrl)
	{
		DebugHelper.Log("WebView " + webView + " began loading url " + loadingUrl);
	}

	//Called when a web view finish loading a page.
	protected virtual void HandleMUniWebViewOnLoadComplete(UniWebView webView, bool success, string errorMessage)
	{
		if (success)
		{
			DebugHelper.Log("WebView " + webView + " loaded successfully");
		}
		else
		{
			DebugHelper.Log("WebView " + webView + " completed failed loading url" + errorMessage);
		}
	}

	//Called when a web view ready to close itself by its own call or by screen back button pressing.
	protected virtual bool HandleMUniWebViewOnWebViewShouldClose(UniWebView webView)
	{
        // The flag makes closing happen once. Later close requests, or ones made after Hide, raise
        // no second closed event.
        if(isActive)
        {
			isActive = false;
			DebugHelper.Log("WebView " + webView + " was asked to close");
			RaiseWebViewClosed();
			Hide();
        }
        
		// Returning false leaves closing to this component, which only hides the view and keeps
		// the instance for later Show calls.
		return false;
	}

	//Called when received some message from loaded web page.
	protected virtual void HandleMUniWebViewOnReceivedMessage(UniWebView webView, UniWebViewMessage message)
	{
		if(isActive)
		{
			DebugHelper.Log("WebView " + webView + " received message " + message);
		}
	}

	//Called when received native key press result from web view in Android.
	protected virtual void HandleMUniWebViewOnReceivedKeyCode(UniWebView webView, int keyCode)
	{
		if(isActive)
		{
			DebugHelper.Log("WebView " + webView + " received key code press " + keyCode);

			if(keyCode == ANDROID_BACKBUTTON_KEYCODE)
			{
				// Listeners are told before the view hides, so they still see it as the back press
				// happens.
				RaiseBackPressedOnWebView();
				Hide();
			}
		}	
	}

	// Called when a Javascript eval has been finished
	protected virtual void HandleMUniWebViewOnEvalJavaScriptFinished(UniWebView webView, string result)
	{
		if(isActive)
		{
			DebugHelper.Log("WebView " + webView + " finished javascript eval " + result);
		}	
	}
}
