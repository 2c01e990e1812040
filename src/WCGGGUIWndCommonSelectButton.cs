/*
 * Wraps a selectable button view so it can be clicked and shown as selected, with a generic base
 * class and a language-picking subclass. When the view finishes initialising, the base registers
 * `_onClickSelectButton` on the view's `btnSelect`. A click, or a call to `clickSelectButton`,
 * goes through that virtual method. The base invokes its parameterless delegate, while the
 * language subclass overrides it to report its stored `EWCGLanguage`. `setSelected` writes
 * straight to the view's `tgeSelect` toggle. `setItem` stores a language, sets both labels from a
 * translation key and marks the button selected when it matches the game's current language.
 */
using GarvaFen;
using System;
using UnityEngine;

public class _ATWCGGGUIWndCommonSelectButton<T> : _AWCCGGGUIBasicSubWnd<T>
where T : WCGGGUIMonoCommonSelectButton
{
    /// <summary>
    /// Parameterless callback run by the base click handler. It is nulled at construction, reset,
    /// discard and init, and the `clickDelegate` property only reads it.
    /// </summary>
    private System.Action _m_dClickDelegate = null;
    //------------------------------------------------
    public _ATWCGGGUIWndCommonSelectButton(T _wnd)
        : base(_wnd)
    {
        _m_dClickDelegate = null;
    }
    //------------------------------------------------
    public Action clickDelegate
    {
        get
        {
            return _m_dClickDelegate;
        }
    }
    //------------------------------------------------
    protected override void _onShowWnd()
    {
    }
    //------------------------------------------------
    protected override void _onHideWnd()
    {
    }
    //------------------------------------------------
    protected override void _onReset()
    {
        _m_dClickDelegate = null;
    }
    //------------------------------------------------
    protected override void _onDiscard()
    {
        _m_dClickDelegate = null;
    }
    //------------------------------------------------
    protected override void _onWndInitDone()
    {
        // A missing view means there is no button to hook, so init stops before registering
        // anything.
        if (null == wnd)
        {
            return;
        }

        _m_dClickDelegate = null;
        // Routes the view's select button to the virtual handler, so subclasses change what a
        // click does without rehooking the button.
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }
    //---------------------------------------------------------
    protected virtual void _onClickSelectButton(GameObject _go)
    {
        // A click with no delegate assigned does nothing.
        if (null != _m_dClickDelegate)
        {
            _m_dClickDelegate();
        }
    }
    //---------------------------------------------------------
    public void clickSelectButton()
    {
        // Lets code simulate a click. The handler gets null instead of a button GameObject, so
        // overrides must not depend on `_go`.
        _onClickSelectButton(null);
    }
    //------------------------------------------------
    public void setSelected(bool _isSelect)
    {
        if (null == wnd)
        {
            return;
        }

        // The toggle is optional on the view. When it is missing, the selected state is not shown
        // at all.
        if (null != wnd.tgeSelect )
        {
            wnd.tgeSelect.isOn = _isSelect;
        }
    }
}

public class WCGGGUIWndLanguageSelectButton : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
{
    /// <summary>
    /// The language this button represents, set by `setItem` and returned by both the click
    /// callback and the `language` property.
    /// </summary>
    private EWCGLanguage _m_eLanguage;
    /// <summary>
    /// Public callback that receives the button's language on click. It replaces the base's
    /// parameterless delegate for this subclass.
    /// </summary>
    public System.Action<EWCGLanguage> onClickSelectButton;
    //----------------------------------------------------------
    public WCGGGUIWndLanguageSelectButton(WCGGGUIMonoCommonSelectButton _wnd) : base(_wnd)
    {

    }
    //----------------------------------------------------------
    public EWCGLanguage language
    {
        get
        {
            return _m_eLanguage;
        }
    }
    //----------------------------------------------------------
    protected override void _onDiscard()
    {
        // Drops the language callback so a discarded button no longer calls its listener.
        onClickSelectButton = null;
    }
    //----------------------------------------------------------
    protected override void _onClickSelectButton(GameObject _go)
    {
        // Overrides the base handler, so the base `_m_dClickDelegate` is not invoked for language
        // buttons. Only `onClickSelectButton` runs.
        if (null != onClickSelectButton)
        {
            onClickSelectButton(_m_eLanguage);
        }
    }
    //---------------------------------------------------------
    public void setItem(EWCGLanguage _lang)
    {
        _m_eLanguage = _lang;
        // Builds the translation key from the enum's name. For example, an enum member named X
        // gives `"#*X_name"`, which is then looked up in `WCGTextTranslate`.
        string txtTranslateKey = WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("#*{0}_name", _lang));
        // The same text goes to the background and check-mark labels, so the name reads the same
        // whether the toggle is on or off.
        ALUGUICommon.setLabelTxt(wnd.txtTogBg, txtTranslateKey); ;
        ALUGUICommon.setLabelTxt(wnd.txtTogCheckMark, txtTranslateKey);

        //设置当前选中的
        setSelected(WCGGameSetting.instance.getCurrentLanguage() == _lang);
    }
}
