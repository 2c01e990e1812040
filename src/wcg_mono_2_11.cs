/*
 * Holds the serialized view references for the game's email, fair-arena, in-battle communication,
 * match-ban, friend, chat and guild windows, which are bound to scene objects through the Unity
 * inspector. Each top-level window that declares static assetPath and objName properties returns a
 * fixed bundle path and object name for that window. Grid classes take their item type as the
 * generic argument of a container or grid base class. Only a few methods do work: two setColor
 * methods show the colour objects of one group and hide the rest, three getters search an
 * inspector list for a key and return the first match or null, and TransformSizeFixMono resizes a
 * rect to fit its text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoEmailBinding : _AALBasicUIWndMono
{

	/// <summary>
	/// The bundle path is shared with most other windows here, so objName, not assetPath, is what
	/// tells this window apart from the others in the same bundle.
	/// </summary>
	public static string assetPath   {
		get {
            return "gui/game_gui.unity3d";
        }
    }

	public static string objName {
		get {
            return "win_email_binding";
        }
    }
	public InputField inputField;
	public GameObject comfirmBtn;
	public GameObject quiteBtn;
	public WCGGGUIMonoCommonItemGrid pveLevelRewardGridMono;
	/// <summary>
	/// A list of objects grouped for a single show or hide call, as with the other GameObject lists
	/// in this file.
	/// </summary>
	public List<GameObject> unableShow;
}
/// <summary>
/// The four lists cover two cases: whether there are emails, and whether the window is the not-open
/// variant. Which list is enabled is decided outside this class.
/// </summary>
public class WCGGGUIMonoEmailGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoEmailItem>
{
	public List<GameObject> noEmailShowGOList;
	public List<GameObject> haveEmailShowGOList;
	public List<GameObject> noEmailNotOpenShowGOList;
	public List<GameObject> haveEmailNotOpenShowGOList;
}
public class WCGGGUIMonoEmailItem : _TALUGUIMonoGridItem
{
	public Text emailTitleText;
	public Text emailSendTimeText;
	/// <summary>
	/// Shown while the email is unread. Because it is a list, several markers can be toggled
	/// together.
	/// </summary>
	public List<GameObject> unReadGoList;
	public Text emailInvalidTimeText;
	public GameObject readEmailBtn;
	public List<GameObject> selectShowList;
}

public class WCGGGUIMonoEmailRewardGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoEmailRewardGridItem>
{
	public Text emailTitle;
}

public class WCGGGUIMonoEmailRewardGridItem : _TALUGUIMonoGridItem
{
	public Text RewardItemNum;
	public Image rewardImage;
    public Animation rewardAnimation;
}
public class WCGGGUIMonoNormalEmailDetail : _AALBasicUIWndMono
{
	public GameObject closeBtn;
	public GameObject deleteBtn;
	public Text titleText;
	public Text emailInfoText;
}
public class WCGGGUIMonoQuickAccessAllReward : _TALUGUIMonoContainerWnd<WCGGGUIMonoQuickAccessItemReward>
{

	public GameObject comfirmBtn;
}
public class WCGGGUIMonoQuickAccessItemReward : _TALUGUIMonoGridItem
{
	public WCGGGUIMonoCommonItemGrid emailRewardItemMono;
}
public class WCGGGUIMonoRewardEmailDetail : _AALBasicUIWndMono
{
	public GameObject closeBtn;
	public GameObject ConfirmBtn;
	public Text titleText;
	public Text emailInfoText;
	/// <summary>
	/// Paired with rewardNotGeGoList: one list shows when the reward has been collected and the
	/// other when it has not.
	/// </summary>
	public List< GameObject> rewardGetGoList;
	public List< GameObject> rewardNotGeGoList;
	public WCGGGUIMonoCommonItemGrid emailRewardItemMono;
}
public class WCGGGUIMonoRewardItemEmailAccess : _TALUGUIMonoGridItem
{
	public WCGGGUIMonoCommonItemGrid emailRewardItemMono;
	public GameObject comfirmBtn;
}
/// <summary>
/// Same bundle as the email window, told apart by objName.
/// </summary>
public class WCGGGUIMonoEquitableArena : _AALBasicUIWndMono
{

	public static string assetPath   {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_equitable_arena";
        }
    }
	public GameObject returnBtn;
	public List<WCGGGUIMonoResData> monoResList;
	public WCGGGUIMonoRuleButton monoRuleButton;
	public WCGGGUIMonoEquitableArenaGrid equitableArenaGridMono;
	public WCGGGUIMonoEquitableArenaDetail equitableArenaDetailMono;
	public WCGGGUIMonoEquitableArenaConfirmFight equitableArenaConfirmFightMono;
	public WCGGGUIMonoCommonShare share;
}

public class WCGGGUIMonoEquitableArenaConfirmFight : _AALBasicUIWndMono
{
	public GameObject FightBtn;
	public GameObject goBackBtn;
	public GameObject quiteBtn;
	public Text equitableArenaName;
	public Text equitableArenaDesc;
	public Image currencyImage;
	public RawImage chanllegeImage;
	public Text chanllegeText;
	public Text CountDownText;
    /// <summary>
    /// Shown only while the countdown in CountDownText runs. The detail window and arena items hold
    /// matching lists.
    /// </summary>
    public List<GameObject> onCountDownShowList;
    /// <summary>
    /// This list and notFreeChanllengeListShowList switch between the free-challenge and
    /// paid-challenge layouts. currencyImage belongs to the paid case.
    /// </summary>
    public List<GameObject> freeChanllengeListShowList;
	public List<GameObject> notFreeChanllengeListShowList;
	public WCGGGUIMonoCommonItemGrid minRewardGridMono;
	public WCGGGUIMonoCommonItemGrid maxRewardGridMono;
	/// <summary>
	/// Each of the min and max rewards has a press object, a click object and its own press-state
	/// item grid, separate from minRewardGridMono and maxRewardGridMono.
	/// </summary>
	public GameObject btnPreseMinReward;
	public GameObject btnPreseMaxReward;
	public GameObject btnClickMinReward;
	public GameObject btnClickMaxReward;
	public WCGGGUIMonoCommonItemGrid btnPressMinRewardGridMono;
	public WCGGGUIMonoCommonItemGrid btnPressMaxRewardGridMono;
	public Text textMaxRewardConditonText;
}
public class WCGGGUIMonoEquitableArenaDetail : _AALBasicUIWndMono
{

	public GameObject contineFightBtn;
	public GameObject getRewardBtn;
	public GameObject closeBtn;
	public Text winNumScaleText;
	public Text winNumText;
	public Text equitableArenaName;
	public Text equitableArenaDesc;
	public RawImage chanllegeImage;
	public Text CountDownText;
	public WCGGGUIMonoCommonItemGrid nextWinRewardGridMono;
	public WCGGGUIMonoCommonItemGrid alreadyHaveRewardGridMono;
	public List<GameObject> chanllengeCompeleteShowList;
	public List<GameObject> chanllengeNotCompeleteShowList;
    public List<GameObject> onCountDownShowList;
    public WCGGGUIMonoEquitableArenaFailGrid equitableArenaFailGridMono;
	/// <summary>
	/// A plain float set in the inspector. Its unit follows whatever reads it.
	/// </summary>
	public float singleLatticeLenght;
	public RectTransform WinNumSliderRect;
	public RectTransform WinNumSliderRealRect;
}
public class WCGGGUIMonoEquitableArenaFailGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoEquitableArenaFailItem>
{
	public Animation anim;
}
public class WCGGGUIMonoEquitableArenaFailItem : _TALUGUIMonoGridItem
{
	public List<GameObject> failShowList;
	public List<GameObject> notFailShowList;
}

/// <summary>
/// Has no members of its own. The generic argument alone fixes the item type the container creates.
/// </summary>
public class WCGGGUIMonoEquitableArenaGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoEquitableArenaItem>
{


}
public class WCGGGUIMonoEquitableArenaItem : _TALUGUIMonoGridItem
{
	public WCGGGUIMonoCommonItemGrid maxRewardGridMono;
	public WCGGGUIMonoCommonItemGrid nextWinRewardGridMono;
	public WCGGGUIMonoCommonItemGrid alreadyHaveRewardGridMono;
	public Text chanllegeText;
	public GameObject fightBtn;
	public GameObject detailBtn;
	public Text equitableArenaName;
	public Text equitableArenaDesc;
	public RawImage chanllegeImage;
	public Image currencyImage;
	public Text CountDownText;
	public List<GameObject> freeChanllengeListShowList;
	public List<GameObject> notFreeChanllengeListShowList;
	public Animation anim;
	public Slider winNumSlider;
	public Text winNumScaleText;
	public List<GameObject> onCountDownShowList;
	public Text winNumText;
}
/// <summary>
/// Loaded from the battle bundle rather than the game_gui bundle.
/// </summary>
public class WCGGGUIMonoBattleCommunication : _AALBasicUIWndMono
{


	public static string assetPath   {
		get {
            return "gui/battle.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_battle_communication";
        }
    }
	public List<WCGGGUIBattleCommunicationTabMono> monoTabList;
	public WCGGGUIMonoCommonSelectButtonGrid monoQuickMessageGrid;
	public WCGGGUIMonoFaceList monoFaceWnd;
	/// <summary>
	/// The tab type set in the inspector. It is matched against the type field of the monoTabList
	/// entries.
	/// </summary>
	public EWCGBattleCommunicationType defaultShowTab;
	public GameObject btnClose;

}
/// <summary>
/// Serializable so that Unity can edit it inline inside monoTabList. It pairs one communication
/// type with its toggle.
/// </summary>
[System.Serializable]
public class WCGGGUIBattleCommunicationTabMono
{

	public EWCGBattleCommunicationType type;
	public WCGGGUIMonoCommonToggle monoTab;
}
public class WCGGGUIMonoBattleFace : _AALBasicUIWndMono
{


	public static string assetPath    {
		get {
            return "gui/battle.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_battle_face";
        }
    }
	/// <summary>
	/// Own-side and enemy-side faces are kept in separate lists so that each side can be driven
	/// independently.
	/// </summary>
	public List<WCGGGUIMonoBattleFaceItem> monoSelfCampFaceList;
	public List<WCGGGUIMonoBattleFaceItem> monoEnemyCampFaceList;
}
/// <summary>
/// Serializable for inline editing in battleFaceList. The groupID compared in setColor comes from
/// the base class WCGBaseGroupColorInfo.
/// </summary>
[System.Serializable]
public class WCGGGUIMonoBattleFaceGroupColorInfo : WCGBaseGroupColorInfo
{
	public List<GameObject> colorGoList;
}
public class WCGGGUIMonoBattleFaceItem : _TALUGUIMonoGridItem
{

	public RectTransform rectFace;
	public Animation animAppear;
	public List<WCGGGUIMonoBattleFaceGroupColorInfo> battleFaceList;

	/// <summary>
	/// Enables the colorGoList of every entry whose groupID equals _groupID and disables the
	/// others. For example, with entries for groups 1 and 2, setColor(2) hides group 1's objects
	/// and shows group 2's. If no entry matches, every list is hidden. If two entries share the id,
	/// both are shown.
	/// </summary>
	public void setColor( long _groupID )
	{
		// A null list returns at once, so any colour objects keep whatever state they already had.
		if ( battleFaceList == null ) {
			return ;
		}
		
		WCGGGUIMonoBattleFaceGroupColorInfo _temp;
		for (int i = 0; i < battleFaceList.Count; i++ ) {
			_temp = battleFaceList[i] ;
			// A null entry is skipped and its objects are left untouched, while the rest of the
			// list is still processed.
			if ( _temp == null ) {
				continue ;
			}
			ALUGUICommon.setGameObjEnable( _temp.colorGoList , _temp.groupID == _groupID );
		}
	}
}
public class WCGGGUIMonoBattleQuickMessageNotice : _AALBasicUIWndMono
{


	public static string assetPath    {
		get {
            return "gui/battle.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_quick_message_notice" ;
        }
    }
	/// <summary>
	/// monoTempleteNoticeItem is a template item kept next to the grid.
	/// </summary>
	public WCGGGUIMonoBattleQuickMessageNoticeGrid monoMessageGrid;
	public WCGGGUIMonoBattleQuickMessageNoticeItem monoTempleteNoticeItem;
}
public class WCGGGUIMonoBattleQuickMessageNoticeGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoBattleQuickMessageNoticeItem >{
	
	
}
/// <summary>
/// Serializable for inline editing in groupColorInfo. groupID is inherited, as in the battle face
/// colour info.
/// </summary>
[System.Serializable]
public class WCGGGUIMonoBattleQuickMessageGroupColorInfo : WCGBaseGroupColorInfo
{
	public List<GameObject> colorGoList;
}
public class WCGGGUIMonoBattleQuickMessageNoticeItem : _TALUGUIMonoGridItem
{
	public Animation anim;
	/// <summary>
	/// A float set in the inspector that is kept next to anim. It is not read within this class.
	/// </summary>
	public float appear_anim_time;
	public WCGGGUIMonoPlayerIcon playerIcon;
	public Text txtMessage;
	public WCGTextSizeFixMono messageTextSizeFix;
	public List<WCGGGUIMonoBattleQuickMessageGroupColorInfo> groupColorInfo;

	/// <summary>
	/// Works the same way as the battle face setColor: entries matching _groupID are shown, all
	/// others hidden, and null entries skipped. Calling setColor(5) on a list with groups 3 and 5
	/// hides the first entry and shows the second.
	/// </summary>
	public void setColor( long _groupID )
	{
		if ( groupColorInfo == null ) {
			return ;
		}
		
		WCGGGUIMonoBattleQuickMessageGroupColorInfo _temp;
		for (int i = 0; i < groupColorInfo.Count; i++ ) {
			_temp = groupColorInfo[i] ;
			if ( _temp == null ) {
				continue ;
			}
			ALUGUICommon.setGameObjEnable( _temp.colorGoList , _temp.groupID == _groupID );
		}
	}
}
public class WCGGGUIMonoFaceList : _AALBasicUIWndMono
{

	public WCGGGUIMonoCommonSelectButtonGrid monoFaceGrid;
	/// <summary>
	/// A toggle kept alongside the face selection grid in the same sub-window.
	/// </summary>
	public WCGGGUIMonoCommonToggle monoDisableReceive;
}
/// <summary>
/// Shares the game_gui bundle. content and CountDowntext are filled by whatever opens the window.
/// </summary>
public class WCGGGUIMonoForbidMatch : _AALBasicUIWndMono
{


	public static string assetPath   {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_forbid_match";
        }
    }
	public GameObject btnClose;
	public Text content;
	public Text CountDowntext;
}
public class WCGGGUIMonoAddFriend : _AALBasicUIWndMono
{


	public static string assetPath    {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_friend_add";
        }
    }
	/// <summary>
	/// Text input for the add-friend search. The application and recommendation grids sit alongside
	/// it.
	/// </summary>
	public InputField inputCommond;
	public GameObject btnApp;
	public WCGGGUIMonoFriendAppGrid monoApp;
	public WCGGGUIMonoFriendRecommandGrid monoRecommand;
	public GameObject btnClose;
	public GameObject btnQuit;
	/// <summary>
	/// The no-item tip object, kept apart from both grids.
	/// </summary>
	public GameObject goNoItemTip;
}
/// <summary>
/// A custom container that holds two template entries, one for the player's own messages and one
/// for other players' messages, plus a scrollbar.
/// </summary>
public class WCGGGUIMonoChatContentGrid : _TALUGUIMonoCustomContainerWnd
{

	public WCGGGUIMonoFriendChatContent monoTmpChatSelf;
	public WCGGGUIMonoFriendChatContent monoTmpChatOther;
	public GameObject goNoSelectFriendMark;
	public Scrollbar chatGridScrollBar;
}
public class WCGGGUIMonoFriend : _AALBasicUIWndMono
{


	public static string assetPath	    {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_friend";
        }
    }
	public GameObject btnReturn;
	public Text txtFriendCount;
	public WCGGGUIMonoFriendGrid monoFriend;
	public GameObject btnAddFriend;
	public GameObject btnEditor;
	public GameObject btnComplete;
	public WCGGGUIMonoCommonRedTip monoFriendAppRedTip;
	/// <summary>
	/// The chat text input. btnSend, btnInputCheck and monoVoiceInput sit alongside it.
	/// </summary>
	public InputField inputText;
	public GameObject btnInputCheck;
	public GameObject btnSend;
	public WCGGGUIMonoFriendChatGrid monoChatGrid;
	public WCGGGUIMonoFriendChatItem monoTempleteChat;
	public Text txtChatObjName;
	public GameObject goNoSelectFriendMark;
	public GameObject btnRecall;
	public Transform parentPlatformFriendInvite;
	public List<WCGGGUIPlatformFriendInviteBtnData> platformInviteBtnAssetList;
	public WCGGGUIMonoVoiceInput monoVoiceInput;

	/// <summary>
	/// A scratch field reused by every call to getPlatformInviteBtnAssetPathInfo. After a call it
	/// still refers to the last entry that was examined.
	/// </summary>
	private WCGGGUIPlatformFriendInviteBtnData tempAssetData;
	/// <summary>
	/// Searches platformInviteBtnAssetList in order and returns the path info of the first usable
	/// entry whose platformType equals _type, or null if none matches.
	/// </summary>
	public WCGCommonAssetPathInfo getPlatformInviteBtnAssetPathInfo( EWCGAppLoginPlatformType _type ) {
		// The NONE platform never gets an invite button, and a null list means no platform has
		// one, so both return null without searching.
		if ( this.platformInviteBtnAssetList == null || _type == EWCGAppLoginPlatformType.NONE) {
			return null ;
		}

		for (int i = 0; i < this.platformInviteBtnAssetList.Count; i++) {
			tempAssetData = this.platformInviteBtnAssetList[ i ];
			// An entry is usable only if it and its path info exist and both assetPath and
			// wndObjName are non-empty. Unusable entries are skipped even when their platform
			// matches. For example, if the first entry for a platform has an empty wndObjName, a
			// later entry for the same platform is returned instead.
			if ( tempAssetData == null || tempAssetData.asset_path_info == null || string.IsNullOrEmpty( tempAssetData.asset_path_info.assetPath ) || string.IsNullOrEmpty( tempAssetData.asset_path_info.wndObjName ) ) {
				continue;
			}

			if ( tempAssetData.platformType == _type) {
				return tempAssetData.asset_path_info;
			}
		}
		return null;
	}
}
public class WCGGGUIMonoFriendAppGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoFriendAppItem>
{


}
/// <summary>
/// Adds reject, detail and agree buttons to the shared friend item base, which supplies the
/// animation and icons.
/// </summary>
public class WCGGGUIMonoFriendAppItem : WCGGGUIMonoFriendBaseItem
{


	public RectTransform rectAppMark;
	public GameObject btnRefuse;
	public GameObject btnDetail;
	public GameObject btnAgres;
}
/// <summary>
/// Base item shared by the application and recommendation entries. It holds both an Animator and an
/// Animation, along with the animTime float.
/// </summary>
public class WCGGGUIMonoFriendBaseItem : _TALUGUIMonoGridItem
{

	public Animator animator;
	public Animation anim;
	public float animTime;
	public WCGGGUIMonoPlayerIcon monoPlayerIcon;
	public WCGGGUIMonoGradeIcon monoGradeIcon;
}
/// <summary>
/// Serializable so each entry can be edited inline in showDataList. It names the objects to show
/// and to hide for one chat message type.
/// </summary>
[System.Serializable]
public class WCGChatMsgTypeShow
{

	public EWCGChatMsgType msgType;
	public List<GameObject> showList;
	public List<GameObject> hideList;
}
/// <summary>
/// A plain serializable class embedded as a field, not a component. Its data is stored on the chat
/// content item that holds it.
/// </summary>
[System.Serializable]
public class TransformSizeFixMono
{

	public RectTransform followRectTrans;
	public Text textObj;
	public float forceWidth;
	public float additionHeight;
	
	/// <summary>
	/// Sets the rect width to forceWidth, then sets its height to the text's preferred height plus
	/// additionHeight. For example, a preferredHeight of 58 with an additionHeight of 20 gives a
	/// height of 78. SetSizeWithCurrentAnchors changes the size while keeping the current anchors.
	/// </summary>
	public void fixTransformSize()
	{
		// With either reference missing, nothing is resized and the rect keeps its previous size.
		if ( null == this.textObj || null == this.followRectTrans ) {
			return ;
		}
		
		this.followRectTrans.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal , this.forceWidth );
		this.followRectTrans.SetSizeWithCurrentAnchors( RectTransform.Axis.Vertical , this.textObj.preferredHeight + this.additionHeight );
	}
}
public class WCGGGUIMonoFriendChatContent : _TALUGUIMonoGridItem
{

	public WCGGGUIMonoPlayerIcon monoPlayerIcon;
	public Text txtContent;
	public Text txtTime;
	public TransformSizeFixMono transformSizeFix;
	public GameObject btnPlayAudio;
	public List<WCGChatMsgTypeShow> showDataList;
	public List<GameObject> audioPlayShow;
	public List<GameObject> audioPlayHide;
	public Text txtAudioTime;
	public GameObject unreadMark;

	/// <summary>
	/// Returns the first non-null showDataList entry whose msgType equals _msgType. It returns null
	/// when the list is null or no entry matches, so callers must handle a missing configuration.
	/// </summary>
	public WCGChatMsgTypeShow getChatMsgTypeShow( EWCGChatMsgType _msgType ) {
		if ( this.showDataList == null ) {
			return null ;
		}
	
		WCGChatMsgTypeShow _temp = null;
		for (int i = 0; i < this.showDataList.Count; i++) {
			_temp = this.showDataList[ i ];
			if ( _temp == null ) {
				continue;
			}
			if ( _temp.msgType == _msgType) {
				return _temp;
			}
		}
	
		return null;
	}
}

public class WCGGGUIMonoFriendChatGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoFriendChatItem>
{

	/// <summary>
	/// A scrollbar kept on the chat grid itself, like the one on the custom chat content grid.
	/// </summary>
	public Scrollbar chatGridScrollBar;
}
public class WCGGGUIMonoFriendChatItem : _TALUGUIMonoGridItem
{

	/// <summary>
	/// Each chat row holds both a self layout and an other-player layout. The two content monos
	/// carry the data for each side.
	/// </summary>
	public GameObject rectSelfChat;
	public GameObject rectOtherChat;
	public WCGGGUIMonoFriendChatContent monoSelfChat;
	public WCGGGUIMonoFriendChatContent monoOtherChat;
}
public class WCGGGUIMonoFriendGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoFriendItem>
{

	public RectTransform rectNonFriendMark;
}
/// <summary>
/// Serializable so entries can be edited inline. It pairs one user state with the colour for that
/// state.
/// </summary>
[System.Serializable]
public class WCGPlayerStateColorCfg
{

	public Color color;
	public EWCGUserState state;
}

/// <summary>
/// Derives from the common toggle rather than directly from the grid item base, so a friend row
/// also acts as a toggle.
/// </summary>
public class WCGGGUIMonoFriendItem : WCGGGUIMonoCommonToggle
{

	public WCGGGUIMonoFriendBaseItem monoFriendBase;
	public GameObject btnDelect;
	public GameObject btnDetial;
	public Text txtPlayerState;
	public List<WCGPlayerStateColorCfg> playerStateColorCfgList;
	/// <summary>
	/// A separate colour kept outside playerStateColorCfgList.
	/// </summary>
	public Color offlineColor;

	/// <summary>
	/// Returns the first non-null entry whose state equals _state, or null if the list is missing
	/// or has no entry for that state. Only the first entry for a duplicated state is ever
	/// returned.
	/// </summary>
	public WCGPlayerStateColorCfg getPlayerStateColor( EWCGUserState _state ) {
		if ( this.playerStateColorCfgList == null ) {
			return null ;
		}
	
		WCGPlayerStateColorCfg _temp = null;
		for (int i = 0; i < this.playerStateColorCfgList.Count; i++) {
			_temp = this.playerStateColorCfgList[i];
	
			if ( _temp == null ) {
				continue;
			}
			
			if ( _temp.state == _state) {
				return _temp;
			}
		}
	
		return null;
	}
}
public class WCGGGUIMonoFriendList : _AALBasicUIWndMono
{


	public static string assetPath    {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_friend_list";
        }
    }
	public RectTransform rectNonFriendMark;
	public WCGGGUIMonoFriendGrid monoFriend;
}
public class WCGGGUIMonoFriendPK : _AALBasicUIWndMono
{


	public static string assetPath    {
		get {
            return "gui/game_gui.unity3d";
        }
    }

	public static string objName {
		get {
            return "win_friend_pk";
        }
    }
	/// <summary>
	/// The window holds only a cancel button besides its load properties.
	/// </summary>
	public GameObject btnCancel;
}
/// <summary>
/// Has no static load properties. Its path info comes from the platformInviteBtnAssetList entries
/// searched in the friend window.
/// </summary>
public class WCGGGUIMonoFriendPlatformInviteBtn : _AALBasicUIWndMono
{

	public GameObject btnInvite;
}
public class WCGGGUIMonoFriendRecommandGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoFriendRecommandItem>
{


}
public class WCGGGUIMonoFriendRecommandItem : WCGGGUIMonoFriendBaseItem
{


	public GameObject btnDelect;
	public GameObject btnDetail;
	public GameObject btnApp;
}
public class WCGGGUIMonoChangeGuildIcon : _AALBasicUIWndMono
{

	public GameObject btnClose;
	public GameObject btnComfirm;
	public GameObject btnChanged;
	/// <summary>
	/// The name, manifesto, icon and national icon windows each hold a common battle resource item
	/// next to their confirm button.
	/// </summary>
	public WCGGGUIMonoCommonBattleResItem monoResItem;
	public WCGGGUIMonoCommonSelectButtonGrid monoIconGrid;
}
public class WCGGGUIMonoChangeGuildManifesto : _AALBasicUIWndMono
{

	public GameObject btnClose;
	public InputField inputName;
	public GameObject btnComfirm;
	public WCGGGUIMonoCommonBattleResItem monoResItem;
	/// <summary>
	/// A text field beside the name input, used for the input tip.
	/// </summary>
	public Text txtInputTip;
}
public class WCGGGUIMonoChangeGuildName : _AALBasicUIWndMono
{

	public GameObject btnClose;
	public InputField inputName;
	public GameObject btnComfirm;
	public WCGGGUIMonoCommonBattleResItem monoResItem;
	public Text txtInputTip;
}
public class WCGGGUIMonoChangeGuildNationalIcon : _AALBasicUIWndMono
{

	public GameObject btnClose;
	public GameObject btnComfirm;
	public GameObject btnChanged;
	public WCGGGUIMonoCommonBattleResItem monoResItem;
	public WCGGGUIMonoCommonSelectButtonGrid monoIconGrid;
}
public class WCGGGUIMonoDonateSelectCard : _AALBasicUIWndMono
{


	public static string assetPath        {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_guild_donate_select_card";
        }
    }
	public GameObject btnReturn;
	public WCGGGUIMonoDonateSelectRaceCard monoRaceCard;
	public GameObject btnLockRaceTip;
}
/// <summary>
/// Race tabs and race card data are kept in two separate lists. unSelectCardShow and selectCardShow
/// switch the view between no card chosen and a card chosen.
/// </summary>
public class WCGGGUIMonoDonateSelectRaceCard : _AALBasicUIWndMono
{

	public List<WCGGGUIMonoCommonRaceTabItem> monoRaceTabList;
	public List<WCGGUIRaceCardData> raceCardGridList;
	public Text txtUnlockCardNum;
	public GameObject btnConfirmDonate;
	public List<GameObject> unSelectCardShow;
	public List<GameObject> selectCardShow;
}
public class WCGGGUIMonoGuildApply : _AALBasicUIWndMono
{



	public static string assetPath    {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_guild_apply_list";
        }
    }
	public WCGGGUIMonoGuildApplyGrid monoApplyGrid;
	public GameObject btnClose;
}
/// <summary>
/// Unlike most grids here, this derives from the grid window base rather than the container base.
/// rectNonMark is kept alongside it.
/// </summary>
public class WCGGGUIMonoGuildApplyGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoGuildApplyItem>
{

	public RectTransform rectNonMark;
}
public class WCGGGUIMonoGuildApplyItem : _TALUGUIMonoGridItem
{


	public WCGGGUIMonoPlayerIcon monoPlayerIcon;
	public WCGGGUIMonoGradeIcon monoGradeIcon;
	public Text txtPlayerLevel;
	public GameObject btnReject;
	public GameObject btnAgres;
}
public class WCGGGUIMonoGuildDonate : _AALBasicUIWndMono
{



	public static string assetPath    {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_guild_donate";
        }
    }
	public Animation anim;
	public WCGGGUIMonoGuildDonateReqGrid monoDonateReqGrid;
	public Text txtDonatePoint;
	public GameObject btnDonateLog;
	public GameObject btnReqDonate;
	public Text txtReqDonateCDTime;
	/// <summary>
	/// Shown when a donation request cannot be made. txtReqDonateCDTime sits next to it.
	/// </summary>
	public List<GameObject> disableReqDonateShow;
	public WCGGGUIMonoGuildPlayerLevel monoPlayerLevel;
	/// <summary>
	/// Gold and experience each have their own effect parent, particle prefab, window cache parent,
	/// particle mono, and tip parent with a number tip.
	/// </summary>
	public Transform goldSfxParent;
	public RectTransform goldParticlePrefab;

	public Transform expSfxParent;
	public RectTransform expParticlePrefab;

	public Transform goldParticleWndCacheParent;
	public Transform expParticleWndCacheParent;

	public WCGGGUIMonoBaseParticle goldParticleMono;
	public WCGGGUIMonoBaseParticle expParticleMono;

	public Transform goldTipParent;
	public WCGGGUIMonoCommonNumTip monoGoldAddTip;

	public Transform expTipParent;
	public WCGGGUIMonoCommonNumTip monoExpAddTip;
}
/// <summary>
/// Uses the same game_gui bundle. It holds only the log grid and a close button.
/// </summary>
public class WCGGGUIMonoGuildDonateLog : _AALBasicUIWndMono
{

	

	public static string  assetPath    {
		get {
            return "gui/game_gui.unity3d";
        }
    }
	public static string objName {
		get {
            return "win_guild_donate_log";
        }
    }
	public WCGGGUIMonoGuildDonateLogGrid monoDonateLogGrid;
	public GameObject btnClose;
}
