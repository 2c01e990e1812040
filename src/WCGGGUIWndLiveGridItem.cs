/*
 * Shows one live-match entry: watched state, view count, remaining time, battle duration, both
 * camps' lineups, vote state, a version-mismatch marker and a room-type model. At init the mono
 * supplies the left and right player grids and the play and vote buttons. init(WCGLiveInfo) then
 * fills everything from one record and shows the item. The stored record feeds refreshVotedNum and
 * the vote button, and the stored ID feeds playback requests sent to WCGLiveMgr.
 */
using GarvaFen;
using UnityEngine;
public class WCGGGUIWndLiveGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoLiveGridItem>
{
    private WCGGGUIWndLivePlayerInfoGrid _m_wLeftPlayerInfoGrid;
    private WCGGGUIWndLivePlayerInfoGrid _m_wRightPlayerInfoGrid;
    /// <summary>
    /// Copy of the record's LiveID, set in init. A value of 0 means the item was never initialized,
    /// which is what Isinit tests.
    /// </summary>
    private long _m_lRecordId;
    private WCGGGUIRoomTypeShowSubPrefab _m_wRoomTypeShowPrefab;
    /// <summary>
    /// The record last passed to init; refreshVotedNum reads its VotedNum and IsSelftVoted
    /// directly.
    /// </summary>
    private WCGLiveInfo _m_liLiveInfo;
    public WCGGGUIWndLiveGridItem(WCGGGUIMonoLiveGridItem _wnd) : base(_wnd)
    {
    }

    public bool Isinit
    {
        get { return _m_lRecordId > 0 ? true : false; }
    }

    /// <summary>
    /// Reads the ID from the stored record, so it is 0 until init runs. The list matches items
    /// against this value when it refreshes votes.
    /// </summary>
    public long recordId
    {
        get
        {
            return _m_liLiveInfo != null ? _m_liLiveInfo.LiveID : 0;
        }
    }
    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Resets both player grids, but discards the room-type model instead of resetting it.
    /// </summary>
    protected override void _onReset()
    {

        if (_m_wLeftPlayerInfoGrid != null)
        {
            _m_wLeftPlayerInfoGrid.resetWnd();
        }

        if (_m_wRightPlayerInfoGrid != null)
        {
            _m_wRightPlayerInfoGrid.resetWnd();
        }
        if (_m_wRoomTypeShowPrefab != null)
        {
            _m_wRoomTypeShowPrefab.discard();
        }
        _m_wRoomTypeShowPrefab = null;
    }

    protected override void _onDiscard()
    {
        if (_m_wLeftPlayerInfoGrid != null)
        {
            _m_wLeftPlayerInfoGrid.resetWnd();
        }

        if (_m_wRightPlayerInfoGrid != null)
        {
            _m_wRightPlayerInfoGrid.resetWnd();
           
        }
        if (_m_wRoomTypeShowPrefab != null)
        {
            _m_wRoomTypeShowPrefab.discard();
        }
        _m_wRoomTypeShowPrefab = null;
        _m_wLeftPlayerInfoGrid = null;
        _m_wRightPlayerInfoGrid = null;
    }

    /// <summary>
    /// Player grids are created only for the monos the prefab provides; later calls check for null.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd.leftPalyerGridInfo != null)
        {
            _m_wLeftPlayerInfoGrid = new WCGGGUIWndLivePlayerInfoGrid(wnd.leftPalyerGridInfo);
        }

        if (wnd.rightPalyerGridInfo != null)
        {
            _m_wRightPlayerInfoGrid = new WCGGGUIWndLivePlayerInfoGrid(wnd.rightPalyerGridInfo);
        }

