/*
 * Match ready-check window: countdown text, a confirm button, one ready-check grid per side, and
 * two object lists switched by setReady.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoMatchSearchCheckReady : _AALBasicUIWndMono{
    public Text countDownText;
    public GameObject comfirmBrn;
    public WCGGGUIMonoCheckReadyGrid selfGrid;
    public WCGGGUIMonoCheckReadyGrid enemyGrid;
    public List<GameObject> notReadyShowList;
    public List<GameObject> setReadyShowList;
    /// <summary>
    /// setReadyShowList gets _isReady and notReadyShowList gets !_isReady, so the two lists always
    /// receive opposite flags.
    /// </summary>
    public void setReady(bool _isReady)
    {
        ALUGUICommon.setGameObjEnable(notReadyShowList, !_isReady);
        ALUGUICommon.setGameObjEnable(setReadyShowList, _isReady);
    }

    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }

    public static string objName
    {
        get { return "win_match_check_ready"; }
    }

    #endregion
}
