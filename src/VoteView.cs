/*
 * Gets or adds a UniWebView on this object, sets zero insets, URLStr and a loading spinner, then
 * loads and shows it with a toolbar. The close handler is attached only when the component is
 * newly added. It clears _webView and allows closing only for that view.
 */
using UnityEngine;

public class VoteView : MonoBehaviour {
	
	private UniWebView _webView;
	private string URLStr = "http://www.baidu.com";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		
	public void InitWebView()
	{
		_webView = GetComponent<UniWebView>();
		if (_webView == null) {
			_webView = gameObject.AddComponent<UniWebView>();
			_webView.OnWebViewShouldClose += OnWebViewShouldClose;
		}
		_webView.insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
		_webView.url = URLStr;
        _webView.SetShowSpinnerWhenLoading(true);
		_webView.Load();
		_webView.ShowToolBar(true);
		_webView.Show();
	}
	
	bool OnWebViewShouldClose(UniWebView webView) {
		if (webView == _webView) {
			_webView = null;
			return true;
		}
		return false;
	}
	
}
