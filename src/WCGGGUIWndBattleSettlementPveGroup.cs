/*
 * Runs the PVE settlement button group. Each show reads the self team state of the current battle
 * stage. A win asks WCGPVEInfoMgr for the continue state and shows the next-level or next-chapter
 * button to match, while any other state shows only play-again. A locked next chapter is
 * remembered with its unlock level, so clicking next chapter then shows a tip with that level
 * instead of starting play. The close button returns to the main scene.
 */
using UnityEngine;
#region Assets -- Custom lib functions.
using UnityEngine.UI;
using GarvaFen;
#endregion // Assets -- Custom lib functions.

public class WCGGGUIWndBattleSettlementPveGroup : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleSettlementPveGroup>
{
	public WCGGGUIWndBattleSettlementPveGroup( WCGGGUIMonoBattleSettlementPveGroup _wnd ) : base(_wnd){}

	#region  ---_ATWCGGUIBasicWnd<WCGGGUIMonoBattleSettlementPveGroup>
	protected override void _onShowWnd()
	{
        _refreshWindow();
    }
	protected override void _onHideWnd()
	{
		
	}
	protected override void _onReset()
	{
	}
	protected override void _onDiscard()
	{
		
	}

	protected override void _onWndInitDone()
	{
		ALUGUICommon.combineBtnClick( wnd.btnClose, this._onClickCloseBtn );
        ALUGUICommon.combineBtnClick(wnd.btnPlayAgain, this._onClickPlayAgain);
        ALUGUICommon.combineBtnClick(wnd.btnNextLevel, this._onClickNextLevel);
        ALUGUICommon.combineBtnClick(wnd.btnNextChapter, this._onClickNextChapter);
    }

    /// <summary>
    /// Lock flag and unlock level are written by _chgShowForWin and read by the next-chapter click.
    /// </summary>
    private bool _m_bNextChaperLock = false;
    private long _m_lNextChaperUnlockLv = 0;
    private void _refreshWindow()
    {
        // Any team state other than WIN takes the lose layout.
        EWCGTeamState state = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.TeamState;
            switch (state)

        {
            case EWCGTeamState.WIN:
                EWCGPVEContinueState pveState = WCGSingleton<WCGPVEInfoMgr>.instance.getContinueState();
                _chgShowForWin(pveState);
                break;
            default:
                _chgShowForLose();
                break;
        }
    }

    private void _chgShowForLose()
    {
        ALUGUICommon.setGameObjEnable(wnd.btnPlayAgain, true);
        ALUGUICommon.setGameObjEnable(wnd.btnNextLevel, false);
        ALUGUICommon.setGameObjEnable(wnd.btnNextChapter, false);
    }

    private void _chgShowForWin(EWCGPVEContinueState state)
    {
        ALUGUICommon.setGameObjEnable(wnd.btnPlayAgain, false);
        // Continue states not listed here leave both next buttons as they were.
        switch (state)
        {
            case EWCGPVEContinueState.NO_NEXT:
                ALUGUICommon.setGameObjEnable(wnd.btnNextLevel, false);
                ALUGUICommon.setGameObjEnable(wnd.btnNextChapter, false);
                break;
            case EWCGPVEContinueState.NEXT_CHAPTER_LOCK:
            // A locked chapter still shows the next-chapter button; the click handler turns the
            // click into a tip.
            case EWCGPVEContinueState.CAN_ENTER_NEXT_CHAPTER:
                ALUGUICommon.setGameObjEnable(wnd.btnNextLevel, false);
                ALUGUICommon.setGameObjEnable(wnd.btnNextChapter, true);
                break;
            case EWCGPVEContinueState.CAN_ENTER_NEXT_LEVEL:
                ALUGUICommon.setGameObjEnable(wnd.btnNextLevel, true);
                ALUGUICommon.setGameObjEnable(wnd.btnNextChapter, false);
                break;
        }
        // Both values are cleared on each win so that a lock from an earlier result does not carry
        // over.
        _m_bNextChaperLock = false;
        _m_lNextChaperUnlockLv = 0;
        if (state == EWCGPVEContinueState.NEXT_CHAPTER_LOCK)
        {
            WCGPVEChapterInfo nextChapterInfo = WCGSingleton<WCGPVEInfoMgr>.instance.nextNewestChapterInfo;
            if(nextChapterInfo != null)
            {
                _m_lNextChaperUnlockLv = nextChapterInfo.unlockLevel;
                // With an unlockLevel of 20, the translated pattern is formatted with 20, and the
                // same 20 is kept for the click tip.
                ALUGUICommon.setLabelTxt(wnd.txtUnlockLevel, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_fuc_ui_tip"), _m_lNextChaperUnlockLv));
            }
            else
            {
                // Without next chapter info the label is emptied but the lock stays set, so a
                // click shows the tip with level 0.
                ALUGUICommon.setLabelTxt(wnd.txtUnlockLevel, string.Empty);
            }
            _m_bNextChaperLock = true;
            ALUGUICommon.setGameObjEnable(wnd.goNextChpaterLock, true);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.goNextChpaterLock, false);
        }
    }

    // Button Function
    //---------------------------------------------------------
    private void _onClickCloseBtn( GameObject _go )
    {
        _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.ReturnToMain();
    }

    private void _onClickPlayAgain( GameObject _go )
    {
        WCGSingleton<WCGPVEInfoMgr>.instance.playAgain();
    }

    private void _onClickNextLevel( GameObject _go )
    {
        WCGSingleton<WCGPVEInfoMgr>.instance.playNextLevel();
    }

    private void _onClickNextChapter( GameObject _go )
    {
        // When not locked this calls playNextLevel, the same call as the next-level button.
        if (_m_bNextChaperLock)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*lock_pve_chaper_by_level"), _m_lNextChaperUnlockLv));
        }
        else
        {
            WCGSingleton<WCGPVEInfoMgr>.instance.playNextLevel();
        }
        
    }


    #endregion // ---_ATWCGGUIBasicWnd<WCGGGUIMonoBattleSettlementPveGroup>
}
