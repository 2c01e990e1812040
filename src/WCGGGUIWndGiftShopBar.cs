/*
 * Singleton shop bar for the GIFT shop type. The type goes to the generic shop bar base through
 * the constructor, and the overrides return WCGGGUIMonoGiftShopBar's static asset path and object
 * name. The instance comes from the static initializer; the getter rebuilds it only if the field
 * has become null.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 金币商城
/// GUI实体脚本
/// </summary>
public class WCGGGUIWndGiftShopBar : _AWCGGGUIWndShopBar<WCGGGUIMonoGiftShopBar>
{
    //! 静态字段
    private static WCGGGUIWndGiftShopBar _g_instance = new WCGGGUIWndGiftShopBar();

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndGiftShopBar()
        : base(EWCGShopType.GIFT)
    {
    }

    //! 属性
    /// <summary>
    /// 单例
    /// </summary>
    public static WCGGGUIWndGiftShopBar instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndGiftShopBar();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// 窗口资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoGiftShopBar.assetPath; }
    }

    /// <summary>
    /// 对象窗口名称
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoGiftShopBar.objName; }
    }
}
