/*
 * Singleton shop bar for the GEM shop type. Its constructor hands that type to the generic shop
 * bar base, and the overrides give the base WCGGGUIMonoSilverShopBar's static asset path and
 * object name. The static initializer supplies the instance, and the getter recreates it only if
 * the field has been cleared.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 魔石商城
/// GUI实体脚本
/// </summary>
public class WCGGGUIWndSilverShopBar : _AWCGGGUIWndShopBar<WCGGGUIMonoSilverShopBar>
{
    //! 静态字段
    private static WCGGGUIWndSilverShopBar _g_instance = new WCGGGUIWndSilverShopBar();

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndSilverShopBar()
        : base(EWCGShopType.GEM)
    {
    }

    //! 属性
    /// <summary>
    /// 单例
    /// </summary>
    public static WCGGGUIWndSilverShopBar instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndSilverShopBar();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// 窗口资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoSilverShopBar.assetPath; }
    }

    /// <summary>
    /// 对象窗口名称
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoSilverShopBar.objName; }
    }
}
