/*
 * Reads a tutorial effect naming an activity id (a long) and a step (an int) from "id:step". For
 * example, "5001:2" gives ActiveteID 5001 and ActiveteStep 2.
 */
using System;

/// <summary>
/// 领取了 special_event 中指定的挑战奖励
/// </summary>
public class WCGTutorialEffectClientGetActRewardEffect : _AWCGTutorialEffectInfo
{
    private long _m_lActiveteID;
    private int _m_iActiveteStep;


    protected WCGTutorialEffectClientGetActRewardEffect()
    {
       
    }

    public long ActiveteID { get { return _m_lActiveteID; } }

    public int ActiveteStep { get { return _m_iActiveteStep; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.C_GET_ACT_REW; } }

    public static WCGTutorialEffectClientGetActRewardEffect readVariable(string _str)
    {
        WCGTutorialEffectClientGetActRewardEffect __variable = new WCGTutorialEffectClientGetActRewardEffect();

        // Splitting on ':' must give at least two parts; otherwise the reader logs and returns
        // null, and parts after the second are ignored.
        string[] infos = _str.Split(':');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("条件配置错误 - WCGTutorialEffectClientGetActRewardEffect example: enum:_m_lActiveteID:_m_iActiveteStep Error Str: " + _str);
            return null;
        }

        try
        {
            // If either number fails to parse, the object is dropped and null is returned, even
            // when the id alone parsed.
            __variable._m_lActiveteID = long.Parse(infos[0]);
            __variable._m_iActiveteStep = int.Parse(infos[1]);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("条件配置错误 - WCGTutorialEffectClientGetActRewardEffect example: enum:_m_lActiveteID:_m_iActiveteStep Error Str: " + _str);
            return null;
        }
    }

}
