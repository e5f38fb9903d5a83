/*
 * Keeps a stage value, a scene value and a gate flag in one shared instance, created on the first
 * shareData call so that every caller reads and writes the same values.
 */
using UnityEngine;

public class DataBase
{
	/// <summary>
	/// Not set in the constructor, so it reads zero until SetStageValue is called.
	/// </summary>
	int		stageValue;
	int		holdScene;
	bool	GateFromMenu;
	

	private DataBase()
	{
		holdScene	=	0;
		GateFromMenu=	true;
	}
	
	private static DataBase	_shareData = null;
	
	public static DataBase shareData()
	{
		if( _shareData == null )
		{
			_shareData = new DataBase();
		}
		return _shareData;
	}
	
	public void SetStageValue(int val)
	{
		stageValue	=	val;	
	}
	
	public int getStageValue()
	{
		return stageValue;
	}
	
	public void SetScene(int val)
	{
		holdScene	=	val;
	}
	
	public int getSceneValue()
	{
		return holdScene;
	}
	
	public void SetGateValue(bool val)
	{
		GateFromMenu	=	val;
	}
	
	public bool getGateValue()
	{
		return GateFromMenu;
	}
}
