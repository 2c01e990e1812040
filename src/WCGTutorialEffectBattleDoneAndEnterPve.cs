/*
 * Reads a tutorial effect from "isSuc:nextPveId", splitting on ':' into a bool and a long. For
 * example, "true:1001" gives battleSuc true and pveId 1001.
 */
using System;

/// <summary>
/// 战斗结束(认定是战斗失败了), 重新挑战新的 pve
/// </summary>
public class WCGTutorialEffectBattleDoneAndEnterPve : _AWCGTutorialEffectInfo
{
    private bool _m_bIsBattleSuc;
    private long _m_lPveId;

    protected WCGTutorialEffectBattleDoneAndEnterPve()
    {

    }

    public bool battleSuc { get { return _m_bIsBattleSuc; } }

    public long pveId { get { return _m_lPveId; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.BATTLE_DONE_ENTER; } }

    public static WCGTutorialEffectBattleDoneAndEnterPve readVariable(string _str)
    {
        WCGTutorialEffectBattleDoneAndEnterPve __variable = new WCGTutorialEffectBattleDoneAndEnterPve();

        string[] infos = _str.Split(':');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("效果配置错误 - WCGTutorialEffectBattleDoneAndEnterPve example: enum:isSuc:nextPveId Error Str: " + _str);
            return null;
        }

        try
        {
            // Failures are only logged and the object is still returned. If the bool fails, both
            // fields stay at false and 0; if only the id fails, battleSuc is set and pveId stays
            // 0.
            __variable._m_bIsBattleSuc = bool.Parse(infos[0]);
            __variable._m_lPveId = long.Parse(infos[1]);
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - WCGTutorialEffectBattleDoneAndEnterPve example: enum:isSuc:nextPveId Error Str: " + _str);
        }

        return __variable;
    }
}
