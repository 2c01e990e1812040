using System;
using UnityEngine;

/// <summary>
/// 显示战场教程窗口, optionally pausing. Text: assetPath:objName(:true|false).
/// </summary>
public class WCGEffectShowTutorial : _AWCGEffectInfo
{
    private WCGBattleTutorialLevelInfo _m_nTutorialInfo;
    private bool _m_bIsPause = false;

    public WCGEffectShowTutorial()
    {
    }

    public WCGBattleTutorialLevelInfo TutorialInfo
    {
        get { return _m_nTutorialInfo; }
    }

    public bool isPause
    {
        get { return _m_bIsPause; }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.SHOW_TUTORIAL; }
    }

    /// <summary>
    /// Text with the type already taken off; the last field keeps any further ':'. A missing
    /// field or a bad value is logged and gives null.
    /// </summary>
    public static WCGEffectShowTutorial readVariable(string _str)
    {
        WCGEffectShowTutorial t_info = new WCGEffectShowTutorial();
        string[] t_strArr = _str.Split(new char[] { ':' }, 3);
        if (t_strArr.Length < 2)
        {
            Debug.LogError("效果配置错误 - SHOW_TUTORIAL example: enum:assetPath:objName(:isPause) Error Str: " + _str);
            return null;
        }

        try
        {
            t_info._m_nTutorialInfo = _readTutorial(t_strArr[0], t_strArr[1]);
            if (t_strArr.Length > 2)
            {
                t_info._m_bIsPause = bool.Parse(t_strArr[2]);
            }
            return t_info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - SHOW_TUTORIAL example: enum:assetPath:objName(:isPause) Error Str: " + _str);
            return null;
        }
    }

    // "assetPath:objName" of the tutorial window.
    private static WCGBattleTutorialLevelInfo _readTutorial(string _assetPath, string _objName)
    {
        WCGBattleTutorialLevelInfo info = new WCGBattleTutorialLevelInfo();
        info.readIndex(_assetPath + ":" + _objName);
        return info;
    }
}
