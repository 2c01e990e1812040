/*
 * Holds the UI stage, scene and optional view that a tutorial step switches to, parsed by
 * readVariable from "stage:scene[:view]" as enum names. The effect type it reports is
 * SWITCH_STAGE_SCENE.
 */
using UnityEngine;
using System;

/// <summary>
/// 设置当前显示的面板状态
/// </summary>
public class WCGTutorialEffectSetTutorialSwitch : _AWCGTutorialEffectInfo
{
    private EWCGUIStageType _m_eStageType;
    private EWCGUISceneType _m_eSceneType;
    /// <summary>
    /// The view defaults to DEFAULT, so a two-field string still yields a view value.
    /// </summary>
    private EWCGUIViewType _m_sViewType = EWCGUIViewType.DEFAULT;

    protected WCGTutorialEffectSetTutorialSwitch()
    {
        
    }

    public EWCGUIStageType stageType
    {
        get{ return _m_eStageType;}
    }
    public EWCGUISceneType sceneType
    {
        get { return _m_eSceneType; }
    }
    public EWCGUIViewType viewType
    {
        get { return _m_sViewType; }
    }

	public override EWCGTutorialEffectType effectType 
	{
		get 
		{
			return EWCGTutorialEffectType.SWITCH_STAGE_SCENE;
		}
	}
	
	public static new WCGTutorialEffectSetTutorialSwitch readVariable(string _str)
	{
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectSetTutorialSwitch example: enum:EWCGUIStageType:EWCGUISceneType， Error Str: " + _str);
            return null;
        }

        string[] objStrs = _str.Split(':');
        // Stage and scene are both required, so a string with fewer than two fields returns null.
        if (objStrs.Length < 2)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectSetTutorialSwitch example: enum:EWCGUIStageType:EWCGUISceneType， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectSetTutorialSwitch stInfo = new WCGTutorialEffectSetTutorialSwitch();
        try
        {
            // Names are matched ignoring case, and Enum.Parse also accepts a member's numeric
            // value. The fields parse in the order stage, scene, view.
            stInfo._m_eStageType    = (EWCGUIStageType)Enum.Parse(typeof(EWCGUIStageType), objStrs[0], true);
            stInfo._m_eSceneType    = (EWCGUISceneType)Enum.Parse(typeof(EWCGUISceneType), objStrs[1], true);

            if (objStrs.Length >= 3)
            {
                stInfo._m_sViewType = (EWCGUIViewType)Enum.Parse(typeof(EWCGUIViewType), objStrs[2], true);
            }

        }
        catch (Exception)
        {
            // After a failed name is logged, the object is still returned. It keeps the fields
            // parsed before the failure, and the rest hold their defaults.
            Debug.LogError("效果配置错误 - WCGTutorialEffectSetTutorialSwitch example: enum:EWCGUIStageType:EWCGUISceneType， Error Str: " + _str);
        }
        return stInfo;
	}
}
