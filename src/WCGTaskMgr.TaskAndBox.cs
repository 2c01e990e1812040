/*
 * Turns a server task record plus its config reference into display-ready task data, and turns an
 * activity box config into a reward list with a reach state. WCGTaskInfo builds its reward list
 * once at construction and sums the active-score currency in it. It then derives three values in a
 * fixed order: the state, the "count/target" progress text and the translated description.
 * setCounter and refreshState re-run that same three-step refresh. WCGTaskBox keeps no counter;
 * its state comes only from setState, and refresh swaps the config, resets the state and rebuilds
 * the reward list.
 */
using System;
using System.Collections.Generic;
using Common;

// 任务信息
public class WCGTaskInfo
{

    //持久化唯一实体ID
    private long _m_lInstanceId;
    //当前累积完成数量
    private long _m_lCounter;
    //当前任务引用
    private WCGTaskRefObj _m_trRef;
    //用新任务替换的旧任务ID
    private long _m_lToReplaceTaskId;

    private EWCGTaskState _m_eState;
    private string _m_sProcessInfo;
    private string _m_sDesc;
    private string _m_sTitle;

    // 活跃度
    private int _m_iActive_score;

    //奖励控件
    public List<ItemShowData> itemShowList;

	public WCGTaskInfo(Common.ZALSALIO_TaskInfo _data, WCGTaskRefObj _taskRef){
        _m_lInstanceId = _data.getInstanceId();
        _m_lCounter = _data.getCurCounter();
        _m_trRef = _taskRef;
        _m_lToReplaceTaskId = 0;

        //初始创建预计即将有效的任务，可直接创建并缓存奖励
		itemShowList = new List<ItemShowData>();
        // The reward list is filled from reward_id only here, so a later counter change does not
        // rebuild it or the active score taken from it.
        ItemShowData.findItemList(_m_trRef.reward_id, itemShowList);

        ItemShowData tempItemShow = null;
        for (int i = 0; i < itemShowList.Count; i++)
        {
            tempItemShow = itemShowList[i];
            if (tempItemShow == null)
            {
                continue;
            }

            if (tempItemShow.getItemType() != EWCGItemType.CURRENCY)
            {
                continue;
            }

            // Only CURRENCY rewards whose sub id is ACTIVE_SCORE count, and their shown number
            // text must parse as an int; for example entries showing "10" and "20" add up to 30,
            // while text that fails to parse adds nothing.
            if ((int)tempItemShow.subId == (int)EWCGCurrency.ACTIVE_SCORE)
            {
                int itemInt = 0;
                if (Int32.TryParse(tempItemShow.getShowNum(), out itemInt))
                {
                    _m_iActive_score += itemInt;
                }
            }
        }

        //刷新名字
        _m_sTitle = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_trRef.name);
        //刷新状态
        _refreshCurrentState();
        //刷新进度
        _refreshProcessInfo();
        //刷新任务描述
        _refreshTaskDesc();
	}

    public long instanceId
    {
        get { return _m_lInstanceId; }
    }
	
    // 状态
	public EWCGTaskState state
    {
        get { return _m_eState; }
    }
	
    // 进度信息
	public string progressInfo
    {
        get { return _m_sProcessInfo; }
    }
	
    // 描述引用
	public string desc
    {
        get { return _m_sDesc; }
    }
    // 任务标题
    public string title
    {
        get { return _m_sTitle; }
    }

    // 数据引用
    public WCGTaskRefObj refData
    {
        get { return _m_trRef; }
    }

    // 活跃度
    public int ActiveScore
    {
        get { return _m_iActive_score; }
    }

    // 被替换的任务ID
    public long toReplaceTaskId
    {
        get { return _m_lToReplaceTaskId; }
    }

    // 设置当前的计数，用于累积计数的任务进度信息
    public bool setCounter(long _counter)
    {
        // Returns false without any refresh when the value is unchanged, so the result tells the
        // caller whether state, progress and description were recomputed.
        if (_m_lCounter == _counter)
        {
            return false;
        }
        _m_lCounter = _counter;
        //刷新状态
        _refreshCurrentState();
        //刷新进度
        _refreshProcessInfo();
        //刷新任务描述
        _refreshTaskDesc();

        return true;
    }

    // 设置被替换的任务ID
    public bool setToReplaceTaskId(long _taskId)
    {
        // Returns false when the id is unchanged and true when it was replaced; nothing else is
        // refreshed.
        if (_m_lToReplaceTaskId == _taskId)
        {
            return false;
        }
        _m_lToReplaceTaskId = _taskId;
        return true;
    }

    //前往相关处理逻辑
    public void dealGoTo()
    {
        if (refData == null)
        {
            return;
        }
        // A non-empty deal info list wins over go_to; go_to is used only when that list is empty
        // or null.
        if (refData.go_to_deal_info_list != null && refData.go_to_deal_info_list.Count > 0)
        {
            // The battle's next logic time is passed when a battle stage instance exists, and 0
            // otherwise.
            long nextTimeMs = _AWCGGStageBattle.instance != null ? _AWCGGStageBattle.instance.BattleMgr._nextLogicTimeMS : 0;
            WCGTutorialEffectDealMgr.instance.dealTutorialEffect(refData.go_to_deal_info_list, null, nextTimeMs);
        }
        else if (refData.go_to != 0)
        {
            // A window is queued only if the main stage allows entering that view; otherwise the
            // call does nothing.
            if (WCGGStageMain.instance.judgeViewEnterEnable(refData.go_to))
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(refData.go_to));
            }
        }
    }

    // 系统区

    // 外部刷新等级更新，累计值更新，计数更新会重算一次状态
    public void refreshState()
    {
        _refreshCurrentState();
        _refreshProcessInfo();
        _refreshTaskDesc();
    }

    //刷新当前状态
    private void _refreshCurrentState()
    {
        // Each call starts from UNREACH. A non-empty counter_conditon selects counter mode, which
        // reaches only when target_num is positive and the counter is at least the target.
        // Otherwise the complete_condition check decides.
        _m_eState = EWCGTaskState.UNREACH;
        if (!string.IsNullOrEmpty(_m_trRef.counter_conditon))
        {
            if (_m_trRef.target_num > 0 && _m_lCounter >= _m_trRef.target_num)
            {
                _m_eState = EWCGTaskState.REACH;
            }
        }
        else
        {
            if (WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_trRef.complete_condition, null))
            {
                _m_eState = EWCGTaskState.REACH;
            }
        }
    }
    
    // 刷新进度
    private void _refreshProcessInfo()
    {
        if (!string.IsNullOrEmpty(_m_trRef.counter_conditon))
        {
            // The counter is narrowed to int and clamped to the target, so counter 12 with target
            // 10 shows "10/10".
            int counter = (int)_m_lCounter;
            // 不可超
            if (counter > _m_trRef.target_num)
            {
                counter = _m_trRef.target_num;
            }
            _m_sProcessInfo = string.Format("{0}/{1}", counter, _m_trRef.target_num);
        }
        else
        {
            // In condition mode the text is written, as "target/target", only when the condition
            // holds; otherwise the previous text stays, which is null before the first hit.
            if (WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_trRef.complete_condition, null))
            {
                _m_sProcessInfo = string.Format("{0}/{1}", _m_trRef.target_num, _m_trRef.target_num);
            }
        }

    }

    //刷新任务描述
    private void _refreshTaskDesc()
    {
        // The target number is passed to the translation as an argument for the description text.
        _m_sDesc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_trRef.desc, _m_trRef.target_num.ToString());
    }
};

