/*
 * Singleton shop bar for the GUIDE shop type. The constructor passes that type to the generic shop
 * bar base, and the overrides supply the asset path and object name of WCGGGUIMonoShopBar. The
 * static initializer builds the instance, so the getter creates a new one only if the field was
 * set to null.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 新手商店
/// GUI实体脚本
/// </summary>
public class WCGGGUIWndGuideShopBar : _AWCGGGUIWndShopBar<WCGGGUIMonoShopBar>
{
    //! 静态字段
    private static WCGGGUIWndGuideShopBar _g_instance = new WCGGGUIWndGuideShopBar();

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndGuideShopBar()
        : base(EWCGShopType.GUIDE)
    {
    }

    //! 属性
    /// <summary>
    /// 单例
    /// </summary>
    public static WCGGGUIWndGuideShopBar instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGuideShopBar();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// 窗口资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoShopBar.assetPath; }
    }

    /// <summary>
    /// 对象窗口名称
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoShopBar.objName; }
    }
}
