// Replacement for FXMaker's effect base class and manager: NsEffectManager hands a speed change or an
// activation to every NcEffectBehaviour of an object's hierarchy (and sets the hierarchy's active state).
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
	public virtual void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
	{
	}

	public virtual void OnSetActiveRecursively(bool bActive)
	{
	}
}

public static class NsEffectManager
{
	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
	{
		foreach (NcEffectBehaviour effect in target.GetComponentsInHierarchy<NcEffectBehaviour>())
			effect.OnUpdateEffectSpeed(fSpeedRate, true);
	}

	public static void SetActiveRecursively(GameObject target, bool bActive)
	{
		foreach (NcEffectBehaviour effect in target.GetComponentsInHierarchy<NcEffectBehaviour>())
			effect.OnSetActiveRecursively(bActive);
		foreach (Transform t in target.GetComponentsInHierarchy<Transform>())
			t.gameObject.SetActive(bActive);
	}
}
