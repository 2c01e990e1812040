/*
 * Declares a basic opponent view (player icon, grade icon and race image) and the battle record
 * window with its record grid and close button.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoBaseOpponent : _AALBasicUIWndMono {
    //玩家头像
    public WCGGGUIMonoPlayerIcon monoPlayerIcon;
    //等级信息
    public WCGGGUIMonoGradeIcon monoGradeIcon;
    //种族头像
    public Image imgRaceIcon;
}

public class WCGGGUIMonoBattleRecord : _AALBasicUIWndMono {
    //回放列表
    public WCGGGUIMonoBattleRecordGrid monoBattleRecordGrid;
    //关闭按钮
    public GameObject btnClose;

    /// <summary>
    /// Unlike the battle windows, this one uses the game_gui asset path, which it shares with the
    /// opponent detail window.
    /// </summary>
    static public string assetPath {
        get {
            return "gui/game_gui.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_battle_record";
        }
    }
}//WCGGGUIMonoBattleRecord
