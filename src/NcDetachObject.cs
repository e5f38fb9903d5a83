/*
 * Ties another GameObject to this effect's lifecycle: runtime speed changes and recursive
 * activation are forwarded to the linked object through NsEffectManager.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour
{
	public GameObject m_LinkGameObject = null;
	
	public static NcDetachObject Create(GameObject parentObj, GameObject linkObject)
	{
		NcDetachObject component = parentObj.AddComponent<NcDetachObject>();
		component.m_LinkGameObject = linkObject;
		return component;
	}

	public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) 
	{ 
		// Non-runtime speed updates are ignored.
		if (bRuntime) //중간에 스피드 조절하면 처리되지 않습니다. 
		{
			NsEffectManager.AdjustSpeedRuntime(m_LinkGameObject, fSpeedRate);
		}
	}
	
	public override void OnSetActiveRecursively(bool bActive) 
	{ 
		if (m_LinkGameObject != null)
			NsEffectManager.SetActiveRecursively(m_LinkGameObject, bActive); 
	}
}
