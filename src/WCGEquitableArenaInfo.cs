/*
 * Holds one arena's reference config together with the player's live progress in it. preSet builds
 * the per-win reward tables, the four display reward lists, the price and the arena type from the
 * config, then calls reset so progress starts at zero. realInit overwrites progress from server
 * values, turns the remaining seconds into an absolute realtimeSinceStartup deadline and
 * recomputes AlreadyGetRewardList. Targets come from the config: TargetWinNum is the number of win
 * reward entries, TargetLoseNum is the config's loss cap. IsChanllengeCompelete is true when
 * either counter equals its target exactly, and NextReward clamps the win count into the table, so
 * with 3 entries and 5 wins it returns entry 2. preSet must run before realInit; until then every
 * target reads 0 and the reward getters return null.
 */
using ZALSALIO;
using Common;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class WCGEquitableArenaInfo
{

    /// <summary>
    /// Null until preSet receives a non-null config; every config-backed getter falls back to null
    /// or 0 while it is null.
    /// </summary>
    WCGEquitableArenaRefObj _m_dEARefInfo;  //数据
    private EWCGEquitableArenaType _m_eEquitableArenaType;    //天梯竞技场记录信息

    //当前竞技场价格
    LANRARIAShopGoodsPriceInfo _m_lPriceInfo;
    //天梯竞技场额外奖励信息
    private List<ItemShowData> _m_lMaxRewardList = new List<ItemShowData>(), _m_lMinRewardList = new List<ItemShowData>();
    private List<ItemShowData> _m_lMaxRewardDetailList = new List<ItemShowData>(), _m_lMinRewardDetailList = new List<ItemShowData>();

    //记录链表
    private List<LANRARIAEquitableArenaRewardData> winRewardWithWinNum;
    private List<LANRARIAEquitableArenaRewardData> cumulativeVictoryRewardWithWinNum;

    /// <summary>
    /// Set only by realInit; stays null before the first realInit or when no cumulative entry
    /// matches the current win count.
    /// </summary>
    private List<ItemShowData> _m_lAlreadyGetRewardList;

    //记录数据
    private int _m_iCurWinNum;     //当前次数
    private int _m_iCurLoseNum;    //当前轮次
    private int _m_iFreeTimes;
    /// <summary>
    /// Absolute time in realtimeSinceStartup seconds, or -1 when the server reports no pending free
    /// use.
    /// </summary>
    private float _m_iNextFreeUseTime = -1;
    private bool _m_bIsChanllenge;
    private bool _m_bHasGotBalanceBox;
    /// <summary>
    /// Records which counter changed on the last realInit called with _check; NONE otherwise.
    /// </summary>
    private EWCGEquitableArenaItemShowType _m_eInitShowType = EWCGEquitableArenaItemShowType.NONE;

    public WCGEquitableArenaInfo(WCGEquitableArenaRefObj _equitableArenaRef)
    {
        // A null config leaves the object empty rather than throwing.
        if (_equitableArenaRef == null) return;

        preSet(_equitableArenaRef);
    }


    //==============================interface function=============================================
    //属性相关获取
    public EWCGEquitableArenaType EquitableArenaType { get { return _m_eEquitableArenaType; } }
    public WCGGTextureIndex ImageIndex { get { return _m_dEARefInfo == null ? null : _m_dEARefInfo.texture_index; } }
    public string Name { get { return _m_dEARefInfo == null ? null : _m_dEARefInfo.name; } }
    public string Desc { get { return _m_dEARefInfo == null ? null : _m_dEARefInfo.desc; } }
    public bool IsStart { get { return _m_bIsChanllenge; } }

    public List<ItemShowData> MaxRewardList { get { return _m_lMaxRewardList; } }
    public List<ItemShowData> MinRewardList { get { return _m_lMinRewardList; } }
    public List<ItemShowData> MaxRewardDetailList { get { return _m_lMaxRewardDetailList; } }
    public List<ItemShowData> MinRewardDetailList { get { return _m_lMinRewardDetailList; } }
    public List<ItemShowData> AlreadyGetRewardList { get { return _m_lAlreadyGetRewardList; } }

    //免费时间相关
    public int FreeTimes { get { return _m_iFreeTimes; } }
    public float NextFreeuUseTime { get { return _m_iNextFreeUseTime; } }

    public bool HasGotBalanceBox { get { return _m_bHasGotBalanceBox; } }

    //当前数据相关
    public int CurWinNum { get { return _m_iCurWinNum; } }    //当前次数
    public int CurLoseNum { get { return _m_iCurLoseNum; } }   //当前轮次

    //指定数值
    public int TargetWinNum { get { return winRewardWithWinNum == null ? 0 : winRewardWithWinNum.Count; } }
    /// <summary>
    /// Read from the config on every call, so it follows whatever config preSet last stored.
    /// </summary>
    public int TargetLoseNum { get { return _m_dEARefInfo == null ? 0 : _m_dEARefInfo.equitable_arena_max_lose_num; } }
    
    //获取下个奖励列表
    public List<ItemShowData> NextReward { get { return (winRewardWithWinNum == null || winRewardWithWinNum.Count == 0) ? null : winRewardWithWinNum[Mathf.Clamp(_m_iCurWinNum, 0, winRewardWithWinNum.Count-1)].RewardList; } }
    
    //完成
    public bool IsChanllengeCompelete { get { return _m_iCurLoseNum == TargetLoseNum || _m_iCurWinNum == TargetWinNum; } }

    //价格
    public LANRARIAShopGoodsPriceInfo PriceInfo { get { return _m_lPriceInfo; } }

    //得到显示参数
    public EWCGEquitableArenaItemShowType InitShowType { get { return _m_eInitShowType; } } 


    //===================================可调用功能=============================================================
    public List<ItemShowData> getCurRewardCumulative()
    {
        // Linear search that returns the first entry whose WinNum equals CurWinNum, or null when
        // the table is missing or nothing matches.
        if (cumulativeVictoryRewardWithWinNum == null) return null;

        LANRARIAEquitableArenaRewardData _lRD;
        for (int i = 0; i < cumulativeVictoryRewardWithWinNum.Count; ++i)
        {
            _lRD = cumulativeVictoryRewardWithWinNum[i];
            if (_lRD == null) continue;

            if (_lRD.WinNum == CurWinNum) return _lRD.RewardList;
        }

        return null;
    }

    //==================================装载功能==============================================================

    public void preSet(WCGEquitableArenaRefObj _equitableArenaRef)
    {
        if (_equitableArenaRef == null) return;
        _m_dEARefInfo = _equitableArenaRef;

        // Fresh tables on every preSet, so a reload replaces the per-win rewards instead of
        // appending to them.
        winRewardWithWinNum = new List<LANRARIAEquitableArenaRewardData>();
        cumulativeVictoryRewardWithWinNum = new List<LANRARIAEquitableArenaRewardData>();

        List<ItemShowData> _lRewardList;
        //奖励列表初始化
        if(_m_dEARefInfo.win_reward_accumulate_list != null){
            for (int i = 0; i < _m_dEARefInfo.win_reward_accumulate_list.Count; ++i)
            {
                _lRewardList = new List<ItemShowData>();

                // Each config entry gets its own new list, so entries never share item lists.
                ItemShowData.findItemList(_m_dEARefInfo.win_reward_accumulate_list[i], _lRewardList);
                winRewardWithWinNum.Add(new LANRARIAEquitableArenaRewardData(i, _lRewardList));
            }
        }
        if (_m_dEARefInfo.cumulative_victory_reward_list != null)
        {
            for (int i = 0; i < _m_dEARefInfo.cumulative_victory_reward_list.Count; ++i)
            {
                _lRewardList = new List<ItemShowData>();

                ItemShowData.findItemList(_m_dEARefInfo.cumulative_victory_reward_list[i], _lRewardList);
                cumulativeVictoryRewardWithWinNum.Add(new LANRARIAEquitableArenaRewardData(i, _lRewardList));
            }
        }

        //=====================额外显示区列表初始化=============================
        ItemShowData.findItemList(_m_dEARefInfo.reward_high_show, _m_lMaxRewardList);
        ItemShowData.findItemList(_m_dEARefInfo.reward_low_show, _m_lMinRewardList);
        ItemShowData.findItemList(_m_dEARefInfo.reward_high_show_detail, _m_lMaxRewardDetailList);
        ItemShowData.findItemList(_m_dEARefInfo.reward_low_show_detail, _m_lMinRewardDetailList);
        //==========================================================================

        //价格初始化
        _m_lPriceInfo = WCGSingleton<WCGPlayerResourceMgr>.instance.transfromUnifromInfo(_m_dEARefInfo.challenge_cost);
        //竞技场记录
        _m_eEquitableArenaType = _m_dEARefInfo.equitable_arena_type;

        // Progress is zeroed only after the config is in place, so a reloaded arena never keeps
        // counters from earlier data.
        reset();
    }

    //重制
    public void reset()
    {
        _m_iCurWinNum = 0;
        _m_iCurLoseNum = 0;
        _m_iFreeTimes = 0;
        _m_iNextFreeUseTime = -1;
        _m_bIsChanllenge = false;
        _m_bHasGotBalanceBox = false;
        _m_eInitShowType = EWCGEquitableArenaItemShowType.NONE;
    }

    //更新数据
    public void realInit(int _curWinNum, int _curLoseNum, int _freeTimes, bool _isChallenge, int _remainSec, bool _hasGotBalanceBox, bool _check = false)
    {
        // With _check the show type starts at NONE; a changed win count sets WIN, and a changed
        // loss count, checked afterwards, overrides it with LOSE. If both change, LOSE is kept.
        // Without _check the show type is left as it was.
        if (_check) _m_eInitShowType = EWCGEquitableArenaItemShowType.NONE;
        if (_m_iCurWinNum != _curWinNum)
        {
            _m_iCurWinNum = _curWinNum;
            if (_check) _m_eInitShowType = EWCGEquitableArenaItemShowType.WIN;
        }
        if (_m_iCurLoseNum != _curLoseNum)
        {
            _m_iCurLoseNum = _curLoseNum;
            if (_check) _m_eInitShowType = EWCGEquitableArenaItemShowType.LOSE;
        }
        _m_iFreeTimes = _freeTimes;
        _m_bIsChanllenge = _isChallenge;
        // -1 is kept as the "no timer" sentinel; any other value becomes a deadline. Example: 30
        // seconds remaining at realtime 100.5 gives 130.5.
        _m_iNextFreeUseTime = _remainSec == -1 ? _remainSec : _remainSec + Time.realtimeSinceStartup;
        _m_bHasGotBalanceBox = _hasGotBalanceBox;

        // Must run after the win count is updated, because the lookup compares against CurWinNum.
        _m_lAlreadyGetRewardList = getCurRewardCumulative();
    }
    //======================附加接口=================================================================
    //得到价格和去购买的状态
    public LANRARIAShopGoodsPriceInfo getPriceAndEnoughState(ref bool _isEnough)
    {
        // Reports not enough when there is no price; otherwise the price's subId is treated as a
        // currency and checked against its amount.
        _isEnough = _m_lPriceInfo == null ? false : WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)_m_lPriceInfo.subId, _m_lPriceInfo.num, false);
        return _m_lPriceInfo;
    }

    /// <summary>
    /// Clears only the show type that a checked realInit set, leaving counters and timers
    /// untouched.
    /// </summary>
    public void resetInitShowType()
    {
        _m_eInitShowType = EWCGEquitableArenaItemShowType.NONE;
    }
}
