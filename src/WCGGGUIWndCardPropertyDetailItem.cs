/*
 * Fills one property detail row and tints it by comparing the value with 10000. Initialisation
 * wraps the icon image in a sprite helper and records the content text's starting colour.
 * setDatailInfo then shows only the arrow markers whose type matches, sets the icon, value and
 * name texts, and recolours every colour control. Reset releases the icon texture, and discard
 * releases the sprite wrapper and drops it.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIWndCardPropertyDetailItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCardPropertyDetailItem>
{
    private WCGGuiWndSprite _m_wWndIcon;  //技能介绍图标
    /// <summary>
    /// The neutral tint, used when the value is exactly 10000.
    /// </summary>
    private Color origTxtColor; //原始文字颜色

    public WCGGGUIWndCardPropertyDetailItem(WCGGGUIMonoCardPropertyDetailItem _wnd)
        : base(_wnd)
    {
    }

    //-------public--------
    public override void showWnd()
    {
    }

    public override void hideWnd()
    {
    }

    //--------protected--------
    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wWndIcon != null)
        {
            _m_wWndIcon.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wWndIcon != null)
        {
            _m_wWndIcon.discard();
        }
        _m_wWndIcon = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.imgIcon)
        {
            _m_wWndIcon = new WCGGuiWndSprite(wnd.imgIcon);
        }
        // Read once here, so any colour set later through setDatailInfo does not change this
        // neutral value.
        origTxtColor = wnd.txtContent.color;
    }

    //-----private-------
    /// <summary>
    /// 设置详细属性
    /// </summary>
    public void setDatailInfo(EWCGPropertyType _propertyType, string _propertyName, WCGGSpriteIndex _spriteIndex, int _value, Color[] _colorCfgs)
    {
        if (null == wnd)
        {
            return;
        }

        WCGGUIPropertyDetailArrowUI arrowUI = null;
        // Arrows are shown or hidden by scale rather than activation: a matching type gets scale
        // 1, every other arrow gets 0, and null entries are skipped.
        for (int i = 0; i < wnd.arrowList.Length; i++)
        {
            arrowUI = wnd.arrowList[i];
            if (arrowUI == null)
            {
                continue;
            }
            float isShow = (arrowUI.propertyType == _propertyType) ? 1 : 0;
            GarvaFen.ALUGUICommon.setUIObjScale(arrowUI.arrowRect, isShow);
        }

        if (_m_wWndIcon != null)
        {
            _m_wWndIcon.setTexture(_spriteIndex);
        }
        // The value is concatenated into a string before formatting, so P1 has no effect on it;
        // for example 12500 becomes "125%".
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtContent, string.Format("{0:P1}", _value / 100f + "%"));
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtPropertyName, _propertyName);

        // Above 10000 uses the first colour, below uses the second, and exactly 10000 restores the
        // original; with fewer than two colours nothing is recoloured and the previous tint stays.
        if (_colorCfgs != null && _colorCfgs.Length>=2)
        {
            Color col = origTxtColor;
            if (_value > 10000)
            {
                col = _colorCfgs[0];
            }
            else if (_value < 10000)
            {
                col = _colorCfgs[1];
            }
            _setColorCtrl(col);
        }
    }

    /// <summary>
    /// Applies the same colour to every control in the list; a null list does nothing.
    /// </summary>
    private void _setColorCtrl(Color _color)
    {
        if (wnd.colorCtrlList == null)
        {
            return;
        }

        for (int i = 0; i < wnd.colorCtrlList.Length; i++)
        {
            ALUGUICommon.setUIObjColor(wnd.colorCtrlList[i], _color);
        }
    }
}
