/*
 * Builds a restrain-highlight tutorial effect from a "cardId:propertyType" string, holding a long
 * card ID and an EWCGActorPanelPropertyType value, with type C_OPEN_RESTRAIN_ATTACK. readVariable
 * checks for an empty string, then for two pieces, then parses both, and it logs and returns null
 * on the first failure.
 */
using UnityEngine;
using System;

/// <summary>
/// 高亮卡片的克制、被克制
/// </summary>
public class WCGTutorialEffectOpenRestrainAttack : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 卡牌ID
    /// </summary>
    private long _m_lCardId;

    /// <summary>
    /// 卡牌属性面板类型
    /// </summary>
    private EWCGActorPanelPropertyType _m_eActorPanelProType;

    /// <summary>
    /// Protected, so outside code gets instances through readVariable.
    /// </summary>
    protected WCGTutorialEffectOpenRestrainAttack()
    {
        
    }

    /// <summary>
    /// 卡牌ID
    /// </summary>
    public long cardId
    {
        get
        {
            return _m_lCardId;
        }
    }

    /// <summary>
    /// 属性类型
    /// </summary>
    public EWCGActorPanelPropertyType actorPanelProType
    {
        get
        {
            return _m_eActorPanelProType;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_OPEN_RESTRAIN_ATTACK;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectOpenRestrainAttack readVariable(string _str)
    {
        //  example: cardId:actorPanelProType....
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - C_OPEN_RESTRAIN_ATTACK example: enum:cardId:actorPanelProType...." +
                        "， Error Str: " + _str);
            return null;
        }
        string[] _param = _str.Split(':');
        // Pieces after the second are ignored; a string without a colon stops here with null.
        if (_param.Length < 2)
        {
            Debug.LogError("效果配置错误 - C_OPEN_RESTRAIN_ATTACK example: enum:cardId:actorPanelProType...." +
                        "， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectOpenRestrainAttack _info = new WCGTutorialEffectOpenRestrainAttack();
        // The property type is matched by name ignoring case, and Enum.Parse also accepts a
        // numeric string for it. An unknown name, or a card ID that is not a long, is caught and
        // logged, and null is returned.
        try
        {
            _info._m_lCardId = long.Parse(_param[0]);
            _info._m_eActorPanelProType = (EWCGActorPanelPropertyType)Enum.Parse(typeof(EWCGActorPanelPropertyType), _param[1], true);
            return _info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - C_OPEN_RESTRAIN_ATTACK example: enum:cardId:actorPanelProType...." +
                        "， Error Str: " + _str);
        }

        return null;
    }
}
