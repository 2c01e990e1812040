using UnityEngine;
using GarvaFen;

/// <summary>
/// Singleton announcement banner of the lobby screens, from the game GUI bundle; the battle has its
/// own (WCGGGUIWndBattleHorseRaceLamp).
/// </summary>
public class WCGGGUIWndHorseRaceLamp : _ATWCGGGUIWndBaseRaceLamp
{
    private static WCGGGUIWndHorseRaceLamp _g_instance = new WCGGGUIWndHorseRaceLamp();
    public static WCGGGUIWndHorseRaceLamp instance
    {
        get
        {
            if (null == _g_instance)
                _g_instance = new WCGGGUIWndHorseRaceLamp();
            return _g_instance;
        }
    }

    protected WCGGGUIWndHorseRaceLamp()
    {
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoBaseRaceLamp.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoBaseRaceLamp.objName;
        }
    }
}
