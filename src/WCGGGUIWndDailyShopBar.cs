/*
 * Singleton shop bar for the DAILY shop type. The generic shop bar base receives the type from the
 * constructor, and the two overrides point it at WCGGGUIMonoDailyShopBar's static asset path and
 * object name. The static initializer creates the instance, so the getter's null branch runs only
 * if that field is later cleared.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 日常商店
/// GUI实体脚本
/// </summary>
public class WCGGGUIWndDailyShopBar : _AWCGGGUIWndShopBar<WCGGGUIMonoDailyShopBar>
{
    //! 静态字段
    private static WCGGGUIWndDailyShopBar _g_instance = new WCGGGUIWndDailyShopBar();

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndDailyShopBar() : base(EWCGShopType.DAILY)
    {
    }

    //! 属性
    /// <summary>
    /// 单例
    /// </summary>
    public static WCGGGUIWndDailyShopBar instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndDailyShopBar();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// 窗口资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoDailyShopBar.assetPath; }
    }

    /// <summary>
    /// 对象窗口名称
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoDailyShopBar.objName; }
    }
}
