/*
 * Loading tip sub-window that picks one tip record each time it is shown and sets the record's
 * translated text, filled with the record's arguments. At init it takes the tip id list from the
 * mist loading addition scene and creates its random generator. If that list is null or empty, the
 * tip comes from the loading tip manager's own random choice instead.
 */
using GarvaFen;
using System;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// gw2ui loading提示窗体
/// </summary>
public class WCGGGUIWndLoadingTip : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoLoadingTip>
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndLoadingTip(WCGGGUIMonoLoadingTip _wnd) : base(_wnd) { }


    /// <summary>
    /// 重载Show窗体函数(当窗体显示时会被调用)
    /// </summary>
    protected override void _onShowWnd()
    {
        WCGLoadingTipRefObj _refObj;
        if (null == _m_lTipList || 0 == _m_lTipList.Count)
        {
            _refObj = WCGSingleton<WCGLoadingTipMgr>.instance.getRandomLoadingTip();
        }
        else
        {
            // Random.Next(0, Count) returns 0 to Count-1, so with 4 ids any index from 0 to 3 can
            // be chosen. An id missing from the table gives null and leaves the label unchanged.
            _refObj = WCGSingleton<WCGRefCoreMgr>.instance.loadingTipMap.getRef(_m_lTipList[_m_rRand.Next(0, _m_lTipList.Count)]);
        }

        if (null == _refObj)
            return;

        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtTip, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_refObj.content, _refObj.desc_args.ToArray()));
    }

    /// <summary>
    /// 重载Hide窗体函数(当窗体隐藏时会被调用)
    /// </summary>
    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// 重载重置窗体函数(当窗体被重置时会被调用)
    /// </summary>
    protected override void _onReset()
    {
    }

    /// <summary>
    /// 重载析构窗体函数(当窗体被析构时会被调用)
    /// </summary>
    protected override void _onDiscard()
    {
        _m_rRand = null;
        if (null != _m_lTipList)
            _m_lTipList.Clear();
        _m_lTipList = null;
    }

    /// <summary>
    /// 重载Mono和代码链接函数(当窗体和Mono脚本链接完成时会被调用，此时可以开始在代码部分初始化Mono上的各组件)
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        _m_rRand = new Random();

        _m_lTipList = _ATWCGBasicAdditionUIScene<WCGGGUIAddScenePVELoadMist>.instance.TipList;
    }

    /// <summary>
    /// 随机loading tip 列表
    /// </summary>
    List<long> _m_lTipList;
    /// <summary>
    /// 随机数
    /// </summary>
    Random _m_rRand;
}
