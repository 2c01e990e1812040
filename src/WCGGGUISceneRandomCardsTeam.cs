/*
 * Drives the random-cards team scene: entering loads every window from
 * WCGGGUIRandomCardsTeamWndMgr and passes setSceneInited as the completion callback, and
 * initialization then calls showScene to show the team and match map windows. showScene also
 * enters WCGGGUIAddSceneQuickChat when it is not entered yet, choosing the chat type from the self
 * camp's player count. Quitting discards the windows and quits the quick chat if it is entered,
 * while hideScene only hides five windows without discarding them.
 */
using System;

public class WCGGGUISceneRandomCardsTeam : _ATWCGBasicUIScene<WCGGGUISceneRandomCardsTeam>
{

    public WCGGGUISceneRandomCardsTeam() { }

    protected override void _onEnterScene()
    {
        WCGGGUIRandomCardsTeamWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIRandomCardsTeamWndMgr.instance.discardAllObj();
        if (WCGGGUIAddSceneQuickChat.instance.isEntered)
        {
            WCGGGUIAddSceneQuickChat.instance.quitScene();
        }
    }

    protected override void _onSceneInited()
    {
        showScene();
    }

    public void hideScene(Action _delegate)
    {
        // When the scene was never entered the windows are left alone, but the callback still runs
        // so the caller can continue.
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }
        WCGGGUIWndRandomCardsTeam.instance.hideWnd();
        WCGGGUIWndRandomCardsTeamReady.instance.hideWnd();
        WCGGGUIWndRandomCardsTeamMember.instance.hideWnd();
        WCGGGUIWndMatchMap.instance.hideWnd();
        WCGGGUIWndRandomCardsSelect.instance.hideWnd();

        if (_delegate != null)
        {
            _delegate();
        }
    }

    public void showScene()
    {
        // Before entry the windows are not loaded yet, so showing them is deferred to an init
        // delegate; once entered they are shown at once.
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(() =>
            {
                WCGGGUIWndRandomCardsTeam.instance.showWnd();
                WCGGGUIWndMatchMap.instance.showWnd();
            });
        }
        else
        {
            WCGGGUIWndRandomCardsTeam.instance.showWnd();
            WCGGGUIWndMatchMap.instance.showWnd();
        }

        if (!WCGGGUIAddSceneQuickChat.instance.isEntered)
        {
            WCGGGUIAddSceneQuickChat.instance.EnterScene(false, null, null, () =>
                {
                    // A camp with 0 or 1 player selects QUALIFYING_1V1; two or more, e.g. 3,
                    // selects QUALIFYING_NVN.
                    EWCGRoomChatType type = WCGMatchMgr.instance.selfCamp.playerList.Count <= 1 ? EWCGRoomChatType.QUALIFYING_1V1 : EWCGRoomChatType.QUALIFYING_NVN;
                    WCGGGUIWndQuickChat.instance.chgQuickChatViewType(type);
                });
            WCGGGUIAddSceneQuickChat.instance.regInitDelegate(() =>
            {
                WCGGGUIWndQuickChat.instance.setChatUIView(EWCGChatUIView.QUALIFYING_CHAT);
            });
        }
    }

    public override EWCGUISceneType sceneType
    {
        get { return EWCGUISceneType.RANDOM_CARDS_TEAM; }
    }

    public override bool needCheckTutorial
    {
        get { return false; }
    }

    public override bool canShowGetItemNotice
    {
        get { return false; }
    }

    public override EWCGUIViewType viewType
    {
        get { return EWCGUIViewType.RANDOM_CARDS_TEAM; }
    }

    protected override void _onSceneCheckDone() { }

    protected override void _onEnterView(EWCGUIViewType _viewType) { }
}
