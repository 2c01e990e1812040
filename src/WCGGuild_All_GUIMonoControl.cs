/*
 * Declares the guild screens' widget holders: window classes with public fields for texts, images,
 * buttons, sliders and nested holders, grid and container classes typed by their item classes, and
 * [Serializable] records that tie an enum value to objects, a toggle or an animation. Window
 * classes that expose static assetPath and objName return the shared "gui/game_gui.unity3d" string
 * and a per-window name. Logic is limited to lookup methods that scan a serialized list front to
 * back, skip null entries and return the first entry matching the given enum, or null when the
 * list is null or nothing matches. Nested holders connect the pieces: for example, the member chat
 * window holds a chat grid whose items hold self and other chat contents.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// A grid window parameterised with its item class; it derives from _TALUGUIMonoGridWnd, while
/// several grids below, such as the donate notice, donate request and chat grids, derive from
/// _TALUGUIMonoContainerWnd.
/// </summary>
public class WCGGGUIMonoGuildDonateLogGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoGuildDonateLogItem>
{
    public GameObject goNoMark;
    public Scrollbar gridScrollBar;

    public WCGGGUIMonoGuildDonateLogGrid()
    {
    }
}

public class WCGGGUIMonoGuildDonateLogItem : _TALUGUIMonoGridItem
{
    public Text txtContent;
    public Text txtTime;

    public WCGGGUIMonoGuildDonateLogItem()
    {
    }
}

public class WCGGGUIMonoGuildDonateNotice : _AALBasicUIWndMono
{
    public WCGGGUIMonoCommonItem monoCardItem;
    public WCGGGUIMonoGuildDonateNoticeGrid monoDonateNoticeGrid;
    public GameObject btnClose;

    public WCGGGUIMonoGuildDonateNotice()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_donate_notice"; } }
}

public class WCGGGUIMonoGuildDonateNoticeGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoGuildDonateNoticeItem>
{
    public WCGGGUIMonoGuildDonateNoticeGrid()
    {
    }
}
public class WCGGGUIMonoGuildDonateNoticeItem : _TALUGUIMonoGridItem
{
    public Text txtContent;

    public WCGGGUIMonoGuildDonateNoticeItem()
    {
    }
}

/// <summary>
/// Serializable record pairing one EWCGGuildDonateReqState value with two lists of GameObjects;
/// getShowDataOfState picks these records by state, so when a state appears twice, only the first
/// entry is ever returned.
/// </summary>
[Serializable]
public class EWCGGuildDonateReqStateShowData
{
    public EWCGGuildDonateReqState state;
    public List<GameObject> showList;
    public List<GameObject> hideList;

    public EWCGGuildDonateReqStateShowData()
    {
    }
}

public class WCGGGUIMonoGuildDonateReqContent : _TALUGUIMonoGridItem
{
    public GameObject btnPlayerIcon;
    public WCGGGUIMonoPlayerIcon monoPlayerIcon;
    public WCGGGUIMonoGradeIcon monoGradeIcon;
    public Text txtChatTime;
    public Text txtGuildPos;
    public WCGGGUIMonoCommonItem monoCardItem;
    public Slider sldProgress;
    public Text txtProgress;
    public Text txtHasCount;
    public GameObject btnDonate;
    public GameObject btnDonateDisable;
    /// <summary>
    /// Scanned by getShowDataOfState; order matters because the first entry with a matching state
    /// wins.
    /// </summary>
    public List<EWCGGuildDonateReqStateShowData> showDataList;
    public TransformSizeFixMono transformSizeFix;

    public WCGGGUIMonoGuildDonateReqContent()
    {
    }

    /// <summary>
    /// Linear search over showDataList: returns null at once when the list is null, skips null
    /// entries, and returns the first entry whose state equals the argument. For example, with
    /// entries [null, A, A] and state A, index 0 is skipped and the entry at index 1 is returned;
    /// with no A present the loop ends and null is returned, so callers must check for null.
    /// </summary>
    public EWCGGuildDonateReqStateShowData getShowDataOfState( EWCGGuildDonateReqState state )
    {
        if( this.showDataList == null )
        { return null; }
        // Declared outside the loop only to be reused for each element; it is not read after the
        // loop.
        EWCGGuildDonateReqStateShowData temp = null;
        for( int dataIdx = 0 ; dataIdx < this.showDataList.Count ; dataIdx ++ )
        {
            temp = this.showDataList[ dataIdx ];
            if( temp == null )
            { continue; }

            if( temp.state == state )
            { return temp; }
        }
        return null;
    }
}

/// <summary>
/// Container whose items are WCGGGUIMonoGuildDonateReqItem, each of which holds two
/// WCGGGUIMonoGuildDonateReqContent instances.
/// </summary>
public class WCGGGUIMonoGuildDonateReqGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoGuildDonateReqItem>
{
    public GameObject goNoMark;
    public Scrollbar gridScrollBar;
    public RectTransform targetRect_guildCoin;
    public RectTransform targetRect_playerExp;

    public WCGGGUIMonoGuildDonateReqGrid()
    {
    }
}

/// <summary>
/// Holds two WCGGGUIMonoGuildDonateReqContent references and two GameObjects for the self and other
/// variants, the same split used by WCGGGUIMonoGuildMemChatItem.
/// </summary>
public class WCGGGUIMonoGuildDonateReqItem : _TALUGUIMonoGridItem
{
    public GameObject goSelfChat;
    public GameObject goOtherChat;
    public WCGGGUIMonoGuildDonateReqContent monoSelfDonateReq;
    public WCGGGUIMonoGuildDonateReqContent monoOtherDonateReq;
    public Animation anim;
    public float hide_anim_time;
    public RectTransform donateDoneGoldBurstPoint;
    public RectTransform donateDoneExpBurstPoint;
    public RectTransform coinFlyTip;
    public RectTransform expFlyTip;

    public WCGGGUIMonoGuildDonateReqItem()
    {
    }
}

public class WCGGGUIMonoGuildIcon : _AALBasicUIWndMono
{
    public RawImage texIcon;
    public Text txtGradeName;
    public Text txtGradeLvl;

    public WCGGGUIMonoGuildIcon()
    {
    }
}

/// <summary>
/// Serializable pair of an EWCGGuildInfoTab value and the toggle for that tab, so lists of it can
/// be serialized by Unity as part of a window's fields.
/// </summary>
[Serializable]
public class WCGGGUIGuildInfoTabMono
{
    public EWCGGuildInfoTab type;
    public WCGGGUIMonoCommonToggle monoTab;

    public WCGGGUIGuildInfoTabMono()
    {
    }
}

public class WCGGGUIMonoGuildInfo : _AALBasicUIWndMono
{
    public GameObject btnReturn;
    public Text txtName;
    public RawImage icon;
    public Text txtManifesto;
    public Text txtGuildId;
    public Text txtGuildLv;
    public Slider sldExp;
    public Text txtExp;
    public Text txtMemCount;
    public Image nationalIcon;
    public GameObject btnSign;
    public List<GameObject> signedShow;
    public List<GameObject> unSignShow;
    public GameObject btnSetting;
    public List<WCGGGUIGuildInfoTabMono> monoTabList;
    public WCGGGUIMonoCommonRedTip monoCanSendDonateReqTip;
    public WCGGGUIMonoCommonRedTip monoCanDonateTip;
    public GameObject btnApplyReview;
    public WCGGGUIMonoCommonRedTip monoAppRedTip;
    public List<WCGGGUIMonoResData> monoResList;

    public WCGGGUIMonoGuildInfo()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_info"; } }
}

public class WCGGGUIMonoGuildMemChatContent : _TALUGUIMonoGridItem
{
    public WCGGGUIMonoPlayerIcon monoPlayerIcon;
    public WCGGGUIMonoGradeIcon monoGradeIcon;
    public Text txtChat;
    public Text txtChatTime;
    public Text txtGuildPos;
    public TransformSizeFixMono transformSizeFix;
    public GameObject btnSelect;
    public GameObject btnPlayAudio;
    /// <summary>
    /// Searched by getChatMsgTypeShow; the first non-null entry whose msgType matches is the one
    /// used.
    /// </summary>
    public List<WCGChatMsgTypeShow> showDataList;
    public List<GameObject> audioPlayShow;
    public List<GameObject> audioPlayHide;
    public Text txtAudioTime;
    public GameObject unreadMark;

    public WCGGGUIMonoGuildMemChatContent()
    {
    }

    /// <summary>
    /// Same scan as getShowDataOfState: a null list gives null, null entries are skipped, the first
    /// entry with msgType equal to _msgType is returned, and no match gives null. With entries [X,
    /// Y] and Y asked for, the loop checks index 0, fails, and returns index 1.
    /// </summary>
    public WCGChatMsgTypeShow getChatMsgTypeShow( EWCGChatMsgType _msgType )
    {
        if( this.showDataList == null )
        { return null; }
        WCGChatMsgTypeShow temp = null;
        for( int dataIdx = 0 ; dataIdx < this.showDataList.Count ; dataIdx ++ )
        {
            temp = this.showDataList[ dataIdx ];
            if( temp == null )
            { continue; }

            if( temp.msgType == _msgType )
            { return temp; }
        }
        return null;
    }
}

public class WCGGGUIMonoGuildMemChatGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoGuildMemChatItem>
{
    public GameObject goNoChatMark;
    public Scrollbar chatGridScrollBar;

    public WCGGGUIMonoGuildMemChatGrid()
    {
    }
}

/// <summary>
/// Holds both a self and an other chat content plus a GameObject for each; both content fields
/// share the WCGGGUIMonoGuildMemChatContent type, so getChatMsgTypeShow is available on either.
/// </summary>
public class WCGGGUIMonoGuildMemChatItem : _TALUGUIMonoGridItem
{
    public GameObject goSelfChat;
    public GameObject goOtherChat;
    public WCGGGUIMonoGuildMemChatContent monoSelfChatContent;
    public WCGGGUIMonoGuildMemChatContent monoOtherChatContent;

    public WCGGGUIMonoGuildMemChatItem()
    {
    }
}

public class WCGGGUIMonoGuildMember : _AALBasicUIWndMono
{
    public WCGGGUIMonoGuildMemberGrid monoMemGrid;
    public Transform parentPlatformFriendInvite;
    /// <summary>
    /// Scanned by getPlatformInviteBtnAssetPathInfo; entries without complete asset path data are
    /// ignored there.
    /// </summary>
    public List<WCGGGUIPlatformFriendInviteBtnData> platformInviteBtnAssetList;

    public WCGGGUIMonoGuildMember()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_member_list"; } }

    /// <summary>
    /// A field, not a local: the loop in getPlatformInviteBtnAssetPathInfo writes each examined
    /// entry here, and it keeps the last one after the method returns.
    /// </summary>
    private WCGGGUIPlatformFriendInviteBtnData tempAssetData;
    /// <summary>
    /// Returns null before scanning when the list is null or _type is NONE, so NONE never matches
    /// even if an entry carries it. Otherwise it skips entries that are null, lack asset_path_info,
    /// or have an empty assetPath or wndObjName, and returns the asset_path_info of the first
    /// remaining entry whose platformType equals _type. Because incomplete entries are skipped
    /// before the type test, a later complete entry of the same type can still be returned.
    /// </summary>
    public WCGCommonAssetPathInfo getPlatformInviteBtnAssetPathInfo( EWCGAppLoginPlatformType _type )
    {
        if( this.platformInviteBtnAssetList == null || _type == EWCGAppLoginPlatformType.NONE )
        { return null; }

        for( int assetIdx = 0 ; assetIdx < this.platformInviteBtnAssetList.Count ; assetIdx ++ )
        {
            tempAssetData = this.platformInviteBtnAssetList[ assetIdx ];
            if( tempAssetData == null || tempAssetData.asset_path_info == null || string.IsNullOrEmpty( tempAssetData.asset_path_info.assetPath ) || string.IsNullOrEmpty( tempAssetData.asset_path_info.wndObjName ) )
            { continue; }

            if( tempAssetData.platformType == _type )
            {
                return tempAssetData.asset_path_info;
            }
        }
        return null;
    }
}

public class WCGGGUIMonoGuildMemberChat : _AALBasicUIWndMono
{
    public InputField inputText;
    public GameObject btnSend;
    public WCGGGUIMonoGuildMemChatGrid monoMemChatGrid;
    public WCGGGUIMonoVoiceInput monoVoiceInput;

    public WCGGGUIMonoGuildMemberChat()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_member_chat"; } }
}

public class WCGGGUIMonoGuildMemberDetail : _AALBasicUIWndMono
{
    public GameObject btnClose;
    public WCGGGUIMonoPlayerIcon monoPlayerIcon;
    public Text txtPlayerLevel;
    public Slider sldPlayerExp;
    public Text txtPlayerExp;
    public WCGGGUIMonoGradeIcon monoCurrentGrade;
    public WCGGGUIMonoGradeIcon monoBestGrade;
    public Text txtTotalWin;
    public Text txtCommonUseRace;
    public Text txtOneToOneWin;
    public Text txtTwoToTwoWin;
    public List<WCGGGUIMonoCommonRaceTabItem> raceTabList;
    public long defaulRaceID;
    public WCGGGUIMonoTeamLineupGrid monoTeamLineUpActor;
    public WCGGGUIMonoTeamLineupGrid monoTeamLineUpHero;
    public GameObject btnSetGuildMaster;
    public GameObject btnKickOutGuild;
    public GameObject btnDismiss;
    public GameObject btnLeaveGuild;
    public List<GameObject> masterSeeSelf;
    public List<GameObject> masterSeeOther;
    public List<GameObject> memberSeeSelf;
    public List<GameObject> memberSeeOther;

    public WCGGGUIMonoGuildMemberDetail()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_member_detail"; } }
}

/// <summary>
/// Grid window which, like the donate log grid, derives from _TALUGUIMonoGridWnd rather than the
/// container base.
/// </summary>
public class WCGGGUIMonoGuildMemberGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoGuildMemberItem>
{
    public WCGGGUIMonoGuildMemberGrid()
    {
    }
}

public class WCGGGUIMonoGuildMemberItem : _TALUGUIMonoGridItem
{
    public WCGGGUIMonoPlayerIcon monoPlayerIcon;
    public WCGGGUIMonoGradeIcon monoGradeIcon;
    public Text txtUserState;
    public Text txtGuildPos;
    public GameObject goSelfMark;
    /// <summary>
    /// Looked up by getPlayerStateColor; the first entry for a given EWCGUserState wins.
    /// </summary>
    public List<WCGPlayerStateColorCfg> playerStateColorCfgList;
    /// <summary>
    /// A separate Color field, not part of playerStateColorCfgList, so getPlayerStateColor never
    /// returns it.
    /// </summary>
    public Color offlineColor;
    public GameObject btnSelect;

    public WCGGGUIMonoGuildMemberItem()
    {
    }

    /// <summary>
    /// Linear scan like the other lookups: a null list or no matching state gives null, null
    /// entries are skipped, and the first entry whose state equals _state is returned; callers must
    /// handle null before reading a colour from it.
    /// </summary>
    public WCGPlayerStateColorCfg getPlayerStateColor( EWCGUserState _state )
    {
        if( this.playerStateColorCfgList == null )
        { return null; }
        WCGPlayerStateColorCfg temp = null;
        for( int dataIdx = 0 ; dataIdx < this.playerStateColorCfgList.Count ; dataIdx ++ )
        {
            temp = this.playerStateColorCfgList[ dataIdx ];
            if( temp == null )
            { continue; }

            if( temp.state == _state )
            { return temp; }
        }
        return null;
    }
}

/// <summary>
/// Serializable record naming an animation by string together with a GuildPlayerLevelAnimType and a
/// float duration; getAnimData selects records by animType.
/// </summary>
[Serializable]
public class EWCGGuildPlayerLevelAnimData
{
    public GuildPlayerLevelAnimType animType;
    public string animName;
    public float durationTime;

    public EWCGGuildPlayerLevelAnimData()
    {
    }
}

public class WCGGGUIMonoGuildPlayerLevel : _AALBasicUIWndMono
{
    public WCGGGUIMonoPlayerIcon monoPlayerIcon;
    public Slider sldExp;
    public Text txtExp;
    public Text txtLevel;
    public Animation anim;
    public List<EWCGGuildPlayerLevelAnimData> animData;
    public long audioRedId;
    public float audioDuration;

    public WCGGGUIMonoGuildPlayerLevel()
    {
    }

    /// <summary>
    /// Returns the first non-null record in animData whose animType equals _animType, or null when
    /// animData is null or holds no such record. For instance, with two records of the same type,
    /// the one at the lower index is returned and the other is never reached.
    /// </summary>
    public EWCGGuildPlayerLevelAnimData getAnimData( GuildPlayerLevelAnimType _animType )
    {
        if( this.animData == null )
        { return null; }
        EWCGGuildPlayerLevelAnimData temp = null;
        for( int dataIdx = 0 ; dataIdx < this.animData.Count ; dataIdx ++ )
        {
            temp = this.animData[ dataIdx ];
            if( temp == null )
            { continue; }

            if( temp.animType == _animType )
            { return temp; }
        }
        return null;
    }
}

public class WCGGGUIMonoGuildSetting : _AALBasicUIWndMono
{
    public GameObject btnClose;
    public GameObject btnQuit;
    public Text txtName;
    public RawImage icon;
    public Image nationalIcon;
    public Text txtManifesto;
    public GameObject btnChangeName;
    public GameObject btnChangeIcon;
    public GameObject btnChangeNationalIcon;
    public GameObject btnLastLimit;
    public GameObject btnNextLimit;
    public Text txtJoinLimit;
    public GameObject btnLastCondition;
    public GameObject btnNextCondition;
    public Text txtJoinCondition;
    public GameObject btnChangeManifesto;
    public GameObject btnDismiss;
    public GameObject btnQuitGuild;
    public List<GameObject> masterCanSee;
    public List<GameObject> memberCanSee;
    public WCGGGUIMonoChangeGuildIcon monoChangeIcon;
    public WCGGGUIMonoChangeGuildName monoChangeName;
    public WCGGGUIMonoChangeGuildNationalIcon monoChangeNational;
    public WCGGGUIMonoChangeGuildManifesto monoChangeManifesto;

    public WCGGGUIMonoGuildSetting()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_setting"; } }
}

/// <summary>
/// Derives from WCGGGUIMonoCommonShopBar rather than _AALBasicUIWndMono, yet still declares its own
/// static assetPath and objName.
/// </summary>
public class WCGGGUIMonoGuildShop : WCGGGUIMonoCommonShopBar
{
    public List<WCGGGUIMonoResData> monoResList;

    public WCGGGUIMonoGuildShop()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_shop"; } }
}

/// <summary>
/// Container reusing WCGGGUIMonoShopGoodsItem as its item type instead of a guild-specific item
/// class.
/// </summary>
public class WCGGGUIMonoGuildShopGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoShopGoodsItem>
{
    public WCGGGUIMonoGuildShopGrid()
    {
    }
}

public class WCGGGUIMonoSwitchButton : _AALBasicUIWndMono
{
    public Text txtContent;
    public GameObject btnLeft;
    public GameObject btnRight;

    public WCGGGUIMonoSwitchButton()
    {
    }
}

/// <summary>
/// Serializable pairing of an EWCGGuildTabView value with its toggle, the same shape as
/// WCGGGUIGuildInfoTabMono but keyed by a different enum.
/// </summary>
[Serializable]
public class WCGGGUIGuildTabMono
{
    public EWCGGuildTabView type;
    public WCGGGUIMonoCommonToggle monoTab;

    public WCGGGUIGuildTabMono()
    {
    }
}

public class WCGGGUIMonoGuild : _AALBasicUIWndMono
{
    public GameObject btnReturn;
    public List<WCGGGUIGuildTabMono> monoTabList;
    public List<WCGGGUIMonoResData> monoResList;

    public WCGGGUIMonoGuild()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild"; } }
}

/// <summary>
/// Contains references to two selection sub-windows, WCGGGUIMonoGuildCreateIconList and
/// WCGGGUIMonoGuildCreateNationalList, each of which has its own select-button grid and close, quit
/// and confirm buttons.
/// </summary>
public class WCGGGUIMonoGuildCreate : _AALBasicUIWndMono
{
    public InputField inputName;
    public RawImage icon;
    public Image nationalIcon;
    public WCGGGUIMonoCommonBattleResItem monoResItem;
    public GameObject btnReplaceIcon;
    public GameObject btnReplaceNational;
    public GameObject btnConfirm;
    public WCGGGUIMonoGuildCreateIconList monoGuildIconList;
    public WCGGGUIMonoGuildCreateNationalList monoGuildNationalList;

    public WCGGGUIMonoGuildCreate()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_create"; } }
}

public class WCGGGUIMonoGuildCreateIconList : _AALBasicUIWndMono
{
    public WCGGGUIMonoCommonSelectButtonGrid monoIconGrid;
    public GameObject btnClose;
    public GameObject btnQuit;
    public GameObject btnConfirm;

    public WCGGGUIMonoGuildCreateIconList()
    {
    }
}

/// <summary>
/// Same field layout as WCGGGUIMonoGuildCreateIconList, with monoFlagGrid in place of monoIconGrid.
/// </summary>
public class WCGGGUIMonoGuildCreateNationalList : _AALBasicUIWndMono
{
    public WCGGGUIMonoCommonSelectButtonGrid monoFlagGrid;
    public GameObject btnClose;
    public GameObject btnQuit;
    public GameObject btnConfirm;

    public WCGGGUIMonoGuildCreateNationalList()
    {
    }
}

/// <summary>
/// Shared by WCGGGUIMonoGuildJoin and WCGGGUIMonoGuildSearch, which each hold one of these.
/// </summary>
public class WCGGGUIMonoGuildGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoGuildItem>
{
    public WCGGGUIMonoGuildGrid()
    {
    }
}

public class WCGGGUIMonoGuildItem : _TALUGUIMonoGridItem
{
    public RawImage icon;
    public Text txtName;
    public Text txtGuildId;
    public Text txtMemCount;
    public Text txtGuildLv;
    public Text txtCondition;
    public Text txtManifesto;
    public Image nationalIcon;
    public GameObject btnApp;
    public GameObject btnJoin;
    public GameObject goAppDone;

    public WCGGGUIMonoGuildItem()
    {
    }
}

public class WCGGGUIMonoGuildJoin : _AALBasicUIWndMono
{
    public WCGGGUIMonoGuildGrid monoGuildGrid;
    public GameObject btnLeft;
    public GameObject btnRight;
    public Text txtPage;
    public GameObject goNotRecommendGuildTip;

    public WCGGGUIMonoGuildJoin()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_join"; } }
}

public class WCGGGUIMonoGuildSearch : _AALBasicUIWndMono
{
    public InputField inputText;
    public GameObject btnSearch;
    public WCGGGUIMonoGuildGrid monoGuildGrid;
    public GameObject goNoGuildSearchResult;

    public WCGGGUIMonoGuildSearch()
    {
    }

    public static string assetPath{ get{ return "gui/game_gui.unity3d"; } }
    public static string objName{ get{ return "win_guild_search"; } }
}
