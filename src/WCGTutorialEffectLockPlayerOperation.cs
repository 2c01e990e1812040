/*
 * Represents the lock-player-operation tutorial effect, which holds no settings beyond its type
 * LOCK_PLAYER_OPERATION.
 */
using UnityEngine;

/// <summary>
/// 锁定玩家操作
/// </summary>
public class WCGTutorialEffectLockPlayerOperation : _AWCGTutorialEffectInfo
{
    protected WCGTutorialEffectLockPlayerOperation()
    {
    }

    /// <summary>
    /// 获取效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.LOCK_PLAYER_OPERATION;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectLockPlayerOperation readVariable(string _str)
    {
        // Any input, null included, produces a new instance; the string is not read.
        WCGTutorialEffectLockPlayerOperation _info = new WCGTutorialEffectLockPlayerOperation();
        return _info;
    }
}
