/*
 * Declares the live-match screen's widget holders: a window with competition-type tabs and paging
 * buttons, a list that groups grid items by competition type, items showing two player-info grids,
 * and player rows with actor grids. Lookups are limited to two linear scans: one returns the asset
 * path info for a room type and one returns the result-specific display record for a camp. The
 * window exposes static assetPath and objName strings naming the shared bundle and its object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCompetitionTypeTabIetm : _AALBasicUIWndMono
{
    public GameObject btnSelect;
    public EWCGLiveCompetitionType liveCompetitionType;
    public Toggle tgeSelect;

    public WCGGGUIMonoCompetitionTypeTabIetm()
    {
    }
}

public class WCGGGUIMonoLive : _AALBasicUIWndMono
{
    public List<WCGGGUIMonoCompetitionTypeTabIetm> CompetitionTypeTabList;
    public WCGGGUIMonoLiveList liveListMono;
    public EWCGLiveCompetitionType defaulShowType;
    public GameObject previousPageBtn;
    public GameObject nextPageBtn;

    public GameObject closeBtn;    // 关闭按钮
    public Text pageText;   // 页码显示文本
    public List<GameObject> showGoList; // 标记用的GO
    public List<GameObject> haveDataShowList;

    public WCGGGUIMonoLive()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_live"; } }
}

/// <summary>
/// Derives from _AALBasicUIWndMono, not _TALUGUIMonoGridItem, yet is the item type of
/// WCGGGUIMonoLivesGrid and is listed per competition type in showListforLiveType.
/// </summary>
public class WCGGGUIMonoLiveGridItem : _AALBasicUIWndMono
{
    public WCGGGUIMonoLivePlayerInfoGrid leftPalyerGridInfo;
    public WCGGGUIMonoLivePlayerInfoGrid rightPalyerGridInfo;
    public RectTransform parentForRoomTypeShow;
    public Text leftTime;   //回放时间
    public Text playTime;   //直播显示的时间
    public Text txtVotedNum;
    public GameObject playBtn;  //观看按钮
    public GameObject btnVote;
    public Text durationTime;    //视频录制时间

    public List<GameObject> alreadyWatchShowsGoList;    //标记显示最后更新时间的页面
    public List<GameObject> notWatchShowsGoList;        //标记不显示最后更新时间的页面
    public List<WCGRecordRoomTypeShowInfo> roomTypeShowInfoList;

    public List<GameObject> votedShowList;
    public List<GameObject> notVotedShowList;

    public List<GameObject> versionMisMatchGoList;

    public WCGGGUIMonoLiveGridItem()
    {
    }

    /// <summary>
    /// Skips null entries and entries whose asset_path_info is null or has an empty assetPath or
    /// wndObjName, then returns the asset_path_info of the first remaining entry whose roomType
    /// equals _roomType; a null list or no match gives null. Unlike the platform lookup in the
    /// guild member window, there is no NONE guard, so any room type value is searched.
    /// </summary>
    public WCGCommonAssetPathInfo getRoomTypeAssetPathInfo( EWCGRoomType _roomType )
    {
        if( this.roomTypeShowInfoList == null )
        { return null; }
        WCGRecordRoomTypeShowInfo temp = null;
        for( int dataIdx = 0 ; dataIdx < this.roomTypeShowInfoList.Count ; dataIdx ++ )
        {
            temp = this.roomTypeShowInfoList[ dataIdx ];
            if( temp == null || temp.asset_path_info == null || string.IsNullOrEmpty( temp.asset_path_info.assetPath ) || string.IsNullOrEmpty( temp.asset_path_info.wndObjName ) )
            { continue; }

            if( temp.roomType == _roomType )
            { return temp.asset_path_info; }
        }
        return null;
    }
}

/// <summary>
/// Serializable pairing of a competition type with its own list of grid items, so
/// WCGGGUIMonoLiveList can keep a separate item list for each type.
/// </summary>
[Serializable]
public class showListforLiveType
{
    public EWCGLiveCompetitionType liveType;
    public List<WCGGGUIMonoLiveGridItem> liveItem;

    public showListforLiveType()
    {
    }
}

/// <summary>
/// Derives from _TALUGUIMonoGridItem although it is held as a field by WCGGGUIMonoLive.
/// </summary>
public class WCGGGUIMonoLiveList : _TALUGUIMonoGridItem
{
    public List<showListforLiveType> showList;
    public GameObject oneToone;
    public GameObject twoTotwo;

    public List<GameObject> nullDataShowList;

    public ScrollRect scrollRect;

    public WCGGGUIMonoLiveList()
    {
    }
}

public class WCGGGUIMonoLivePlayerInfo : _TALUGUIMonoGridItem
{
    public WCGGGUIMonoPlayerIcon playerIcon;
    public Text txtName;
    public Text RankText;
    public WCGGGUIMonoGradeIcon gradeIcon;
    public WCGGGUIMonoLivePlayerInfoActorGrid normalActorGrid;
    public WCGGGUIMonoLivePlayerInfoActorGrid heroGrid;

    public WCGGGUIMonoLivePlayerInfo()
    {
    }
}

public class WCGGGUIMonoLivePlayerInfoActorGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoLivePlayerInfoActorGridItem>
{
    public List<WCGGGUIMonoTeamUnitGridItemCanNotAddShow> canNotAddTextList;

    public WCGGGUIMonoLivePlayerInfoActorGrid()
    {
    }
}

public class WCGGGUIMonoLivePlayerInfoActorGridItem : _TALUGUIMonoGridItem
{
    public RawImage imgArms;
    public Text levelText;

    public WCGGGUIMonoLivePlayerInfoActorGridItem()
    {
    }
}

[Serializable]
public class WCGGGUIMonoCampResultShowInfo
{
    public EWCGCampBattleResults campBattleResults;
    public List<GameObject> enableGo;
    public List<MaskableGraphic> grayList;

    public WCGGGUIMonoCampResultShowInfo()
    {
    }
}

public class WCGGGUIMonoLivePlayerInfoGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoLivePlayerInfo>
{
    public Text ScoreText;
    public List<WCGGGUIMonoCampResultShowInfo> campShowList;

    public List<GameObject> alreadyWatchShowsGoList;
    public List<GameObject> notWatchShowsGoList;

    public WCGGGUIMonoLivePlayerInfoGrid()
    {
    }

    /// <summary>
    /// Expects campShowList to be non-null: there is no null check on the list itself, only on its
    /// entries. Returns the first entry whose campBattleResults equals _result, or null when none
    /// does.
    /// </summary>
    public WCGGGUIMonoCampResultShowInfo getCampInfo( EWCGCampBattleResults _result )
    {
        for( int dataIdx = 0 ; dataIdx < this.campShowList.Count ; dataIdx ++ )
        {
            if( this.campShowList[ dataIdx ] == null )
            { continue; }

            if( this.campShowList[ dataIdx ].campBattleResults == _result )
            { return this.campShowList[ dataIdx ]; }
        }
        return null;
    }
}

public class WCGGGUIMonoLivesGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoLiveGridItem>
{
    public WCGGGUIMonoLivesGrid()
    {
    }
}
