/*
 * Backs the custom battle select window. Init wires the back button and wraps each non-null entry
 * of matchBtnList in a dungeon item whose click goes to _onClickCustomBattle, which has an empty
 * body. The back button rolls the GUI queue back. If the player is still confirming with a seat in
 * a team, it also tells the server to leave that slot.
 */
using UnityEngine;

/// 自定义对战窗口
public class WCGGGUIWndCustomBattleSelect : _AWCGGGUIBasicWnd<WCGGGUIMonoCustomBattleSelect>
{
    public WCGGGUIWndCustomBattleSelect() : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndCustomBattleSelect instance
    {
        get
        {
            if(null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCustomBattleSelect();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCustomBattleSelect.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCustomBattleSelect.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        // 后退按钮
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);

        // 添加匹配按钮
        if (null != wnd.matchBtnList)
        {
            WCGGGUIWndDungeonItem item = null;
            WCGGGUIMonoBaseDungeonItem monoWnd = null;
            // Null entries are skipped, so the number of items can be lower than
            // matchBtnList.Count.
            for (int i = 0; i < wnd.matchBtnList.Count; ++i )
            { 
                monoWnd = wnd.matchBtnList[i];
                if (null == monoWnd)
                    continue;

                // The items are not stored; the delegate subscription is what links each one back
                // to this window.
                item = new WCGGGUIWndDungeonItem(monoWnd);
                item.clickDelegate += _onClickCustomBattle;

            }
              
        }
    }

    private void _onClickBackBtn(GameObject _obj)
    {
        // 如果是在准备中点击了返回按钮，则需要发协议给服务器让slot离开房间
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        // Both conditions are checked after the rollback, and the slot id sent comes from the self
        // slot.
        if(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state == EWCGUserClientState.CONFIRMING && WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo != null)
            WCGSingleton<LANRARIACustomBattleProtocolMgr>.instance.sendLeaveCustomBattleTeamMsg(WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.SelfSlotInfo.SlotId);
    }

    private void _onClickCustomBattle(WCGGUIDungeonInfo _dungeonInfo, WCGMapRefObj _mapRefObj, WCGDungeonRefObj _dungeonRefObj)
    {
    }

    /// <summary>
    /// Created with the class, so the instance getter normally returns this object.
    /// </summary>
    private static WCGGGUIWndCustomBattleSelect _g_instance = new WCGGGUIWndCustomBattleSelect();
}
