using UnityEngine;

/// <summary>
/// [教程效果] 移动焦点到指定的英雄上
/// </summary>
public class WCGTutorialEffectMoveFocusToHero : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 英雄ID
    /// </summary>
    private int _m_iHeroId;

    protected WCGTutorialEffectMoveFocusToHero()
    {
    }

    /// <summary>
    /// 英雄ID
    /// </summary>
    public int HeroID
    {
        get
        {
            return _m_iHeroId;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.MOVE_FOCUS_TO_HERO;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectMoveFocusToHero readVariable(string _str)
    {
        //  example: heroId
        WCGTutorialEffectMoveFocusToHero _info = new WCGTutorialEffectMoveFocusToHero();
        // The text must be a plain integer hero id. This parse is not guarded, so bad input throws
        // to the caller.
        _info._m_iHeroId = int.Parse(_str);
        return _info;
    }
}
