/*
 * Reads a tutorial effect that carries one star index, taken from a plain integer string.
 */
using System;

/// <summary>
/// 战斗任务增加星级
/// </summary>
public class WCGTutorialEffectBattleTaskAddStar : _AWCGTutorialEffectInfo
{
    private int _m_iStarIndex;

    protected WCGTutorialEffectBattleTaskAddStar()
    {

    }

    public int starIndex { get { return _m_iStarIndex; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.C_BATTLE_TASK_ADD_STAR; } }

    public static WCGTutorialEffectBattleTaskAddStar readVariable(string _infoStr)
    {
        // Null or empty text is rejected before parsing. Text that int.Parse rejects, such as "a"
        // or a number beyond int range, is caught and also gives null.
        if (string.IsNullOrEmpty(_infoStr))
        {
            UnityEngine.Debug.LogError("WCGTutorialEffectBattleTaskAddStar 正确配置: 枚举:任务ID");
            return null;
        }
        try
        {
            WCGTutorialEffectBattleTaskAddStar __info = new WCGTutorialEffectBattleTaskAddStar();
            __info._m_iStarIndex = int.Parse(_infoStr);
            return __info;
        }
        catch (Exception)
        {
            UnityEngine.Debug.LogError("WCGTutorialEffectBattleTaskAddStar 正确配置: 枚举:任务ID");
            return null;
        }
    }
}
