/*
 * Base for streak counters. Subclasses add to the protected total and call _showNum, which plays
 * an animation chosen by the prefab from the number and writes the number to the label.
 */
using UnityEngine;
using GarvaFen;

public abstract class WCGGGUIWndBattleContinueShowBaseItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleContinueShowBaseItem>
{
    protected int _m_lTotalNum;
    /// <summary>
    /// True from a _showNum until the next fadeOut, so fade_out plays at most once per display.
    /// </summary>
    bool _m_bShow;

    public WCGGGUIWndBattleContinueShowBaseItem(WCGGGUIMonoBattleContinueShowBaseItem _wnd) : base(_wnd)
    { }

    /// <summary>
    /// 总杀数量(显示的数量，非总值)
    /// </summary>
    public int TotalNum
    {
        get
        {
            return _m_lTotalNum;
        }
    }

    override protected void _onShowWnd()
    {
    }

    override protected void _onHideWnd()
    {
    }

    override protected void _onReset()
    {
    }

    override protected void _onDiscard()
    {
    }

    override protected void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        _m_lTotalNum = 0;
    }
    /*
    重设总计数
    */
    public void resetNum()
    {
        // Zeroes only the total; the label keeps its last text until the next _showNum.
        _m_lTotalNum = 0;
    }
    /*
     * 显示连杀
     */
    protected void _showNum(int _population)
    {
        if (null != wnd)
        {
            _showAnim(wnd.getStepKey(_population));
            _m_bShow = true;
            ALUGUICommon.setLabelTxt(wnd.actorKillNumText, _population);
        }

    }

    public void fadeOut()
    {
        if (_m_bShow)
        {
            _showAnim("fade_out");
        }
        _m_bShow = false;
    }
    void _showAnim(string _key)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }
        wnd.anim.Play(_key);
    }
}
