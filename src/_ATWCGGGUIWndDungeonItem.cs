/*
 * A generic dungeon entry sub-window. At construction it looks up the dungeon and map reference
 * rows from its mono's dungeonInfo, and it sends clicks on btn_map to a handler chosen by dungeon
 * type. Race test and PVE test need both rows and start a battle stage behind the loading-mist
 * addition scene. PVP needs a match type and goes either straight to the team editor (solo) or,
 * for 2v2, through a dialog that asks solo or team. Custom battles pass the info and both rows to
 * clickDelegate. A missing row or match type logs an error and stops there, and the lifecycle
 * overrides other than init are empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class _ATWCGGGUIWndDungeonItem<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoBaseDungeonItem
{
    /// <summary>
    /// Null when dungeonInfo is null, when its dungeonId is 0, or when the id has no row; in each
    /// of these cases _m_mapRef is null too.
    /// </summary>
    protected WCGDungeonRefObj _m_drDungeonRef;
    protected WCGMapRefObj _m_mapRef;
    protected Action<WCGGUIDungeonInfo, WCGMapRefObj, WCGDungeonRefObj> _m_dClickDelegate;
    /// <summary>
    /// Copied once from dungeonInfo.matchType at construction; it keeps its default value when
    /// dungeonInfo is null.
    /// </summary>
    protected EWCGMatchingType _m_eMatchType;

    public _ATWCGGGUIWndDungeonItem(T _wnd) : base(_wnd)
    {
        // The dungeon row is looked up first and the map row is found by that row's mapId, so the
        // map lookup is skipped when the dungeon row is missing.
        if (this.wnd.dungeonInfo != null)
        {
            if (this.wnd.dungeonInfo.dungeonId != 0)
            {
                this._m_drDungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(this.wnd.dungeonInfo.dungeonId);
                if (this._m_drDungeonRef != null)
                {
                    this._m_mapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(this._m_drDungeonRef.mapId);
                }
            }
            this._m_eMatchType = this.wnd.dungeonInfo.matchType;
        }
    }
    public WCGDungeonRefObj dungeonRef
    {
        get
        {
            return this._m_drDungeonRef;
        }
    }
    public WCGMapRefObj mapRef
    {
        get
        {
            return this._m_mapRef;
        }
    }
    public Action<WCGGUIDungeonInfo, WCGMapRefObj, WCGDungeonRefObj> clickDelegate
    {
        get
        {
            return this._m_dClickDelegate;
        }
        set
        {
            this._m_dClickDelegate = value;
        }
    }
    public override void showWnd()
    {
    }
    public override void hideWnd()
    {
    }
    protected override void _onShowWnd()
    {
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
    /// <summary>
    /// Binds btn_map to _onClickSelectButton; without a mono the binding is skipped and clicks
    /// never reach the handler.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }

        GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.btn_map, this._onClickSelectButton);
    }
    public virtual void _onClickSelectButton(GameObject _go)
    {
        // Dungeon types other than the four handled here fall through and nothing happens.
        var type = this.wnd.dungeonInfo.dungeonType;
        if (type == EWCGGUIDungeonType.RACE_TEST)
        {
            if (_m_drDungeonRef == null)
            {
                Debug.LogError("Can not Find dungeon ref for id: " + this.wnd.dungeonInfo.dungeonId);
                return;
            }
            if (_m_mapRef == null)
            {
                Debug.LogError("Can not Find map ref for id: " + this.dungeonRef.mapId);
                return;
            }

            this._onRaceTestFight();
        }
        else if (type == (EWCGGUIDungeonType.PVE_TEST))
        {
            if (this._m_drDungeonRef == null)
            {
                Debug.LogError("Can not Find dungeon ref for id: " + this.wnd.dungeonInfo.dungeonId);
                return;
            }
            if (this._m_mapRef == null)
            {
                Debug.LogError("Can not Find map ref for id: " + this.dungeonRef.mapId);
                return;
            }

            this._onPVETestFight();
        }
        else if (type == EWCGGUIDungeonType.PVP)
        {
            // Tests the match type cached at construction, while the error message prints the
            // current value on dungeonInfo.
            if (this._m_eMatchType == EWCGMatchingType.NONE)
            {
                Debug.LogError("PVP 没有指定匹配类型: " + this.wnd.dungeonInfo.matchType);
                return;
            }

            this._onPVPFight();
        }
        else if (type == EWCGGUIDungeonType.CUSTOM_BATTLE)
        {
            if (this._m_drDungeonRef == null)
            {
                Debug.LogError("Can not Find dungeon ref for id: " + this.wnd.dungeonInfo.dungeonId);
                return;
            }
            if (this._m_mapRef == null)
            {
                Debug.LogError("Can not Find map ref for id: " + this.dungeonRef.mapId);
                return;
            }

            // Custom battles start nothing themselves, so the click has no effect unless a
            // delegate is set.
            if (this._m_dClickDelegate != null)
            {
                this._m_dClickDelegate(this.wnd.dungeonInfo, this._m_mapRef, this._m_drDungeonRef);
            }
        }
    }
    /// <summary>
    /// Only LABER_2VS2 asks whether to play solo or as a team; every other match type goes straight
    /// to _soloFight.
    /// </summary>
    protected void _onPVPFight()
    {
        if (this._m_eMatchType == EWCGMatchingType.LABER_2VS2)
        {
            this._showConfirmTeamTip();
        }
        else
        {
            this._soloFight();
        }
    }
    protected void _showConfirmTeamTip()
    {
        var message = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*isteamfight");
        var soloFightBtn = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*singlefight");
        var teamFightBtn = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*teamfight");
        // The solo button runs _soloFight directly, and the team button runs _onTeamFight.
        WCGPMesMgr.instance.showTwoBtnMes(message, soloFightBtn, this._soloFight, teamFightBtn, () => this._onTeamFight());
    }
    protected void _soloFight()
    {
        // Opens the team editor for this dungeon row. Both callbacks add the main queue state node
        // again. The second callback also registers a main-scene init delegate, so ConfirmSelect
        // with the cached match type and the chosen team info runs only once the main scene
        // initialises.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(_m_drDungeonRef, () => WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(WCGGUIWndQueueMainStateNode.instance), (LANRARIABattleTeamInfo _info) =>
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(WCGGUIWndQueueMainStateNode.instance);
            _ATWCGBasicUIScene<WCGGUISceneMain>.instance.regInitDelegate(() => WCGSingleton<WCGBattleInteract>.instance.ConfirmSelect(_m_eMatchType, _info));
        }, true, 0L, false);
    }
    protected void _onTeamFight()
    {
        // A player who is already a team member opens the team member queue node instead of
        // sending a create-team request.
        if (WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID) != null)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueTeamMemberNode());
            return;
        }
        WCGSingleton<WCGTeamMemberProtocol>.instance.sendCreateTeamMsg(this._m_eMatchType);
    }
    protected void _onRaceTestFight()
    {
        // The mist scene is entered first, and the stage start runs as its init delegate; the
        // stage then quits the mist scene from its own init, so the mist covers the whole load.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(() =>
        {
            var _stage = WCGGStageBattleTest.enterBattleStage(this.wnd.dungeonInfo.dungeonId);
            _stage.regInitDelegate(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene);
        });
    }
    protected void _onPVETestFight(int groupID = 0, List<PVEAiPlayerInfo> _aiPlayerInfoList = null)
    {
        // Checked again because this protected method can be called without going through the
        // click handler's checks.
        if (this._m_mapRef == null || this._m_drDungeonRef == null)
        {
            return;
        }

        // A fixed team is built when the dungeon row lists actors or heroes, or gives a non-zero
        // race. For example, select_race 3 with empty lists still builds one. Otherwise the cheat
        // team queue node takes over, with the same AI player list.
        if (this.dungeonRef.select_actor != null && this.dungeonRef.select_actor.Count > 0 ||
            this.dungeonRef.select_hero != null && this.dungeonRef.select_hero.Count > 0 ||
            this.dungeonRef.select_race != 0)
        {
            LANRARIABattleTeamInfo _teamInfo = new LANRARIABattleTeamInfo();

            _teamInfo.setRaceId(dungeonRef.select_race);
            _teamInfo.setTeamConfigID(dungeonRef.team_config_id);
            _teamInfo.setActorIds(dungeonRef.select_actor);
            _teamInfo.setHeroIds(dungeonRef.select_hero);

            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(() =>
            {
                // The AI player list is passed through unchanged, and may be null when the method
                // is called with its defaults.
                var _stage = WCGGStageBattleSingle.enterBattleStage(_teamInfo, dungeonRef, 1, dungeonRef.dungeon_battle_level, _aiPlayerInfoList);
                _stage.regInitDelegate(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene);
            });
        }
        else
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueTeamNodeByCheat(dungeonRef, _aiPlayerInfoList));
        }
    }
}
