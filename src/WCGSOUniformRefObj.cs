/*
 * Serializable static row for a uniform item, keyed by uniform_id through _refId. Its helpers turn
 * the raw fields into display data: the localized name and description, the quality icon, the
 * currency type, and whether the item leads to a hero actor through the actor or skin table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class WCGSOUniformRefObj : GarvaFen._IALBasicRefObj
{
    #region public functions

    /// <summary>
    /// 获取名称.
    /// </summary>
    /// <returns>The name.</returns>
    public string getName()
    {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage(name);
    }
    /// <summary>
    /// 获取品质图标.
    /// </summary>
    /// <returns>The quality icon.</returns>
    public WCGGSpriteIndex getQualityIcon()
    {
        // The quality's integer value is the key. A missing row gives a null icon.
        WCGActorQualityRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)quality);
        if (refObj != null)
        {
            // Hero items use the hero variant of the quality icon.
            return isHero() ? refObj.icon_hero : refObj.icon;
        }
        return null;
    }
    /// <summary>
    /// 返回货币类型.
    /// </summary>
    /// <returns></returns>
    public EWCGCurrency getCurrencyType()
    {
        if (type == EWCGItemType.CURRENCY)
        {
            // For currency items, sub_id is read directly as the currency enum value.
            return (EWCGCurrency)sub_id;
        }
        return EWCGCurrency.NONE;
    }
    public bool isHero()
    {
        // Only cards, card chips and skins can count as heroes.
        if (type != EWCGItemType.CARD && type != EWCGItemType.CARD_CHIP && type != EWCGItemType.SKIN)
        {
            return false;
        }
        if (type == EWCGItemType.SKIN)
        {
            // A skin is checked through the actor it belongs to: skin row, then actor_id, then
            // actor row.
            WCGSkinRefObj skinRef = WCGSingleton<WCGRefCoreMgr>.instance.skinMap.getRef(sub_id);
            if (skinRef == null)
            {
                return false;
            }
            WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(skinRef.actor_id);
            if (actorRef == null || actorRef.actor_type != EWCGActorType.HERO)
            {
                return false;
            }
        }
        else
        {
            WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(sub_id);
            if (actorRef == null || actorRef.actor_type != EWCGActorType.HERO)
            {
                return false;
            }
        }
        return true;
    }

    #endregion

    #region member variables
    // 成员变量定义
    public long uniform_id; // 统一物品ID
    public EWCGItemType type; // 类型
    public long sub_id; // 子id
    public string name; // 名称
    public string des; // 描述
    public WCGGTextureIndex texIcon; // 贴图图标
    public WCGGSpriteIndex icon; // 图标
    public EWCGQuality quality; // 品质
    public WCGCommonAssetPathInfo summon_item_prefab_path_info; // 召唤物品预制体路径
    public bool cannot_show; // 不可显示默认false
    public long exShowType;
    public string getDesc()
    {
        string result = string.Empty;
        // An empty des, or a null desc_args, gives an empty string, even when des alone has text.
        if (string.IsNullOrEmpty(des) || null == desc_args)
        {
            return result;
        }

        List<string> _tempParas = new List<string>();
        for (int i = 0; i < desc_args.Count; ++i)
        {
            // Arguments starting with "*" or "#*" are translated and written back into desc_args.
            // The list itself is changed, so later calls see the translated text.
            if (desc_args[i].StartsWith("*") || desc_args[i].StartsWith("#*"))
            {
                desc_args[i] = WCGSingleton<WCGTextTranslate>.instance.getLanguage(desc_args[i]);
            }
            _tempParas.Add(desc_args[i]);
        }
        // des is the language key, and the collected arguments fill its placeholders.
        result = WCGSingleton<WCGTextTranslate>.instance.getLanguage(des, _tempParas.ToArray());
        return result;
    }
    public List<string> desc_args; // 说明参数
    #endregion

    #region common param

    public long _refId
    {
        get
        {
            return uniform_id;
        }
    }
    #endregion
}
