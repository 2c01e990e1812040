//------------------------------------------------------------------------------
//	此代码标记为自动生成，重新生成此代码将丢失对此文件的手动更改。
//	生成时间 : 2015/2/11 17:41:4
//------------------------------------------------------------------------------

using System;
using UnityEngine;

using GarvaFen;

#region NewPVERaceItem
/// <summary>
/// Entry button for one race info. setItem hides every state object, shows the lock for a locked
/// race, and stops there. Otherwise it shows the fighting marker, the progress text, phase, slider
/// and rotating point, and the background. Clicking an unlocked entry enters its chapter; clicking
/// a locked one shows a tip.
/// </summary>
public class WCGGGUIWndNewPVERaceItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNewPVERaceItem>
{
    #region field define
	private WCGPVERaceInfo						_m_rRaceInfo;

	#endregion

    #region construction
    public WCGGGUIWndNewPVERaceItem( WCGGGUIMonoNewPVERaceItem _wnd) : base( _wnd ) {

    }
    #endregion
    
    #region property
	public Int64 raceId
	{
		get
		{
			// Read from the mono, not from the bound race info, so it is available before setItem.
			return this.wnd.raceId;
		}
	}

	#endregion
	
    #region override
    
    /// <summary>
    /// 销毁
    /// </summary>
    protected override void _onDiscard () {
		_m_rRaceInfo = null;
    }

    /// <summary>
    /// 隐藏子wnd
    /// </summary>
    protected override void _onHideWnd () {	

    }
    
    /// <summary>
    /// 重置
    /// </summary>
    protected override void _onReset () {	

    }
    
    /// <summary>
    /// 显示子wnd
    /// </summary>
    protected override void _onShowWnd () {	

    }
	
    /// <summary>
    /// Wnd的初始化                                                                   
    /// </summary>
    protected override void _onWndInitDone () {	

		ALUGUICommon.combineBtnClick(wnd.clickBtn,_onClickItem);
    }
    #endregion

