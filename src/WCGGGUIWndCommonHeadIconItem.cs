/*
 * Drives one head-icon cell in a grid. It wraps the mono's portrait and frame images in texture
 * helpers, reports clicks through HeadIconClickAction, and exposes the ids of the last portrait
 * and frame it drew. Every init method goes through _initTex, which sets a texture and clears the
 * selected, in-use and locked markers, or resets the whole item when the helper or texture is
 * missing. Callers set those markers afterwards with beSelectShow, beUseShow and beLockedShow.
 */
using GarvaFen;
using System;
using UnityEngine;

public class WCGGGUIWndCommonHeadIconItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoCommonHeadIconItem>
{
    /// <summary>
    /// Set by the owner and cleared on both reset and discard, so it must be assigned again after
    /// each reset.
    /// </summary>
    private Action<WCGGGUIWndCommonHeadIconItem> _m_aHeadIconClickAction;

    /// <summary>
    /// Updated only when the matching texture is applied, so a failed init keeps the previous id.
    /// </summary>
    private Int64 _m_lIconId;
    private Int64 _m_lIconBgkId;


    private WCGGuiWndTexture _m_wtTexArmsWnd;
    private WCGGuiWndTexture _m_wIconBgkWnd;



    public WCGGGUIWndCommonHeadIconItem(WCGGGUIMonoCommonHeadIconItem _wnd) : base(_wnd)
    {
        _m_aHeadIconClickAction = null;
    }

    public Action<WCGGGUIWndCommonHeadIconItem> HeadIconClickAction
    {
        get
        {
            return _m_aHeadIconClickAction;
        }
        set
        {
            _m_aHeadIconClickAction = value;
        }
    }

    public Int64 IconID
    {
        get
        {
            return _m_lIconId;
        }
    }

    public Int64 iconBgkId
    {
        get
        {
            return _m_lIconBgkId;
        }
    }

   

    //////////////////////////////////////////////////////////////////////////
    //Callback function

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        if (_m_wtTexArmsWnd != null)
        {
            _m_wtTexArmsWnd.discardTexture();
        }

        if (_m_wIconBgkWnd != null)
        {
            _m_wIconBgkWnd.discardTexture();
        }

        // Reset also drops the click handler, so a reused cell reports no clicks until a new one
        // is assigned.
        _m_aHeadIconClickAction = null;
    }

    protected override void _onDiscard()
    {
        if (_m_wtTexArmsWnd != null)
        {
            _m_wtTexArmsWnd.discard();
            _m_wtTexArmsWnd = null;
        }

        if(_m_wIconBgkWnd != null)
        {
            _m_wIconBgkWnd.discard();
            _m_wIconBgkWnd = null;
        }

        _m_aHeadIconClickAction = null;
    }

    protected override void _onWndInitDone()
    {

        if (null != wnd.imgArms)
        {
            // Each helper exists only when the mono has that image; a missing one makes every
            // _initTex on it fail and reset the item.
            _m_wtTexArmsWnd = new WCGGuiWndTexture(wnd.imgArms);
        }

        if(wnd.iconBgk != null)
        {
            _m_wIconBgkWnd = new WCGGuiWndTexture(wnd.iconBgk);
        }

        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectBtn);

    }

    // Here are custom code define by user //
    //////////////////////////////////////////////////////////////////////////

    private void _onClickSelectBtn(GameObject _go)
    {
        // Passes this item so one handler can serve every cell and read IconID or iconBgkId from
        // it.
        if (_m_aHeadIconClickAction != null)
        {
            _m_aHeadIconClickAction(this);
        }
    }

    /// <summary>
    /// 显示头像
    /// </summary>
    /// <param name="_iconRef"></param>
    public void initIcon(WCGPlayerIconRefObj _iconRef)
    {
        if (_iconRef == null)
        {
            return;
        }

        if (_initTex(_m_wtTexArmsWnd, _iconRef.texIcon))
        {
            _m_lIconId = _iconRef.id;
        }
    }


    /// <summary>
    /// 显示头像框
    /// </summary>
    /// <param name="_iconBgk"></param>
    public void initIconBgk(WCGIconBgk _iconBgk)
    {
        if(_iconBgk == null)
        {
            return;
        }

        // The lock state is applied after _initTex, which has just cleared it, so a locked frame
        // ends with the lock markers shown.
        if (_initTex(_m_wIconBgkWnd, _iconBgk.texIdx))
        {
            _m_lIconBgkId = _iconBgk.id;
        }

        //是否已解锁图标
        beLockedShow(!_iconBgk.isUnlock);
    }

    /// <summary>
    /// 显示头像图片和头像框
    /// </summary>
    /// <param name="_icon"></param>
    /// <param name="_iconBgk"></param>
    public void initIconAndBgk(WCGPlayerIconRefObj _icon, WCGIconBgk _iconBgk)
    {
        // Both objects and both non-zero ids are required; otherwise nothing changes, not even the
        // markers.
        if(_icon == null || _icon.id == 0 || _iconBgk == null || _iconBgk.id == 0)
        {
            return;
        }

        //头像
        if(_initTex(_m_wtTexArmsWnd, _icon.texIcon))
        {
            _m_lIconId = _icon.id;
        }

        //头像框
        if(_initTex(_m_wIconBgkWnd, _iconBgk.texIdx))
        {
            // Runs even if the portrait step failed and reset the item. Unlike initIconBgk, no
            // lock state is applied here, so the lock markers stay off.
            _m_lIconBgkId = _iconBgk.id;
        }

    }

    /// <summary>
    /// 占用展示框
    /// </summary>
    /// <param name="_beUse"></param>
    public void beUseShow(bool _beUse)
    {
        if (wnd == null || wnd.beUseShowGo == null)
        {
            return;
        }

        // Every object in the list is switched to the same state.
        for (int i = 0; i < wnd.beUseShowGo.Count; i++)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.beUseShowGo[i], _beUse);
        }
    }


    /// <summary>
    /// 被选中展示框
    /// </summary>
    /// <param name="_beSelect"></param>
    public void beSelectShow(bool _beSelect)
    {
        if (wnd == null || wnd.selectShowGo == null)
        {
            return;
        }

        for (int i = 0; i < wnd.selectShowGo.Count; i++)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.selectShowGo[i], _beSelect);
        }
    }

    /// <summary>
    /// 是否已解锁
    /// </summary>
    /// <param name="_isLock"></param>
    public void beLockedShow(bool _isLock)
    {
        if(wnd == null || wnd.beLockedShowGo == null)
        {
            return;
        }

        for(int i = 0; i <wnd.beLockedShowGo.Count; i++)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.beLockedShowGo[i], _isLock);
        }
    }


    /// <summary>
    /// 贴图赋值
    /// </summary>
    /// <param name="_texWnd"></param>
    /// <param name="_texIdx"></param>
    private bool _initTex(WCGGuiWndTexture _texWnd, WCGGTextureIndex _texIdx)
    {
        if (_texWnd == null || _texIdx == null)
        {
            // A missing helper or texture resets the whole item rather than leaving it half drawn,
            // and the false result stops callers from storing the new id.
            resetWnd();
            return false;
        }

        _texWnd.setTexture(_texIdx);
      
        // Clears all three markers so a reused cell does not keep the previous entry's state.
        beSelectShow(false);
        beUseShow(false);
        beLockedShow(false);

        return true;
    }
}
