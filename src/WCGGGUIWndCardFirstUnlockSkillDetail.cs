/*
 * Shows a skill detail popup. showWnd fills in the description, name, condition and icon from a
 * skill reference at the given card level, places the window next to a screen point and then shows
 * it. The close button closes the skill-detail queue node.
 */
using System;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndCardFirstUnlockSkillDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoCardFirstUnlockSkillDetail>
{
    private WCGGuiWndSprite _m_wSkillIconWnd;

    #region 单例
    private static WCGGGUIWndCardFirstUnlockSkillDetail _g_instance = new WCGGGUIWndCardFirstUnlockSkillDetail();

    protected WCGGGUIWndCardFirstUnlockSkillDetail()
        : base(EALUIWndLayer.ADDITION)
    {
    }

    public static WCGGGUIWndCardFirstUnlockSkillDetail instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCardFirstUnlockSkillDetail();
            }

            return _g_instance;
        }
    }

    #endregion

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoCardFirstUnlockSkillDetail.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoCardFirstUnlockSkillDetail.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        return;
    }

    protected override void _onHideWnd()
    {
        return;
    }

    protected override void _onReset()
    {
        if (null != _m_wSkillIconWnd)
        {
            _m_wSkillIconWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wSkillIconWnd)
        {
            _m_wSkillIconWnd.discard();
        }
        
        _m_wSkillIconWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        
        if (null != wnd.imgSkillIcon)
        {
            _m_wSkillIconWnd = new WCGGuiWndSprite(wnd.imgSkillIcon);
        }
    }

    /// <summary>
    /// Content and position are set before showWnd, so the window appears already filled and
    /// placed.
    /// </summary>
    public void showWnd(long _cardId, int _cardLevel, LANRARIASkillRefObj _skillRef, Vector2 _showPos)
    {
        _setSkillDetail(_cardId, _cardLevel, _skillRef);
        _setWndPos(_showPos);
        showWnd();
    }

    private void _setSkillDetail(long _cardId, int _cardLevel, LANRARIASkillRefObj _skillRef)
    {
        // A null skill leaves the previous labels and icon unchanged, but positioning and showing
        // still happen.
        if (null == _skillRef)
        {
            return;
        }
        
        string desc = string.Empty;
        
        try
        {
            // Formats the translated template with the level-dependent arguments. If the
            // formatting throws, for example because the template has more placeholders than there
            // are arguments, the error is logged and the description stays empty while the other
            // fields are still set.
            desc = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skillRef.desc), _skillRef.getDescArgsList(_cardLevel).ToArray());
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());    
        }
        
        ALUGUICommon.setLabelTxt(wnd.txtDesc, desc);
        ALUGUICommon.setLabelTxt(wnd.txtSkillName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skillRef.name));
        ALUGUICommon.setLabelTxt(wnd.txtCondition, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_skillRef.condition_desc));
        
        if (null != _m_wSkillIconWnd)
        {
            _m_wSkillIconWnd.setTexture(_skillRef.icon);
        }

        WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_cardId);
        // The extra object appears only for cards whose actor type is NORMAL, and it is hidden
        // when the card id has no actor entry.
        ALUGUICommon.setGameObjEnable(wnd.whenIsAcotrShow, null != actorRef && actorRef.actor_type == EWCGActorType.NORMAL);
    }

    private void _setWndPos(Vector2 _screenPos)
    {
        if (null == wnd)
        {
            return;
        }
        
        Vector2 converPos;
        // Converts the screen point into rectWindow's local space, using the full canvas camera
        // that the sender used to produce that point.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.rectWindow, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out converPos);
        // Shifts right by half the window width. For example, a width of 400 and a local point of
        // (-50, 20) give an offset of (150, 20), which is added to the current anchoredPosition.
        converPos.Set(converPos.x + wnd.rectWindow.rect.width * 0.5f, converPos.y);
        ALUGUICommon.setUIPos(wnd.rectWindow, wnd.rectWindow.anchoredPosition + converPos);
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIWndQueueCardUnlockSkillDetailNode));
    }
}
