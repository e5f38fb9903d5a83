// Replacement for NGUI's widgets, click listener and AddChild: UISprite and UI2DSprite keep what is
// set on them; UIEventListener calls onClick on NGUI's OnClick message. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth;
	public float alpha = 1;

	public override string Describe()
	{
		return (enabled ? "shown" : "hidden") + " depth " + depth + " alpha " + alpha.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
	}
}

public class UISprite : UIWidget
{
	public string spriteName;

	public override string Describe()
	{
		return spriteName + " " + base.Describe();
	}
}

public class UI2DSprite : UIWidget
{
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}
}

// A drag arrives as NGUI's OnDrag(delta) and the drop as OnDragEnd over the surface under the finger.
public class UIDragDropItem : MonoBehaviour
{
	void OnDrag(Vector2 delta)
	{
		OnDragDropMove(delta);
	}

	void OnDragEnd(GameObject surface)
	{
		OnDragDropRelease(surface);
	}

	protected virtual void OnDragDropMove(Vector2 delta)
	{
		transform.localPosition += (Vector3)delta;
	}

	protected virtual void OnDragDropRelease(GameObject surface)
	{
	}
}
