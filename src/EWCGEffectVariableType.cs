using UnityEngine;

/// <summary>
/// Selects which figure of the current skill an effect reads: damage, healing, affected target
/// count or cast time.
/// </summary>
public enum EWCGEffectVariableType
{
    /// <summary>
    /// 0 is the default value and means no variable is used.
    /// </summary>
    NONE = 0
    , DMG = 1			// 当前技能的伤害
    , HEAL = 2			// 当前技能的回复
    , TAR_COUNT = 3		// 当前技能产生影响的目标数量
    , ACT_TIME = 4		// 技能释放时间
}
