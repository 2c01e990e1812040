/*
 * Singleton battle variant of the race-lamp window: it only supplies the battle prefab's asset
 * path and object name to the base race-lamp class, which does the loading and display.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleHorseRaceLamp : _ATWCGGGUIWndBaseRaceLamp 
{
	//--------------------------------------------------
    //单利实例
    //--------------------------------------------------
    private static WCGGGUIWndBattleHorseRaceLamp _g_instance = new WCGGGUIWndBattleHorseRaceLamp();
    public static WCGGGUIWndBattleHorseRaceLamp instance
    {
        get
        {
            // The static field is already filled at type initialization; this check only recreates
            // the instance if the field has been cleared.
            if (null == _g_instance)
                _g_instance = new WCGGGUIWndBattleHorseRaceLamp();
            return _g_instance;
        }
    }
    //--------------------------------------------------
    //自动构造
    //--------------------------------------------------
    protected WCGGGUIWndBattleHorseRaceLamp()
    {
    }
	//--------------------------------------------------
	//mono资源
	//--------------------------------------------------
	protected override string _monoAssetPath {
		get {
			return WCGGGUIMonoBaseRaceLamp.battleAssetPath;
		}
	}
	//--------------------------------------------------
	//wnd名字
	//--------------------------------------------------
	protected override string _monoObjName {
		get {
			return WCGGGUIMonoBaseRaceLamp.battleObjName;
		}
	}

}
