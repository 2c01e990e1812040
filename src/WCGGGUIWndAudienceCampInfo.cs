/*
 * Shows the two camp bars of a replay audience view, one per side, and plays a show or hide
 * animation when the replay's hide-opponent flag changes. The window subscribes to that flag's
 * event in init and unsubscribes in discard. refreshWnd applies the current flag and hands each
 * bar its camp from the replay manager.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndAudienceCampInfo : _AWCGGGUIBasicWnd<WCGGGUIMonoAudienceCampInfo>
{
    #region [Members]

    private              WCGGGUIWndAudienceTopRes        _m_wLeftCampTeam        = null;
    private              WCGGGUIWndAudienceTopRes        _m_wRightCampTeam       = null;

    private static       WCGGGUIWndAudienceCampInfo      _g_instance             = new WCGGGUIWndAudienceCampInfo();

    #endregion


	/// <summary>
	/// Uses the NORMAL layer, unlike the tooltip windows.
	/// </summary>
	protected WCGGGUIWndAudienceCampInfo()
        : base(GarvaFen.EALUIWndLayer.NORMAL)
	{
		
	}

	public		static		WCGGGUIWndAudienceCampInfo		instance
	{
		get
		{
			if (null == _g_instance)
			{
				_g_instance = new WCGGGUIWndAudienceCampInfo();
			}
			
			return _g_instance;
		}
	}


    protected override		string				        _monoAssetPath
    {
		get
		{
            return WCGGGUIMonoAudienceCampInfo.assetPath;
		}
    }
	
    protected override		string				        _monoObjName
    {
		get
		{
            return WCGGGUIMonoAudienceCampInfo.objName;
		}
    }

    protected override      ALResourceCore              _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

	protected override		void			_onShowWnd()
    {
       

	}

    protected override		void			_onHideWnd()
    {

	}
	
	protected override		void			_onReset()
	{
         if (null != _m_wLeftCampTeam)
        {
            _m_wLeftCampTeam.resetWnd();
        }


        if (null != _m_wRightCampTeam)
        {
            _m_wRightCampTeam.resetWnd();
        }
	}

	protected override		void			_onDiscard()
	{
        if (null != _m_wLeftCampTeam)
        {
            _m_wLeftCampTeam.discard();
        }
        _m_wLeftCampTeam = null;

        if (null != _m_wRightCampTeam)
        {
            _m_wRightCampTeam.discard();
        }

        _m_wRightCampTeam = null;

        // Removes the handler added in _onWndInitDone, so a discarded window no longer reacts to
        // the replay manager.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.onHideOpponentTeamChg -= _onHideOpponentTeam;

    }

	protected override		void			_onWndInitDone()
	{
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoTeam_self != null)
        {
            _m_wLeftCampTeam = new WCGGGUIWndAudienceTopRes(wnd.monoTeam_self);          

        }

        if (wnd.monoTeam_enemy != null)
        {
            _m_wRightCampTeam = new WCGGGUIWndAudienceTopRes(wnd.monoTeam_enemy);
        }

        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.onHideOpponentTeamChg += _onHideOpponentTeam; 
	}

    public void refreshWnd()
    {
        // Applies the current flag first, so the animation state matches it without waiting for
        // the event.
        _onHideOpponentTeam(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.hideOpponentTeam);

        if (_m_wLeftCampTeam!=null)
        {
            _m_wLeftCampTeam.setReplayCamp(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.leftCamp);

        }
        if (_m_wRightCampTeam!=null)
        {
            _m_wRightCampTeam.setReplayCamp(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.rightCamp);

        }
    }

    /// <summary>
    /// 双方信息栏的显隐
    /// </summary>
    private void  _onHideOpponentTeam(bool _isHide)
    {
        // The hide flag is passed through as is, so true plays the hide animation.
        _setShowAnimState(_isHide);
    }

    /// <summary>
    /// 设置双方信息栏的显隐动画
    /// </summary>
    private void _setShowAnimState(bool _show)
    {
        // Without the window or its animator nothing is played, and the flag is not stored for
        // later.
        if (wnd == null || wnd.anim == null)
        {
            return;
        }
        // A false value plays the show clip and true plays the hide clip, matching the hide flag
        // passed in.
        if (!_show)
        {
            wnd.anim.Play("show");
        }
        else
        {
            wnd.anim.Play("hide");
        }
            
    }
}
