// Stand-in for the UniWebView plug-in: a web view is a device part, so the component keeps its
// settings and prints what it would load and show; nothing is opened. While it shows, the host hands
// the back key to it: it asks OnWebViewShouldClose and closes when the answer is true.
using UnityEngine;

public struct UniWebViewEdgeInsets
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
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public UniWebViewEdgeInsets insets;
	public string url;
	public bool showing;
	bool spinner;
	bool toolBar;

	public void SetShowSpinnerWhenLoading(bool show)
	{
		spinner = show;
	}

	public void ShowToolBar(bool show)
	{
		toolBar = show;
	}

	public void Load()
	{
		Engine.Print("[web] load " + url + (spinner ? " with spinner" : ""));
	}

	public void Show()
	{
		showing = true;
		Engine.Print("[web] show" + (toolBar ? " with toolbar" : ""));
	}

	// The device's back key while the view shows.
	public void BackPressed()
	{
		if (OnWebViewShouldClose != null && OnWebViewShouldClose(this))
		{
			showing = false;
			Engine.Print("[web] close");
			Destroy(this);
		}
	}
}