    #region action delegate
    private void _onClickItem(GameObject _btn)
	{
		if (_m_rRaceInfo == null)
			return;
		
		if (_m_rRaceInfo.isUnlock)
		{	
			// The location manager is told about the race before the chapter node is queued.
			WCGSingleton<PveAddSceneLocationMgr>.instance.onEnterChapterFromMain(_m_rRaceInfo,null);
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueNewPVEChapterNode());
		}
		else
		{
			string _locked = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pve_lock");
			WCGGGUIWndCenterTips.instance.showTextInfo(_locked);
		}
	}
    #endregion
    
	#region actions
	public void setItem(WCGPVERaceInfo _info)
	{
		if (_info == null)return;

		_m_rRaceInfo = _info;
		_hideGO();
		// _setLock returns true when the race is unlocked. A locked race stops here with only the
		// lock and locked background shown.
		if(!_setLock()){return;};
		_setFighting();
		_setProgress();
		_setBg();
	}
	#endregion

	#region private method
	private void _hideGO()
	{
		ALUGUICommon.setGameObjEnable(wnd.progressGO,false);
		ALUGUICommon.setGameObjEnable(wnd.lockGO,false);
		ALUGUICommon.setGameObjEnable(wnd.fightingGO,false);
		ALUGUICommon.setGameObjEnable(wnd.lockedBg,false);
		ALUGUICommon.setGameObjEnable(wnd.unlockButNotPassAllBg,false);
		ALUGUICommon.setGameObjEnable(wnd.passAllBg,false);
		ALUGUICommon.setGameObjDisable(wnd.slidePoint);

		if (wnd.progressPhase != null)
		{
			for (int _i = wnd.progressPhase.Count-1;_i >= 0;_i--)
			{
				if (wnd.progressPhase[_i] == null)continue;
				ALUGUICommon.setGameObjEnable(wnd.progressPhase[_i].showGo,false);
			}
		}
	}
	
	private bool _setLock()
	{
		ALUGUICommon.setGameObjEnable(wnd.lockGO,!_m_rRaceInfo.isUnlock);
		ALUGUICommon.setGameObjEnable(wnd.lockedBg,!_m_rRaceInfo.isUnlock);
		
		if(wnd.lockedGrayBg != null){
			for(int _i = 0; _i < wnd.lockedGrayBg.Count;_i++){
				WCGGameCommonInfo.grayImage(wnd.lockedGrayBg[_i]);
			}
		}
		
		return _m_rRaceInfo.isUnlock;
	}
	
	private void _setFighting()
	{
		// A fully passed race never shows the fighting marker, which stays hidden from _hideGO.
		if (_m_rRaceInfo.isALLPass())return;

		Boolean _active = false;
		if (WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo == null)
		{
			_active = false;
		}
		else
		{
			// The marker shows only when the current PVE level belongs to this race.
			_active = WCGSingleton<WCGPVEInfoMgr>.instance.curPVELevelInfo.raceId == _m_rRaceInfo.raceId;
		}
		ALUGUICommon.setGameObjEnable(wnd.fightingGO,_active);
	}
	
	private void _setProgress()
	{
		ALUGUICommon.setGameObjEnable(wnd.progressGO,true);
		float _newProgress = WCGSingleton<WCGPVEInfoMgr>.instance.getRaceBattleProgress(_m_rRaceInfo.raceId);
		string _txt = string.Empty;
		// Progress is clamped to the range 0 to 1. At 0 the text uses the progress template with
		// 0, and at 1 it uses the complete text. Values in between become a whole percent, so
		// 0.456 gives "46".
		if (_newProgress <= 0.0f)
		{
			_newProgress = 0.0f;
			_txt = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*complete_progress",0);
		}
		else if (_newProgress >= 1.0f)
		{
			_newProgress = 1.0f;
			_txt = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*complete");
		}
		else
		{
			_txt = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*complete_progress",(_newProgress*100.0f).ToString("0"));
		}
		ALUGUICommon.setLabelTxt(wnd.progressText,_txt);

		if (wnd.progressPhase != null)
		{
			// Scans the phases from last to first and enables only the first one whose threshold
			// is at or below the progress. Example: thresholds 0, 0.5 and 1 with progress 0.6
			// enable only phase 1.
			for (int _i = wnd.progressPhase.Count-1;_i >= 0;_i--)
			{
				if (_newProgress >= wnd.progressPhase[_i].phase)
				{
					ALUGUICommon.setGameObjEnable(wnd.progressPhase[_i].showGo,true);
					break;
				}
			}
		}
		
		if(wnd.progressSlider){
			ALUGUICommon.setSliderScale(wnd.progressSlider,_newProgress);
		}
		
		if (wnd.slidePoint != null)
		{
			// The point is hidden at exactly 0 or 1 and shown only in between.
			if(_newProgress >= 1.0f || _newProgress <= 0.0f)
			{
				ALUGUICommon.setGameObjDisable(wnd.slidePoint);
			}
			else
			{
				if (wnd.slidePoint != null)
				{
					// Rotates the point clockwise by the progress fraction of a full turn, so 0.25
					// gives -90 degrees on z.
					wnd.slidePoint.eulerAngles = new Vector3(0,0,-_newProgress*360.0f);
				}

				// The radius is the point's current distance from its anchor origin, and the new
				// position is (r·sin 2πp, r·cos 2πp), moving clockwise from the top. Example: r =
				// 100 and p = 0.25 give (100, 0). The point stays at the same distance, so the
				// radius is the same on the next call.
				float _os = Mathf.Sqrt(Mathf.Pow(wnd.slidePoint.anchoredPosition.x,2.0f) + Mathf.Pow(wnd.slidePoint.anchoredPosition.y,2.0f));
				float _op = _os * Mathf.Sin(2 * Mathf.PI * _newProgress);
				float _oa = _os * Mathf.Cos(2 * Mathf.PI * _newProgress);
				ALUGUICommon.setUIPos(wnd.slidePoint,new Vector2(_op,_oa));
				ALUGUICommon.setGameObjEnable(wnd.slidePoint);
			}
		}
	}
	
	private void _setBg()
	{
		// Exactly one of the two backgrounds is enabled, chosen by whether every level of the race
		// is passed.
		if(_m_rRaceInfo.isALLPass())
		{	
			ALUGUICommon.setGameObjEnable(wnd.passAllBg,true);
		}
		else
		{	
			ALUGUICommon.setGameObjEnable(wnd.unlockButNotPassAllBg,true);
		}
	}
	#endregion
}
#endregion
