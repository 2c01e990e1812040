/*
 * Holds the battle result windows, the settlement reward window with its summon, exp, silver,
 * guild, item and pve groups, and the star-rated result window. Each window exposes static asset
 * path and object name strings, all under the same battle path. Only
 * WCGGGUIMonoBattleResultWithStar has logic: two lookups that pick from its lists the animation
 * entry for a team state or for a star count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoBattleResult : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_battle_result"; } }
  public Animator approachAnim;
  public GameObject confirmBtn;
}

public class WCGGGUIMonoBattleSettlementReward : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_battle_settlement_reward"; } }
  public WCGGGUIMonoBattleSettlementSummonGroup monoSummon;
  public WCGGGUIMonoBattleSettlementExpGroup monoExp;
  public WCGGGUIMonoBattleSettlementSilverGroup monoSilver;
  public WCGGGUIMonoBattleSettlementGuildGroup monoGuild;
  public WCGGGUIMonoBattleSettlementItemGroup monoItem;
  public WCGGGUIMonoBattleSettlementPveGroup monoPve;

  public RectTransform transContainer;
  public float perGroupMoveDis, perGroupMoveTime;

  //继续按钮
  public GameObject btnContinue;
}

/// <summary>
/// 掉落物品列表
/// </summary>
public class WCGGGUIMonoSettlementRewardGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonRewardItem>
{
}

/// <summary>
/// 成功星级详情
/// </summary>
public class WCGGGUIMonoBattleResultTaskStarDetail : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_battle_result_star"; } }
  public List<WCGGGUIMonoBattleTaskGoalItem> goal_list;

  //关闭按钮
  public GameObject btnClose;
}

public class WCGGGUIMonoBattleResultTaskGoalItem : _TALUGUIMonoGridItem
{
  public List<GameObject> goalDoneShow;
  public Text goalText;
  public Animation anim;
}

/// <summary>
/// Pairs a star count with an animation name; getStarAnimData picks entries of this type by
/// star_num.
/// </summary>
[Serializable]
public class EWCGBattleResultWithStarAnimData
{
  public int star_num;
  public string animName;
}

/// <summary>
/// Pairs a team state with an animation name and a duration; getResultAnimData picks entries by
/// team_state.
/// </summary>
[Serializable]
public class EWCGBattleResultAnimData
{
  public EWCGTeamState team_state;
  public string animName;
  public float durationTime;
}

public class WCGGGUIMonoBattleResultWithStar : _AALBasicUIWndMono
{
  public static string assetPath { get { return "gui/battle.unity3d"; } }
  public static string objName { get { return "win_battle_result_withstar"; } }
  public Animation anim;
  public GameObject confirmBtn;

  /// <summary>
  /// Searched by getResultAnimData; null entries are skipped, and only the first entry for a given
  /// team state can ever be returned.
  /// </summary>
  public List<EWCGBattleResultAnimData> resultAnimData;
  public List<EWCGBattleResultWithStarAnimData> starAnimData;

  public List<WCGGGUIMonoBattleResultTaskGoalItem> goal_show_list;

  /// <summary>
  /// Linear search returning the first non-null entry whose team_state equals the argument, or null
  /// when the list is null or nothing matches. A later entry with the same state is never reached,
  /// so duplicates act as if only the first existed.
  /// </summary>
  public EWCGBattleResultAnimData getResultAnimData(EWCGTeamState _teamState)
  {
    if (null == resultAnimData)
    {
      return null;
    }
    EWCGBattleResultAnimData a = null;
    for (var b = 0; b < resultAnimData.Count; b++)
    {
      a = resultAnimData[b];
      // A null slot is skipped rather than ending the search.
      if (null == a)
      {
        continue;
      }
      if (a.team_state == _teamState)
      {
        return a;
      }
    }
    return null;
  }

  /// <summary>
  /// Same search as getResultAnimData, keyed on star_num. With entries for 1, 2 and 3 stars,
  /// _starNum 2 returns the second entry; _starNum 0 or 4 matches nothing and returns null, so a
  /// caller must handle a missing animation.
  /// </summary>
  public EWCGBattleResultWithStarAnimData getStarAnimData(int _starNum)
  {
    if (null == starAnimData)
    {
      return null;
    }
    EWCGBattleResultWithStarAnimData a = null;
    for (var b = 0; b < starAnimData.Count; b++)
    {
      a = starAnimData[b];
      if (null == a)
      {
        continue;
      }
      if (a.star_num == _starNum)
      {
        return a;
      }
    }
    return null;
  }
}

public class WCGGGUIMonoBattleSettlementSummonGroup : _AALBasicUIWndMono
{
  public Text txtName;
  public RawImage imgIcon;
  public RectTransform sldCurScore;
  public RectTransform sldPreviewScore;
  public Text txtSlide, txtScoreNum;
  public GameObject goSlderGroup;
  public GameObject goFullGroup;

  public Animation animGetSummon;
  public float getSummonAnimTime;

  public float lerpTime;
}

public class WCGGGUIMonoBattleSettlementExpGroup : _AALBasicUIWndMono
{
  public WCGGGUIMonoPlayerIcon monoPlayerIcon;
  public RectTransform sldPlayerExp;
  public RectTransform sldPlayerAddExp;
  public Animation anim;
  public Text textPlayerExp;
  public Text textPlayerLevel, textSrcExp, textGuildPlus;
  public GameObject upArrow;
  public float level_up_anim_time, exp_lerp_time;
  public GameObject goExpWeekMaxTouchTip;
  //经验收获音效
  public long exp_lerp_audio_res_id;
  //经验收获音效时长
  public float exp_lerp_audio_duration;
}

public class WCGGGUIMonoBattleSettlementSilverGroup : _AALBasicUIWndMono
{
  public Text txtCount, txtGuildPlus;
  public GameObject goWeekMaxTouchTip;
}

public class WCGGGUIMonoBattleSettlementGuildGroup : _AALBasicUIWndMono
{
  public Text txtCount, txtGuildPlus;
  public GameObject goWeekMaxTouchTip;
}

public class WCGGGUIMonoBattleSettlementItemGroup : _AALBasicUIWndMono
{
  public WCGGGUIMonoCommonItemGrid monoRewardItemGrid;
}
