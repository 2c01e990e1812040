using GarvaFen;
using UnityEngine;

/// <summary>
/// 资源元素: a resource's icon (a game sprite), amount and name, an add button (subclasses say
/// where it goes) and the amount's colour, which turns red while the amount is not enough.
/// </summary>
public abstract class _ATWCGGGUIWndCommonResItem<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoCommonBattleResItem
{
    private WCGGuiWndSprite _m_wIconWnd = null;
    private Color _m_cEnoughColor = Color.white;

    protected _ATWCGGGUIWndCommonResItem(T _wnd) : base(_wnd) { }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discardTexture();
        }
        refreshTextColor(true);
    }

    protected override void _onDiscard()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.imgResType)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.imgResType);
        }
        if (null != wnd.txtResCount)
        {
            _m_cEnoughColor = wnd.txtResCount.color;
        }
        ALUGUICommon.combineBtnClick(wnd.btnAddRes, _onClickAddBtn);
    }

    protected virtual void _onClickAddBtn(GameObject _go) { }

    /// <summary>
    /// Shows the icon; null hides it.
    /// </summary>
    public void setResItemIcon(WCGGSpriteIndex _icon)
    {
        if (null == _m_wIconWnd)
        {
            return;
        }
        if (null == _icon)
        {
            _m_wIconWnd.discardTexture();
            _m_wIconWnd.hideWnd();
            return;
        }
        _m_wIconWnd.showWnd();
        _m_wIconWnd.setTexture(_icon);
    }

    public void setResItem(WCGGSpriteIndex _icon, int _value, string _name)
    {
        setResItemIcon(_icon);
        setResText(_value, _name);
    }

    public void setResItem(WCGGSpriteIndex _icon, string _value, string _name)
    {
        setResItemIcon(_icon);
        setResItemNum(_value);
        ALUGUICommon.setLabelTxt(wnd.txtResName, _name);
    }

    public void setResText(int _value, string _name)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtResCount, _value);
        ALUGUICommon.setLabelTxt(wnd.txtResName, _name);
    }

    public void setResItemNum(string _num)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtResCount, _num);
    }

    /// <summary>
    /// With _playAnim the change is marked by the item's animation.
    /// </summary>
    public void setResItemNum(long _num, bool _playAnim)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtResCount, _num);
        if (_playAnim)
        {
            playShakeAnim();
        }
    }

    /// <summary>
    /// The amount in its own colour when enough, in red when not.
    /// </summary>
    public void refreshTextColor(bool _isEnough)
    {
        if (null == wnd || null == wnd.txtResCount)
        {
            return;
        }
        wnd.txtResCount.color = _isEnough ? _m_cEnoughColor : Color.red;
    }

    public void playShakeAnim()
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }
        if (wnd.anim.isPlaying)
        {
            wnd.anim.Stop();
        }
        wnd.anim.Play();
    }
}