        ALUGUICommon.combineBtnClick(wnd.playBtn, _onPlayBtnClick);
        ALUGUICommon.combineBtnClick(wnd.btnVote, _onVoteBtnClick);
    }

    public void init(WCGLiveInfo _liveInfo)
    {
        if (_liveInfo == null)
        {
            return;
        }

        _chgAlreadyWatchShow(_liveInfo.IsShow);
        ALUGUICommon.setLabelTxt(wnd.playTime, WCGTextTranslate.instance.getLanguage("#*view_count", _liveInfo.ViewCount));
        ALUGUICommon.setLabelTxt(wnd.leftTime, WCGCharacterDetermineMgr.instance.showTranfromTime(_liveInfo.leftTime));
        // Divides BattleTiemMs by 60 and takes the remainder, writing both as two-digit fields:
        // 125 gives "02:05".
        ALUGUICommon.setLabelTxt(wnd.durationTime,string.Format("{0:D2}:{1:D2}",_liveInfo.BattleTiemMs/60,_liveInfo.BattleTiemMs%60)); 

        //初始化对战双方的信息区域
        if (_m_wLeftPlayerInfoGrid != null)
        {
            _m_wLeftPlayerInfoGrid.initGrid(_liveInfo.LeftCampInfo,_liveInfo.dungeonRefObj);
        }

        if (_m_wRightPlayerInfoGrid != null)
        {
            _m_wRightPlayerInfoGrid.initGrid(_liveInfo.RightCampInfo,_liveInfo.dungeonRefObj);
        }

        // The record is stored before refreshVotedNum, which reads it. Storing it afterwards would
        // leave the vote labels showing the previous record.
        _m_liLiveInfo = _liveInfo;
        _m_lRecordId = _liveInfo.LiveID;
        refreshVotedNum();

        // The mismatch markers show only when the record's battle data version differs from the
        // configured battle_data_version_num.
        ALUGUICommon.setGameObjEnable(wnd.versionMisMatchGoList,
            _liveInfo.BattleDataVersionNum != WCGRefCoreMgr.instance.general.battle_data_version_num);

        WCGCommonAssetPathInfo eModelPath = wnd.getRoomTypeAssetPathInfo(_liveInfo.RoomType);
        // Any earlier room-type model is discarded, so repeated init calls do not stack models.
        // When the mono has no asset path for this room type, the item shows no model.
        if (_m_wRoomTypeShowPrefab != null)
        {
            _m_wRoomTypeShowPrefab.discard();
            _m_wRoomTypeShowPrefab = null;
        }
        if (eModelPath != null)
        {
            _m_wRoomTypeShowPrefab = new WCGGGUIRoomTypeShowSubPrefab(eModelPath,wnd.parentForRoomTypeShow,_liveInfo.RoomType);
            // Loading is asynchronous. The model is shown from the load callback, which reads the
            // field at the time it runs.
            _m_wRoomTypeShowPrefab.load(() => { _m_wRoomTypeShowPrefab.show(); });
        }
        

        showWnd();
    }

    /// <summary>
    /// Updates the vote-count text and shows exactly one of the voted and not-voted object sets. It
    /// does nothing before init.
    /// </summary>
    public void refreshVotedNum()
    {
        if (_m_liLiveInfo ==null)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtVotedNum, WCGTextTranslate.instance.getLanguage("#*voted_count", _m_liLiveInfo.VotedNum));
        ALUGUICommon.setGameObjEnable(wnd.votedShowList, _m_liLiveInfo.IsSelftVoted);
        ALUGUICommon.setGameObjEnable(wnd.notVotedShowList, !_m_liLiveInfo.IsSelftVoted);
    }
    /// <summary>
    /// Toggles the two watched-state object sets in opposite directions and passes the flag to both
    /// player grids.
    /// </summary>
    private void _chgAlreadyWatchShow(bool _isWatch)
    {
        if (wnd != null)
        {
            if (wnd.alreadyWatchShowsGoList != null)
            {
                for (int i = 0; i < wnd.alreadyWatchShowsGoList.Count; i++)
                {
                    ALUGUICommon.setGameObjEnable(wnd.alreadyWatchShowsGoList[i], _isWatch);
                }
            }
            if (wnd.notWatchShowsGoList != null)
            {
                for (int i = 0; i < wnd.notWatchShowsGoList.Count; i++)
                {
                    ALUGUICommon.setGameObjEnable(wnd.notWatchShowsGoList[i], !_isWatch);
                }
            }
        }

        if (_m_wLeftPlayerInfoGrid != null)
        {
            _m_wLeftPlayerInfoGrid.chgAlreadyWatchShow(_isWatch);
        }

        if (_m_wRightPlayerInfoGrid != null)
        {
            _m_wRightPlayerInfoGrid.chgAlreadyWatchShow(_isWatch);
        }
    }

    private void _onPlayBtnClick(GameObject _go)
    {
        // Sends the stored ID, which is 0 if init never ran.
        WCGLiveMgr.instance.reqPlayRecord(_m_lRecordId);
    }

    private void _onVoteBtnClick(GameObject _go)
    {
        // No vote request is sent while the record says this player has already voted.
        if (_m_liLiveInfo == null || _m_liLiveInfo.IsSelftVoted)
        {
            return;
        }

        WCGLiveMgr.instance.reqVoteEliteBattleRecord(_m_liLiveInfo.LiveID);
    }


}
