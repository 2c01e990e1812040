/*
 * Holds references to the UI pieces of many game windows: summon stones, settings, feedback,
 * tasks, test battles, tutorials and loading. Almost every type is a set of public fields that
 * nothing in these classes assigns, so they must be filled in from outside before use. Window
 * types that declare them expose static assetPath and objName properties, which pair a bundle path
 * with an object name and can be read without an instance. The real logic is small: LocateX moves
 * a marker rect, getQualityTagAssetPathInfo finds asset info by quality, an enum comparer supports
 * hashed lookups, and two singletons forward audio calls to whatever object was last registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Detail panel for one summon stone, covering its name, icon, possible contents, unlock timers,
/// cost text, speed-up items and progress bar. Its only behaviour is LocateX, which moves
/// transForLocate to a preset position chosen by number.
/// </summary>
public class WCGGGUIMonoSummonStoneDetai : GarvaFen._AALBasicUIWndMono
{
    public UnityEngine.UI.Text txtStoneName;
    public UnityEngine.UI.RawImage imgStoneIcon;
    public WCGGGUIMonoShopBoxGoodsRandomGrid monoItemGrid;
    public UnityEngine.GameObject btnBeginUnlock;
    public UnityEngine.UI.Text txtTotalUnlockTime;
    public UnityEngine.UI.Text txtUnlockingCD;
    public UnityEngine.GameObject btnAKeyOpen;//Video Reward
    public UnityEngine.UI.Text txtAKeyOpenCostNum;
    public UnityEngine.GameObject btnOpen;
    public UnityEngine.GameObject btnContinueUnlock;//Video Reward continue is to do opening

    public UnityEngine.GameObject btnClose;

    public UnityEngine.Color colorForDiamondEnough;
    public UnityEngine.Color colorForDiamondNotEnough;

    public UnityEngine.RectTransform transForLocate;
    /// <summary>
    /// Each entry pairs a pos number with a RectTransform whose anchoredPosition LocateX copies
    /// onto transForLocate.
    /// </summary>
    public List<WCGGGUISummonDetailPosToLocationInfo> posToLocationList;//change by the player choose different speedup


    public List<WCGGGUIMonoSummonSpeedItem> monoSpeedItems;
    public UnityEngine.Animation animSpeed;//ani for AKeyOpen or Speedup
    public float animSpeedDuration;//for  waiting time to show text

    /// <summary>
    /// Pairs each summon stone state with the objects listed for that state, using the serializable
    /// SummonStoneStateShowInfo class defined below.
    /// </summary>
    public List<SummonStoneStateShowInfo> stateToGoListInfoList;

    //other unlocking
    public UnityEngine.GameObject goOtherUnlocking;

    //vip
    public List<UnityEngine.GameObject> goShowListVIP;
    public List<UnityEngine.GameObject> goShowListNotVIP;


    //progress bar
    public UnityEngine.UI.Slider progressSlider;
    public UnityEngine.RectTransform progressPoint;//particl
    public List<SummonSpeedUpAnim> speedUpAnimList; //for quickly.


  

    /// <summary>
    /// Scans every entry in posToLocationList and copies the matching entry's anchored position
    /// onto transForLocate. The loop does not stop at a match, so if two entries share a pos the
    /// later one wins. Example: entries with pos 1, 2 and 3 and _pos = 2 put the marker at entry
    /// 2's position. With no match, the marker stays where it was.
    /// </summary>
    public void LocateX(int _pos)
    {//change to anchoredPostion if ObjCenter change can use anchor
        // If either reference is unset the call does nothing, so it can run before the panel is
        // wired up without throwing.
        if (transForLocate == null || posToLocationList == null)
            return;
        for (int i = 0; i < posToLocationList.Count; i++)
        {
            // Null list entries are skipped, so gaps left in the list do not throw here.
            if (posToLocationList[i] != null && posToLocationList[i].pos == _pos)
            {
                // Only the anchored position is copied. Size, rotation and parent of
                // transForLocate stay as they were.
                transForLocate.anchoredPosition = posToLocationList[i].trans.anchoredPosition;
            }
        }
    }
}
public class WCGGGUIMonoSummonStoneFlyParticle : GarvaFen._AALBasicUIWndMono
{
}
public class WCGGGUIMonoSummonStoneGrid : GarvaFen._TALUGUIMonoContainerWnd<WCGGGUIMonoSummonStoneItem>
{
}
/// <summary>
/// Serializable so that lists of this class, as in the detail panel and the stone item, can be
/// stored as plain state-to-objects pairs.
/// </summary>
[Serializable]

public class SummonStoneStateShowInfo
{
    public EWCGSummonStoneState state;
    public List<GameObject> goShowList;
}
/// <summary>
/// One stone entry inside WCGGGUIMonoSummonStoneGrid, with its own timer, cost and state-object
/// texts. Unlike the detail panel, it shows progress through an Image and has an Animator for state
/// changes.
/// </summary>
public class WCGGGUIMonoSummonStoneItem : GarvaFen._AALBasicUIWndMono
{
    public UnityEngine.UI.RawImage imgIcon;
    public UnityEngine.UI.Text txtName;
    public UnityEngine.UI.Text txtTotalUnlockTime;
    public UnityEngine.UI.Text txtUnlockingCD;
    public UnityEngine.UI.Image imgUnlockingPro;
    public UnityEngine.UI.Text txtAKeyOpenCostNum;
    public UnityEngine.GameObject btnClick;

    public List<SummonStoneStateShowInfo> stateToGoListInfoList;

    public UnityEngine.Animator animState;
}
public class WCGGGUIMonoSummonStoneTowerScoreGrid : GarvaFen._TALUGUIMonoContainerWnd<WCGGGUIMonoSummonStoneTowerScoreItem>
{
}
public class WCGGGUIMonoSummonStoneTowerScoreItem : GarvaFen._AALBasicUIWndMono
{
    public UnityEngine.GameObject goHoldShow;//enough and holding

    public UnityEngine.RectTransform transForParticleEndPos;
}
/// <summary>
/// Top window of the summon stone screen, joining the stone grid, the single detail panel and a
/// score slider.
/// </summary>
public class WCGGGUIMonoSummonStoneView : GarvaFen._AALBasicUIWndMono
{
    /// <summary>
    /// Both static properties return fixed strings, so a caller can find the window's asset before
    /// any instance exists. Most windows in this file share this bundle path; the test battle and
    /// tutorial windows use other bundles.
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_summon_stone_view";
        }
    }

    public WCGGGUIMonoSummonStoneGrid summonStoneGrid;
    public WCGGGUIMonoSummonStoneDetai summonStoneDetail;

    public UnityEngine.UI.Slider sldSummonScore;

    public UnityEngine.GameObject goFullTip;//Unlock has reach limit.
}
/// <summary>
/// Options window where each setting appears both as Toggle fields (on/off, or high/mid/low for
/// quality) and as separate GameObject buttons.
/// </summary>
public class WCGGGUIMonoSetOption : GarvaFen._AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_setoption";
        }
    }

    //image quality
    public UnityEngine.UI.Toggle qualityHight;
    public UnityEngine.UI.Toggle qualityMid;
    public UnityEngine.UI.Toggle qualityLow;

    //battle fog
    public UnityEngine.UI.Toggle battleFogOn;
    public UnityEngine.UI.Toggle battleFogOff;

    //object shaow
    public UnityEngine.UI.Toggle objectShadowOn;
    public UnityEngine.UI.Toggle objectShadowOff;

    //unit effects
    public UnityEngine.UI.Toggle unitEffectsOn;
    public UnityEngine.UI.Toggle unitEffectsOff;

    /// <summary>
    /// These button objects match the Toggle fields above one for one, for example qualityHightBtn
    /// with qualityHight and battleFogOffBtn with battleFogOff.
    /// </summary>
    public UnityEngine.GameObject qualityHightBtn;
    public UnityEngine.GameObject qualityMidBtn;
    public UnityEngine.GameObject qualityLowBtn;

    public UnityEngine.GameObject battleFogOnBtn;
    public UnityEngine.GameObject battleFogOffBtn;

    public UnityEngine.GameObject objectShadowOnBtn;
    public UnityEngine.GameObject objectShadowOffBtn;

    public UnityEngine.GameObject unitEffectsOnBtn;
    public UnityEngine.GameObject unitEffectsOffBtn;

    public UnityEngine.GameObject closeBtn;

    public UnityEngine.GameObject btnQuit;
    public UnityEngine.GameObject btnBindGuest;
    public UnityEngine.GameObject btnLogout;
    public UnityEngine.GameObject quiteAppBtn;

    //Battle Audio Switch
    public List<WCGGGUIMonoCommonAudioSwitchTabItem> audioTabList;//ui data
    //FPS
    public List<WCGGGUIMonoCommonUsingThreadTabItem> usingThreadTabList;
    public List<WCGGGUIMonoCommonHighFrameSwitchTabItem> highFrameTabList;
    //battle card
    public List<WCGGGUIMonoCommonShowBattleCardLevelTabItem> showBattleCardLevelList;

    public UnityEngine.GameObject btnChgLangeage;
    public UnityEngine.UI.Text txtLanguage;
    public UnityEngine.GameObject btnNotice;

    //发邮件
    public UnityEngine.GameObject btnCustomerService;
    public UnityEngine.UI.Text txtCustomerServiceEmail;

    public UnityEngine.GameObject btnQuickMessage;//快捷信息
}
/// <summary>
/// Settings shell window whose tabList entries each carry an EWCGSettingsType, which lets a tab be
/// matched to its settings page.
/// </summary>
public class WCGGGUIMonoSettings : GarvaFen._AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_setting";
        }
    }

    public List<WCGGGUIMonoSettingsTab> tabList;

    public UnityEngine.GameObject returnBtn;

    public UnityEngine.GameObject userSDK;
}
public class WCGGGUIMonoSettingsBasic : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_set_normal";
        }
    }

    /// <summary>
    /// Each on/off option is a two-state WCGGGUIMonoCommonDoubleSwitch rather than a pair of
    /// toggles, unlike WCGGGUIMonoSetOption.
    /// </summary>
    public WCGGGUIMonoCommonDoubleSwitch audioSwitching;
    public WCGGGUIMonoCommonDoubleSwitch bgAudioSwitching;
    public WCGGGUIMonoCommonDoubleSwitch frameSwitching;
    public WCGGGUIMonoCommonDoubleSwitch actorClaritySwitching;
    public WCGGGUIMonoCommonDoubleSwitch showBattleActorLevelSwitching;

    public UnityEngine.GameObject languageBtn;
    public UnityEngine.UI.Text languageText;

    public UnityEngine.GameObject customerServiceBtn;
    public UnityEngine.GameObject bindAccountBtn;
    public UnityEngine.GameObject signOutbtn;

    public UnityEngine.UI.Text serviceEmail;
    public UnityEngine.GameObject serviceEmailRoot;
}
/// <summary>
/// Feedback form with a content field, a contact field, a row of contact option icons and two
/// commit buttons.
/// </summary>
public class WCGGGUIMonoSettingsFeedback : GarvaFen._AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_set_feedback";
        }
    }

    public UnityEngine.UI.InputField contentInput;
    public UnityEngine.UI.InputField contactInput;
    public List<WCGGGUIMonoSettingsFeedbackIcon> contactList;

    /// <summary>
    /// Two separate button objects stand for the commit states, one for when commit is not allowed
    /// and one for when it is.
    /// </summary>
    public UnityEngine.GameObject cannotCommitBtn;
    public UnityEngine.GameObject canCommitBtn;

    public UnityEngine.Animation warningAnim;
}
/// <summary>
/// One contact option in the feedback form. Its long id identifies the option, and selectedGO marks
/// it as chosen.
/// </summary>
public class WCGGGUIMonoSettingsFeedbackIcon : GarvaFen._AALBasicUIWndMono
{
    public long id;
    public UnityEngine.GameObject clickBtn;
    public UnityEngine.GameObject selectedGO;
}
public class WCGGGUIMonoSettingsPush : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_set_push";
        }
    }

    /// <summary>
    /// One two-state switch per push option; subSettingsRoot is the parent object of the nested
    /// options.
    /// </summary>
    public List<WCGGGUIMonoCommonDoubleSwitch> switchList;

    public UnityEngine.GameObject subSettingsRoot;

}
/// <summary>
/// Adds an EWCGSettingsType to the common tab so that WCGGGUIMonoSettings can tell its tabs apart.
/// </summary>
public class WCGGGUIMonoSettingsTab : WCGGGUIMonoCommonTab
{
    public EWCGSettingsType type;
}
public class WCGGGUIMonoSettingsVideo : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_replaykit";
        }
    }

    /// <summary>
    /// Root of the replay recording options, with one switch for recording and one for automatic
    /// recording.
    /// </summary>
    public UnityEngine.GameObject replayKitRoot;
    public WCGGGUIMonoCommonDoubleSwitch replayKitSwitching;
    public WCGGGUIMonoCommonDoubleSwitch autoRecordSwitching;
}

public class WCGGGUIMonoFpsAndPing : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_battle_FpsAndPing";
        }
    }
    /// <summary>
    /// Sprites and text colours are held as two independent lists next to the FPS and ping texts.
    /// </summary>
    public List<SpriteRenderer> spriteList;
    public List<UnityEngine.Color> textColor;
    public UnityEngine.UI.Text fpsText;
    public UnityEngine.UI.Text pingText;
}

public class WCGGGUIMonoLanguageSelect : GarvaFen._AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_language";
        }
    }
    public UnityEngine.GameObject btnClose;
    public WCGGGUIMonoCommonSelectButtonGrid monoGrid;
}
/// <summary>
/// Loading overlay driven by an Animator, with an expandTime float and a logo that loads its
/// texture through WCGAGUIMonoAutoLoadTexture.
/// </summary>
public class WCGGGUIMonoLoadingMist : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_loading_mist";
        }
    }

	public UnityEngine.Animator anim;
    public float expandTime;
    public WCGAGUIMonoAutoLoadTexture autoLoadLogo;
}
public class WCGGGUIMonoSetPlayerName : GarvaFen._AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_set_name";
        }
    }
    public UnityEngine.GameObject btnClose;
    public WCGGGUIMonoChangePlayerName monoChangedName;
}
/// <summary>
/// Box detail popup. The two show lists hold the objects for the opened and the not-yet-opened
/// state of the box.
/// </summary>
public class WCGGGUIMonoBoxDetail : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_task_active_box_detail";
        }
    }
    public UnityEngine.GameObject btnClose;
    public UnityEngine.UI.Text txtName;
    public UnityEngine.UI.Image icon;
    public UnityEngine.UI.Text txtDesc;
    public List<GameObject> boxOpenShowList;
    public List<GameObject> boxNotOpenShowList;
    public WCGGGUIMonoCommonItemGrid monoRewardGrid;


}

/// <summary>
/// Daily task window, joining the task grid, the active-score box, the button to take a new task
/// with its red tip, and the free-change counters with their reset timer.
/// </summary>
public class WCGGGUIMonoDailyTask : GarvaFen._AALBasicUIWndMono
{


    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_daily_task";
        }
    }
    public RectTransform rectNonTaskMark;
    public WCGGGUIMonoTaskGrid monoTaskGrid;
    public UnityEngine.GameObject btnClose;
    public UnityEngine.GameObject btnQuit;
    public UnityEngine.RectTransform rectContainer;
    public WCGGGUIMonoTaskActive monoTaskActive;
    public UnityEngine.GameObject btnGetNewTask;
    public WCGGGUIMonoCommonRedTip monoNewTaskRedTip;
    public UnityEngine.UI.Text txtFreeChangeTaskTimes;

    public UnityEngine.UI.Text txtFreeTimeResetRemain;
    public RectTransform rectFreeTimeResetRemain;

    /// <summary>
    /// goldSfxParent and particlePrefab are held for gold effects and particles shown in this
    /// window.
    /// </summary>
    public UnityEngine.Transform goldSfxParent;

    public RectTransform particlePrefab;
}
public class WCGGGUIMonoNewTaskNotice : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_new_task";
        }
    }
    public WCGGGUIMonoTaskInfoGrid monoTaskGrid;
    public UnityEngine.GameObject btnClose;
    public UnityEngine.GameObject btnQuit;
}
/// <summary>
/// Serializable pair of a task type and its tab toggle, so tabMonoList can list one tab per
/// EWCGTaskType.
/// </summary>
[Serializable]
public class WCGGGUITaskTabMono
{
    public EWCGTaskType type;
    public WCGGGUIMonoCommonToggle monoTab;

}
public class WCGGGUIMonoTask : GarvaFen._AALBasicUIWndMono
{
    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_task";
        }
    }
    public UnityEngine.GameObject btnReturn;
    public UnityEngine.UI.Text txtTaskProgress;
    public List<WCGGGUITaskTabMono> tabMonoList; //表 使用那个表
}
public class WCGGGUIMonoTaskActive : GarvaFen._AALBasicUIWndMono
{
    /// <summary>
    /// Weekly active-score block: one box item, a slider, and texts for the week total and for
    /// progress.
    /// </summary>
    public WCGGGUIMonoTaskActiveBoxItem monoActiveBox;
    public UnityEngine.UI.Text txtWeekActive;
    public UnityEngine.UI.Slider sldActive;
    public UnityEngine.UI.Text txtActiveProgerss;

    public long audioRedId;//音频红点播放ID
    public float audioDuration;//红点播放语音时间
}

/// <summary>
/// Active reward box. boxId names the box, and the three lists hold the objects for the
/// not-reached, reached and received states.
/// </summary>
public class WCGGGUIMonoTaskActiveBoxItem : GarvaFen._AALBasicUIWndMono
{

    public long boxId;
    public UnityEngine.UI.Text txtNeedScore;
    public UnityEngine.UI.Image icon;
    public GameObject goReceivedMark;
    public GameObject btnSelect;
    public List<GameObject> unReachStateShow;
    public List<GameObject> reachStateShow;
    public List<GameObject> receivedStateShow;
}
public class WCGGGUIMonoTaskGrid : GarvaFen._TALUGUIMonoContainerWnd<WCGGGUIMonoTaskItem>
{
    public RectTransform targetRect;
}
/// <summary>
/// Serializable pair of a quality value and the asset path info of the tag drawn for that quality.
/// </summary>
[Serializable]
public class WCGGGUITaskQualityTagAssetData
{
    public EWCGQuality quality;
    public WCGCommonAssetPathInfo asset_path_info;
}

/// <summary>
/// Task card with icon, name, description and reward grid, plus the quality tag table that
/// getQualityTagAssetPathInfo searches.
/// </summary>
public class WCGGGUIMonoTaskInfo : GarvaFen._TALUGUIMonoGridItem
{
    public UnityEngine.UI.Image icon;
    public UnityEngine.UI.Text txtTaskName;
    public UnityEngine.UI.Text txtTaskDesc;
    public WCGGGUIMonoTaskRewardGrid monoRewardItemGrid;

    public Transform qualityTagParent;
    public List<WCGGGUITaskQualityTagAssetData> qualityTagAssetPathInfoList;
    /// <summary>
    /// Scratch field reused by each lookup; after a call it still holds the last entry examined.
    /// </summary>
    private WCGGGUITaskQualityTagAssetData tempQualityTagAssetData;
    /// <summary>
    /// Linear search that returns the asset info of the first complete entry whose quality equals
    /// _quality. Example: entries for quality Q with an empty assetPath, then quality Q with both
    /// strings set, give the second entry's info. It returns null when the list is unset or no
    /// complete entry matches.
    /// </summary>
    public WCGCommonAssetPathInfo getQualityTagAssetPathInfo(EWCGQuality _quality)
    {
        if (qualityTagAssetPathInfoList == null)
            return null;
        for (int i = 0; i < qualityTagAssetPathInfoList.Count; i++)
        {
            tempQualityTagAssetData = qualityTagAssetPathInfoList[i];
            // Entries that are null or lack asset info, assetPath or wndObjName are passed over
            // even when their quality matches, so a later complete entry can still be found.
            if (tempQualityTagAssetData == null ||
                tempQualityTagAssetData.asset_path_info == null ||
                string.IsNullOrEmpty(tempQualityTagAssetData.asset_path_info.assetPath) ||
                string.IsNullOrEmpty(tempQualityTagAssetData.asset_path_info.wndObjName))
                continue;
            if (tempQualityTagAssetData.quality == _quality)
                return tempQualityTagAssetData.asset_path_info;
        }
        // Reached only when the whole list was scanned without a complete match.
        return null;
    }
}

public class WCGGGUIMonoTaskInfoGrid : GarvaFen._TALUGUIMonoContainerWnd<WCGGGUIMonoTaskInfo>
{
    public RectTransform targetRect;
}
/// <summary>
/// Row in the daily task grid that wraps a task card and adds progress text, replace, reward and
/// go-to buttons, a received mark, a burst point and an animation with its delay.
/// </summary>
public class WCGGGUIMonoTaskItem : GarvaFen._TALUGUIMonoGridItem
{
    public WCGGGUIMonoTaskInfo monoTaskInfo;
    public UnityEngine.UI.Text txtProgress;
    public UnityEngine.GameObject btnReplace;
    public UnityEngine.RectTransform taskDoneBurstPoint;
    public UnityEngine.Animation taskAnimation;
    public float taskAnimDelay;
    public UnityEngine.GameObject btnGetReward;
    public UnityEngine.GameObject goReceivedMark;
    public WCGGGUIMonoBaseParticle particleMono;
    public UnityEngine.GameObject btnGoTo;
}

/// <summary>
/// Confirm dialog that shows the task being replaced and its replacement side by side as two task
/// cards.
/// </summary>
public class WCGGGUIMonoTaskReplaceConfirm : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_task_replace_confirm";
        }
    }
    public UnityEngine.GameObject btnReturn;
    public WCGGGUIMonoTaskInfo monoSrcTask;
    public WCGGGUIMonoTaskInfo monoDestTask;
    public UnityEngine.GameObject btnCancel;
    public UnityEngine.GameObject btnConfirm;
}

/// <summary>
/// Two-button check dialog with a message, text for each button, and a resource cost item.
/// </summary>
public class WCGGGUIMonoTaskReplaceTimesCheck : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_task_replace_check";
        }
    }
    public UnityEngine.GameObject btnClose;
    public UnityEngine.UI.Text textLabel;
    public GameObject leftBtn;
    public UnityEngine.UI.Text leftBtnTxt;
    public GameObject rightBtn;
    public UnityEngine.UI.Text rightBtnTxt;
    public WCGGGUIMonoCommonBattleResItem monoPlayerResCost;
}

public class WCGGGUIMonoTaskRewardGrid : GarvaFen._TALUGUIMonoContainerWnd<WCGGGUIMonoTaskRewardItem>
{
}
/// <summary>
/// Reward cell inside a task card: a common item view plus a mark for rewards already received.
/// </summary>
public class WCGGGUIMonoTaskRewardItem : GarvaFen._TALUGUIMonoGridItem
{
    public WCGGGUIMonoCommonItem monoItem;
    public GameObject receivedGoMark;
}


/// <summary>
/// Test battle log window, loaded from the battle bundle, with a text grid and a button for
/// clearing it.
/// </summary>
public class WCGGGUIMonoTestBattleLog : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/battle.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_test_battle_log";
        }
    }
    public WCGGGUIMonoTestBattleTextGrid testBattleLogGrid;
    public UnityEngine.GameObject btnClearLog;
}
public class WCGGGUIMonoTestBattleTextGrid : GarvaFen._TALUGUIMonoGridWnd<WCGGGUIMonoTestBattleTextGridItem>
{
}
public class WCGGGUIMonoTestBattleTextGridItem : GarvaFen._TALUGUIMonoGridItem
{
    public UnityEngine.UI.Text txt;
}
public class WCGGGUIMonoTestBattleArms : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/battle.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_test_battle_arms";
        }
    }
    public List<WCGGGUIMonoCommonRaceTabItem> raceTabList;
    public WCGGGUIMonoTestBattleArmsGrid armsGrid;
}
/// <summary>
/// TBL UITest_ArmsGridProtoLang.xml 里定义的战斗兵种GRID的原型
/// </summary>
public class WCGGGUIMonoTestBattleArmsGrid : GarvaFen._TALUGUIMonoGridWnd<WCGGGUIMonoCommonActorItem>
{
    /// <summary>
    /// Unlike the other grid classes here, this one has its own assetPath and objName, so the grid
    /// prefab can be located by itself.
    /// </summary>
    public static string assetPath
    {
        get
        {
            return "gui/battle.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "test_battle_arms_grid";
        }
    }
}
/// <summary>
/// Equality comparer for EWCGTestBattleToggle for use as a dictionary or hash set key. It compares
/// underlying values and hashes to the integer value itself.
/// </summary>
public class EWCGTestBattleToggleComparer : IEqualityComparer<EWCGTestBattleToggle>
{
    public bool Equals(EWCGTestBattleToggle x, EWCGTestBattleToggle y)
    {
        return (x == y);
    }

    public int GetHashCode(EWCGTestBattleToggle obj)
    {
        // The hash is the enum's underlying integer, so values that are equal always hash the
        // same. For example, a value with underlying 3 hashes to 3.
        return (int)(obj);
    }
}
/// <summary>
/// Serializable pair of a toggle kind and its toggle control, used by
/// WCGGGUIMonoTestBatteGroupItem.monoTgeList.
/// </summary>
[Serializable]
public class WCGGUITestBattleToggleItem
{
    public EWCGTestBattleToggle toggleType;
    public WCGGGUIMonoCommonToggle monoTge;
}
/// <summary>
/// One side of the test battle, with a unit info grid, a select button, an actor view and its
/// toggles.
/// </summary>
public class WCGGGUIMonoTestBatteGroupItem : GarvaFen._AALBasicUIWndMono
{
    public WCGGGUIMonoTestBattleTextGrid armsInfoGrid;
    public UnityEngine.GameObject btnSelect;
    public WCGGGUIMonoCommonActorItem actorItem;
    public List<WCGGUITestBattleToggleItem> monoTgeList;

}

public class WCGGGUIMonoTestBattle : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/battle.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_test_battle";
        }
    }
    /// <summary>
    /// The test battle window has exactly two fixed group slots, one per side, plus global start,
    /// pause and delete controls and a log grid.
    /// </summary>
    public WCGGGUIMonoTestBatteGroupItem testBatteGroup1;
    public WCGGGUIMonoTestBatteGroupItem testBatteGroup2;
    public UnityEngine.GameObject btnStartAll;
    public UnityEngine.GameObject btnPauseAll;
    public UnityEngine.GameObject btnDeleteAll;
    public WCGGGUIMonoCommonToggle monoTgeDel;
    public WCGGGUIMonoTestBattleTextGrid battleLogGrid;
    public UnityEngine.GameObject btnBattleInfo;
    public UnityEngine.GameObject btnReturn;
}
public class WCGGGUIMonoTestDungeon : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_test_dungeon";
        }
    }

    public UnityEngine.GameObject btnClose;
    public List<WCGGGUIMonoBaseDungeonItem> dungeonItemList;
    /// <summary>
    /// Serializable nested entry that ties a dungeon item to a group id and a list of AI player
    /// infos.
    /// </summary>
    [Serializable]
    public class testAIbattleDungeonItem
    {
        public int selfGroupID;
        public WCGGGUIMonoBaseDungeonItem dungeonItem;
        public List<AIplayerInfo> aiInfoList;
    }
    public List<testAIbattleDungeonItem> testAIbattleDungeonMonoList;

}
/// <summary>
/// Serializable pair of a tutorial mask element type and the LayoutElement it controls, stored as
/// an array in WCGGGUIMonoMovementMask.
/// </summary>
[Serializable]
public class elementItem
{
    public TutorialMoveMaskElementType type;
    public UnityEngine.UI.LayoutElement element;
}

public class WCGGGUIMonoMovementMask : GarvaFen._AALBasicUIWndMono
{

    public static string assetPath
    {
        get
        {
            return "gui/tutorial_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "tutorial_movementmask";
        }
    }

    public elementItem[] elementList;
}
/// <summary>
/// Tutorial drag step: the object to drag, the rect it must reach, and the callbacks held as name
/// strings rather than delegates. Nothing in this class calls them.
/// </summary>
[Serializable]
public class WCGGGUIMonoTutorialDragObj
{

    public RectTransform dragEndRect;
    public GameObject dragGo;
    public string dragEndFunc;
    public string dragBeginFunc;
    public string dragFunc;
    public string dragFailureFunc;
}
/// <summary>
/// Pairs a tutorial condition name with the name of the handler for that step, both as strings.
/// </summary>
[Serializable]
public class WCGGGUIMonoTutorialStepDealCondFunc
{
    public string tutorialCondition;
    public string tutorialDealFunc;
}
/// <summary>
/// One AI change: the actor id, which AI slot and the value to set.
/// </summary>
[Serializable]
public class WCGGGUIMonoTutorialChgAIValue
{
    public long actorId;
    public int aiId;
    public int aiValue;
}
/// <summary>
/// Tutorial window with two parallel endings. The normal path uses chgAiList and turotialEndFunc,
/// and the skip path uses skipChgAiList and skipTurotialEndFunc.
/// </summary>
public class WCGGGUIMonoTutorialWnd : GarvaFen._AALBasicUIWndMono
{
    public List<WCGGGUIMonoTutorialWndStepObj> stepList;
    public List<WCGGGUIMonoTutorialChgAIValue> chgAiList;
    public string turotialEndFunc;
    public UnityEngine.GameObject skipBtn;
    public List<WCGGGUIMonoTutorialChgAIValue> skipChgAiList;
    public string skipTurotialEndFunc;
    /// <summary>
    /// The initializer makes new instances default to true; a serialized value, when present,
    /// replaces it.
    /// </summary>
    public bool resetOpState = true;
}

//Audio
public class WCGGGUIMonoAutoAudioPlay : WCGSingleton<WCGGGUIMonoAutoAudioPlay>
{
    /// <summary>
    /// Forwarding target for audio calls. Until regTranslateObj runs, both methods below do nothing
    /// and setEnableAudio returns 0.
    /// </summary>
    private _IWCGAutoAudioPlayInterface _m_toTranslateObj;
    /// <summary>
    /// Replaces any earlier registration; passing null turns forwarding off again.
    /// </summary>
    public void regTranslateObj(_IWCGAutoAudioPlayInterface _obj)
    {
        _m_toTranslateObj = _obj;
    }
    /// <summary>
    /// Returns 0 when nothing is registered; otherwise it passes the target's return value through
    /// unchanged.
    /// </summary>
    public long setEnableAudio(long _resID)
    {
        if (_m_toTranslateObj == null)
            return 0;
        return _m_toTranslateObj.setEnableAudio(_resID);
    }
    /// <summary>
    /// With no target registered, the stop request is dropped without error.
    /// </summary>
    public void setStopAudio(long _insAudioID)
    {
        if (_m_toTranslateObj == null)
            return;
        _m_toTranslateObj.setStopAudio(_insAudioID);
    }
}
//Battle Audio  CorpsOnCombat
//Battle Ani Audio  CorpsOnCombatBattleProtoAniNotGui 播放动画语言使用
public class WCGGGUIMonoBattleAutoAudioPlay : WCGSingleton<WCGGGUIMonoBattleAutoAudioPlay>
{
    /// <summary>
    /// Battle audio keeps its own registration, separate from WCGGGUIMonoAutoAudioPlay, so each
    /// singleton needs its own regTranslateObj call.
    /// </summary>
    private _IWCGAutoAudioPlayInterface _m_toTranslateObj;
    public void regTranslateObj(_IWCGAutoAudioPlayInterface _obj)
    {
        _m_toTranslateObj = _obj;
    }
    /// <summary>
    /// Same fallback as the general audio singleton: 0 when unregistered, otherwise the target's
    /// result.
    /// </summary>
    public long setEnableAudio(long _resID)
    {
        if (_m_toTranslateObj == null)
            return 0;
        return _m_toTranslateObj.setEnableAudio(_resID);
    }
    /// <summary>
    /// A stop request made before registration is silently ignored.
    /// </summary>
    public void setStopAudio(long _insAudioID)
    {
        if (_m_toTranslateObj == null)
            return;
        _m_toTranslateObj.setStopAudio(_insAudioID);
    }
}
