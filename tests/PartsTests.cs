/*
 * Checks three effect and camera parts once the parent scene is loaded. UIViewport sets its
 * camera's rect and size from two corner transforms, NcDetachObject passes the effect manager's
 * speed and active calls on to a linked object, and NcDontActive removes its object.
 */
using UnityEngine;
using Xunit;

// An effect part that keeps what the effect manager hands it.
public class EffectProbe : NcEffectBehaviour
{
	public float speed;
	/// <summary>
	/// Nullable, so a test can tell "set to false" from "never called".
	/// </summary>
	public bool? active;

	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
		speed = fSpeedRate;
	}

	public override void OnSetActiveRecursively(bool bActive)
	{
		active = bActive;
	}
}

public class PartsTests
{
	[Fact]
	public void ViewportFollowsTheScreenAreaBetweenItsCorners()
	{
		new Player().Do("load parent", "wait 0.1");
		UIViewport viewport = new GameObject("viewport").AddComponent<UIViewport>();
		viewport.topLeft = new GameObject("topLeft").transform;
		viewport.topLeft.position = new Vector3(-4, 3, 0);
		viewport.bottomRight = new GameObject("bottomRight").transform;
		viewport.bottomRight.position = new Vector3(4, -3, 0);
		Engine.Step();
		Camera camera = viewport.GetComponent<Camera>();
		// In both cases below, the expected orthographic size equals the rect's height.
		Assert.Equal(new Rect(0.275f, 0.2f, 0.45f, 0.6f).ToString(), camera.rect.ToString());
		Assert.Equal(0.6f, camera.orthographicSize, 4);
		// A source camera of size 10 at (2, 1): 36 pixels a unit, the corners at (424, 432) and (712, 216).
		Camera source = new GameObject("source").AddComponent<Camera>();
		source.orthographicSize = 10;
		source.transform.position = new Vector3(2, 1, -10);
		viewport.sourceCamera = source;
		Engine.Step();
		// These fit a 1280 by 720 screen: x 424/1280 = 0.33125, y 216/720 = 0.3, width
		// (712-424)/1280 = 0.225, height (432-216)/720 = 0.3.
		Assert.Equal(new Rect(0.33125f, 0.3f, 0.225f, 0.3f).ToString(), camera.rect.ToString());
		Assert.Equal(0.3f, camera.orthographicSize, 4);
	}

	[Fact]
	public void DetachedObjectFollowsTheEffectsSpeedAndActiveState()
	{
		new Player().Do("load parent", "wait 0.1");
		GameObject effect = new GameObject("effect");
		GameObject link = new GameObject("link");
		EffectProbe part = new GameObject("part").AddComponent<EffectProbe>();
		part.transform.parent = link.transform;
		NcDetachObject detach = NcDetachObject.Create(effect, link);
		Assert.Same(detach, effect.GetComponent<NcDetachObject>());
		// A direct call leaves the part's speed at 0; the rate reaches it only through
		// NsEffectManager.AdjustSpeedRuntime.
		detach.OnUpdateEffectSpeed(3, false);
		Assert.Equal(0, part.speed);
		NsEffectManager.AdjustSpeedRuntime(effect, 2);
		Assert.Equal(2, part.speed);
		NsEffectManager.SetActiveRecursively(effect, false);
		Assert.False(part.active);
		// The link has no parent, yet switching the effect off deactivates it too.
		Assert.False(link.activeInHierarchy);
		NsEffectManager.SetActiveRecursively(effect, true);
		Assert.True(link.activeInHierarchy);

		GameObject alone = new GameObject("alone");
		// A detach object with no link: switching its effect off does not reach the part, which
		// keeps the true it was last given.
		NcDetachObject.Create(alone, null);
		NsEffectManager.SetActiveRecursively(alone, false);
		Assert.True(part.active);
	}

	[Fact]
	public void DontActiveRemovesItsObjectOnWaking()
	{
		Player player = new Player();
		player.Do("load parent", "wait 0.1");
		new GameObject("spark").AddComponent<NcDontActive>();
		Assert.Contains("spark", player.Do("show spark"));
		// The spark can be shown at first, but after 0.1 seconds show finds no such object.
		Assert.Contains("no object", player.Do("wait 0.1", "show spark"));
	}
}
