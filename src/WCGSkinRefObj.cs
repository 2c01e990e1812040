/*
 * Skin record keyed by id and bound to one actor_id. It holds the body texture, price, property
 * pairs, default duration, text, icons and quality.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WCGSkinRefObj : GarvaFen._IALBasicRefObj
{
    // 实现getter。
    public long _refId
    {
        get
        {
            return id;
        }
    }

    public long id;   // 皮肤id

    public long detal_id; // skin controller中 detail_id与此处id相等

    // 以下为基础属性
    public long actor_id;               // 对应的卡牌ID,这里表示只有本卡可以使用本皮肤

    public WCGCommonAssetPathInfo body_texture;  // 如果没有分身,那么该值将不生效,仍然使用model_prefab中配置的texture

    public LANRARIAGoodsPriceInfoObj price_info; // 如果价格为0或为null,则无法手动解锁,获取方式为随机(默认配置/活动/抽奖/抽卡..)

    public List<WCGSkinPropertyTransInfo> propertyTransInfoList;

    /// <summary>
    /// For example, 30 grants thirty days, while 0 hands the choice to the skin manager's default.
    /// </summary>
    public long default_use_time;  // 以天为单位来取值，0表示永久。如果此处配置0，则优先使用皮肤管理器中配置的该皮肤的默认使用时间

    public string desc;

    public WCGGTextureIndex texIcon; // 头像贴图,将在抽出编码后被弃用
    public WCGGSpriteIndex sprIcon;  // 图标索引ID

    public string name;     // 皮肤名称

    public EWCGQuality skin_quality;  // 皮肤品质
}
