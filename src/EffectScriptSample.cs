using UnityEngine;

/// <summary>
/// Empty NcEffectBehaviour subclass with every Unity callback stubbed out.
/// </summary>
public class EffectScriptSample : NcEffectBehaviour
{

	void Awake()
	{

	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	void FixedUpdate()
	{

	}

    public void LateUpdate()
    {
    }

	void OnDrawGizmos()
	{
	}
}
