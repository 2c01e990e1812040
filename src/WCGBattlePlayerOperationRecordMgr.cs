using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using GarvaFen;

/// <summary>
/// With the setting RecordPlayerOperation on, records the player's presses and releases of the
/// two pointer buttons during a battle (battle time in ms, button, press or release, screen
/// position), one line each, and writes them out as the battle is left: into
/// outputPlayerOperationRecordPath when that folder exists, else persistentDataPath/WCGBattleLog.
/// </summary>
public class WCGBattlePlayerOperationRecordMgr
{
    private static WCGBattlePlayerOperationRecordMgr _g_instance = new WCGBattlePlayerOperationRecordMgr();

    private List<string> _m_lRecordList = new List<string>();
    private bool _m_bOpBtnPress = false;
    private bool _m_bAssistBtnPress = false;

    public static WCGBattlePlayerOperationRecordMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGBattlePlayerOperationRecordMgr();
            }
            return _g_instance;
        }
    }

    private static bool _isRecordOn
    {
        get
        {
            WCGMainCameraMono _mainCamera = WCGSingleton<WCGGame>.instance.mainCamera;
            return null != _mainCamera && null != _mainCamera.wcgGameSetting && _mainCamera.wcgGameSetting.RecordPlayerOperation;
        }
    }

    /// <summary>
    /// Each battle tick: records the buttons whose press state changed since the last check.
    /// </summary>
    public void checkBtnInput()
    {
        if (!_isRecordOn)
        {
            return;
        }
        _m_bOpBtnPress = _checkBtn(EALGUIOpButtonType.OP_BTN, _m_bOpBtnPress);
        _m_bAssistBtnPress = _checkBtn(EALGUIOpButtonType.ASSIST_BTN, _m_bAssistBtnPress);
    }

    /// <summary>
    /// Writes the records to a file named after the local time (operation_yy-MM-dd-HH-mm-ss);
    /// nothing without records.
    /// </summary>
    public void outPutPlayerOperationInfo()
    {
        if (!_isRecordOn || _m_lRecordList.Count == 0)
        {
            return;
        }
        string _dir = WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputPlayerOperationRecordPath;
        if (string.IsNullOrEmpty(_dir) || !Directory.Exists(_dir))
        {
            _dir = Application.persistentDataPath + "/WCGBattleLog";
            if (!Directory.Exists(_dir))
            {
                Directory.CreateDirectory(_dir);
            }
        }
        string _file = _dir + "/operation_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss");
        File.WriteAllLines(_file, _m_lRecordList.ToArray());
    }

    public void clear()
    {
        _m_lRecordList.Clear();
        _m_bOpBtnPress = false;
        _m_bAssistBtnPress = false;
    }

    private bool _checkBtn(EALGUIOpButtonType _btnType, bool _prePress)
    {
        bool _press = ALInputControl.instance.isBtnPress(_btnType);
        if (_press == _prePress)
        {
            return _press;
        }
        long _time = (null == _AWCGGStageBattle.instance || null == _AWCGGStageBattle.instance.BattleMgr) ? 0L : _AWCGGStageBattle.instance.BattleMgr._logicTimeMS;
        Vector2 _pos = ALInputControl.instance.getBtnUnityPos(_btnType);
        _m_lRecordList.Add(string.Format("{0}\t{1}\t{2}\t{3},{4}", _time, _btnType, _press ? "press" : "release", _pos.x, _pos.y));
        return _press;
    }
}