// 活跃度宝箱
public class WCGTaskBox
{
    private long _m_lBoxId;
    private WCGTaskActiveBoxRefObj _m_tabrBoxRef;
    private EWCGTaskState _m_eState;

    // 奖励
    private List<ItemShowData> _m_lItemList;

    public WCGTaskBox(WCGTaskActiveBoxRefObj _boxRef)
    {
        refresh(_boxRef);
    }

    public long boxId { get { return _m_lBoxId; } }
    public WCGTaskActiveBoxRefObj boxRef { get { return _m_tabrBoxRef; } }
    public EWCGTaskState state { get { return _m_eState; } }
    public List<ItemShowData> itemList { get { return _m_lItemList; } }

    public void refresh(WCGTaskActiveBoxRefObj _boxRef)
    {
        _m_tabrBoxRef = _boxRef;
        _m_lBoxId = _boxRef.id;
        // Any state set earlier through setState is dropped here, so the owner has to set it again
        // after each refresh.
        _m_eState = EWCGTaskState.UNREACH;
        _m_lItemList = new List<ItemShowData>();
        if (_m_tabrBoxRef != null)
        {
            ItemShowData.findItemList(_m_tabrBoxRef.reward_id, _m_lItemList);
        }
    }

    public bool setState(EWCGTaskState _state)
    {
        // Returns false when the state is unchanged, and true when it changed.
        if (_m_eState == _state)
        {
            return false;
        }
        _m_eState = _state;
        return true;
    }
}
