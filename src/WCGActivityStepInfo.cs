/*
 * Tracks one step of an activity: its ref data from WCGActivityStep, how many times it has been
 * done, the flag reported by the server and a derived state. refreshState recomputes the state
 * from those values, the owning WCGActivityInfo and the condition checks in
 * WCGTutorialConditionDeal, and sends WinMsg messages when the state changes. setStepInfo and
 * setServerState are the ways in that update the data and then refresh. The rest gives text,
 * progress and sort order for display and handles the player's go-to and claim-reward actions, the
 * latter ending in a request through WCGActivityMgr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGActivityStepInfo : IComparable<WCGActivityStepInfo> 
{
    //ID
    private long                                _m_lActivityId;
    public long activityId {  get { return _m_lActivityId; } }

    //第X步
    private int                                 _m_iStep;
    public int step { get { return _m_iStep; } }

    //通过条件达到几次
    private int                                 _m_iDoneTimes;
    public int doneTimes { get { return _m_iDoneTimes; } }
 
    //服务器返回的状态
    private bool                                _m_bServerState;

    //是否领取奖励
    private bool                                _m_bIsReceivedReward;

    //状态
    private EWCGActivityState                   _m_eState;

    //Activity
    private WCGActivityInfo                     _m_aiActivity;

    //引用数据
    private WCGActivityStep                     _m_rStepRefData;

    /// <summary>
    /// Filled in the constructor with the items from the step's reward_id.
    /// </summary>
    public List<ItemShowData>   itemShowList;

    public WCGActivityStepInfo ( WCGActivityInfo _activity , WCGActivityStep _stepRef  )
    {
        _m_aiActivity           = _activity;

        _m_lActivityId          = _stepRef.id;
        _m_iStep                = _stepRef.step;
        _m_rStepRefData         = _stepRef;

        _m_iDoneTimes           = 0;
        _m_bServerState         = false;
        _m_bIsReceivedReward    = false;

        itemShowList            = new List<ItemShowData>();
        ItemShowData.findItemList( _m_rStepRefData.reward_id , itemShowList );

        //先初始化状态
        _m_eState               = EWCGActivityState.UN_REACH;

    }

    public string desc
    {
        get {
            //顺便解析一下args的参数
            List<string> _tmpArgList            = _m_rStepRefData.args;

            if ( _tmpArgList != null )
            {
                for ( int _i = 0 ; _i < _tmpArgList.Count ; _i ++ )
                {
                    // Arguments starting with "*" or "#*" are replaced by their translation, and
                    // the result is written back into the list held by the step ref, so later
                    // reads of args see the translated text.
                    if ( _tmpArgList[_i].StartsWith( "*" ) || _tmpArgList[_i].StartsWith( "#*" ) )
                        _tmpArgList[_i]     = WCGSingleton<WCGTextTranslate>.instance.getLanguage( _tmpArgList[_i] );
                }
            }


            return  _m_rStepRefData != null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage( _m_rStepRefData.desc ,  ( _tmpArgList != null ? _tmpArgList.ToArray() : new string[0] ) ) : string.Empty; } }

    public string name
    { get { return _m_rStepRefData != null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage( _m_rStepRefData.name ,  ( _m_rStepRefData.args != null ? _m_rStepRefData.args.ToArray() : new string[0] ) ) : string.Empty; } }

    public int LeftCanCompleteTimes 
    {
        // Unlimited or negative counts never go below 0. For example, can_complete_times 5 with 2
        // done gives 3, and can_complete_times -1 gives 0.
        get { return _m_rStepRefData != null ? Mathf.Max( 0 , stepRef.can_complete_times - _m_iDoneTimes  ) : 0 ; } 
    }

    public EWCGActivityState state { get { return _m_eState; } }

    public long GetProcessCur()
    {
        // A nonzero counter on the activity, set through WCGActivityMgr.onActivityCounterChg,
        // takes precedence over the computed player variable.
        if ( _m_aiActivity.counter != 0 ) return _m_aiActivity.counter;
        if ( _m_rStepRefData == null || _m_rStepRefData.process_cur_num == null )  return 0;
        return  WCGSingleton<WCGPlayerVariableDeal>.instance.CalculateVariableResult( WCGSingleton<WCGPlayerMgr>.instance.playerInfo , _m_rStepRefData.process_cur_num );
    }

    public long GetProcessMax()
    {
        if ( _m_rStepRefData == null || _m_rStepRefData.process_max_num == null )  return 0;
        return  WCGSingleton<WCGPlayerVariableDeal>.instance.CalculateVariableResult( WCGSingleton<WCGPlayerMgr>.instance.playerInfo , _m_rStepRefData.process_max_num );
    }

    public WCGActivityStep stepRef  { get { return _m_rStepRefData; } }

    /// <summary>
    /// Sorts steps not yet rewarded before rewarded ones, then REACH steps first, then by ascending
    /// step. For example, RECEIVE step 1, UN_REACH step 3 and REACH step 4 sort as REACH 4,
    /// UN_REACH 3, RECEIVE 1.
    /// </summary>
    public int CompareTo ( WCGActivityStepInfo other )
    {
        //比较状态
        int _i            = ( state == EWCGActivityState.RECEIVE ).CompareTo( other.state  == EWCGActivityState.RECEIVE  );
        if ( _i == 0 )
        {
            // The operands are swapped compared with the line above, so true (REACH) sorts first
            // here.
            _i            = ( other.state == EWCGActivityState.REACH ).CompareTo( state  == EWCGActivityState.REACH );
            if ( _i == 0 )
            {
                _i            = _m_rStepRefData.step.CompareTo( other._m_rStepRefData.step  );
            }
        }

        return _i;
    }

    //设置当前步骤数据
    public void setStepInfo( int _doneTimes , bool _serverState )
    {
        // The done count is stored before the refresh because refreshState reads the received flag
        // that _setDoneTimes derives from it.
        _m_bServerState         = _serverState;
        _setDoneTimes( _doneTimes );
        refreshState();
    }

    //设置当前步骤数据
    private void _setDoneTimes ( int _newDoneTimes )
    {
        _m_iDoneTimes           = _newDoneTimes;
        _m_bIsReceivedReward    = _judgeCurStepIsDone();
    }

    //判断当前步骤是否已完成
    private bool _judgeCurStepIsDone()
    {
        // A negative can_complete_times means no limit, so the step never counts as done. With a
        // limit of 3, done counts of 3 or more count as done; with a limit of 0, every count does.
        if ( _m_rStepRefData.can_complete_times < 0 )
        return false;

        return _m_iDoneTimes >= _m_rStepRefData.can_complete_times;
    }

    //刷新状态
    public void refreshState()
    {
        //刷新状态之前判断一下之前和刷新之后的状态，如果不相同则发送事件，由全局监听处理这样可以减少每个时间一轮询导致的每个界面都需要监听轮询状态.
        EWCGActivityState _preState            = _m_eState;

        // The checks run in priority order: rewarded, completable, not showable, not joinable,
        // otherwise UN_REACH. A rewarded step stays RECEIVE even if its show or join conditions
        // fail.
        if( this._m_bIsReceivedReward)
        {
            _m_eState               = EWCGActivityState.RECEIVE;
        }
        else if( this._isCanStepDone())
        {
            _m_eState               = EWCGActivityState.REACH;
        }
        else if ( ! _m_aiActivity.showBaseCondition() ||  !isCanShow()  )
        {
            _m_eState               = EWCGActivityState.CAN_NOT_SHOW;
        }
        else if ( ! _m_aiActivity.joinBaseCondition() || ! this.isCanJoin() )
        {
            _m_eState               = EWCGActivityState.CAN_NOT_JOIN;
        }
        else
        {
            _m_eState               = EWCGActivityState.UN_REACH;
        }

        // A message is sent only when the state actually changes, so repeated refreshes from the
        // manager's timer stay silent.
        if ( _preState != _m_eState )
        {
            WinMsg.SendMsg( WinMsgType.ON_ACTIVITY_UPDATE , new object[]{ _m_lActivityId } );

            // Going from CAN_NOT_JOIN to UN_REACH or REACH is treated as the activity starting,
            // and the activity is marked unread when refreshNeedTip is set.
            if ( _preState == EWCGActivityState.CAN_NOT_JOIN )
            {
                if ( _m_eState == EWCGActivityState.UN_REACH || _m_eState == EWCGActivityState.REACH )
                {
                    WinMsg.SendMsg( WinMsgType.ON_ACTIVITY_START , new object[]{ _m_lActivityId } );

                    if ( _m_aiActivity != null && _m_aiActivity.refreshNeedTip )
                    {
                        _m_aiActivity.isRead        = false;
                    }
                }
            }
        }
        
    }

    //设置完成状态
    public bool setServerState ( bool _state )
    {
        // Returns false and skips the refresh when the flag is unchanged.
        if ( _m_bServerState == _state )
            return false;
        
        _m_bServerState                 = _state;

        refreshState();

        return true;
    }

    //判断是否完成
    private bool _isCanStepDone()
    {
        // isCanJoin reads the state from the previous refresh, so a step that was RECEIVE before
        // is not completable here.
        if ( !  this.isCanJoin() )
            return false;

        //是否是当前拥有的步骤
        if ( _m_aiActivity.step != _m_iStep )
            return false;

        // Without a completion condition, the server flag alone decides.
        if ( ! _m_rStepRefData.complete_condition.hasCondition() )
            return this._m_bServerState;

        //可完成次数已经达到最大值
        if ( _judgeCurStepIsDone() )
            return false;

        return WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable( _m_rStepRefData.complete_condition );
    }

    //是否可参加
    public bool isCanJoin( )
    {
        // Once rewarded, a step is never joinable, whatever its join condition.
        if ( _m_eState == EWCGActivityState.RECEIVE )
            return false;

        return  WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(  _m_rStepRefData.can_join_condition );
    }

    //客户端是否可显示
    public bool isCanShow()
    {
        if ( _m_rStepRefData == null )
            return false;
        
        // The step must pass its show condition and also be enabled in its ref data.
        return WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable( _m_rStepRefData.show_condition ) && _m_rStepRefData.is_enable ;
    }

    /// <summary>
    /// Only cost entries whose item is of CURRENCY type are checked; null entries, unknown items
    /// and other item types are skipped. The flag is passed through to the resource check.
    /// </summary>
    public bool isCostResEnough( bool _popNotEnough = false )
    {
        if ( _m_rStepRefData.res_cost_list == null )
            return true;

        WCGResCostInfo _rc                  = null;
        WCGSOUniformRefObj _ur              = null;
        for ( int _i = 0 ; _i < _m_rStepRefData.res_cost_list.Count ; _i ++ )
        {
            _rc                                             = _m_rStepRefData.res_cost_list[_i];
            
            if ( _rc == null )
                continue;

            _ur                                             = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef( _rc.uniform_item_id );

            if ( _ur == null )
                continue;

            if ( _ur.type == EWCGItemType.CURRENCY )
            {
                if(   ! WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough( (EWCGCurrency)_ur.sub_id , _rc.num , _popNotEnough ) )
                    return false;
            }
        }

        return true;
    }
    
    public override string ToString()
    {
        string _info            = "activityId: " + _m_lActivityId
            + "\t_m_iStep: " + _m_iStep
            + "\t_m_iDoneTimes: " + _m_iDoneTimes
            + "\t_m_bServerState: " + _m_bServerState
            + "\tstate:  " + _m_eState
            + "\t_m_bIsReceivedReward: " + _m_bIsReceivedReward
            + "\tshowBaseCondition:  " + _m_aiActivity.showBaseCondition()
            + "\tIsCanShow:  " + isCanShow()
            + "\tJoinBaseCondition:  " + _m_aiActivity.joinBaseCondition()
            + "\tisCanJoin: " + isCanJoin()
            + "\tisCanStepDone:  " + this._isCanStepDone()
            + "\t\tcomplete_condition.hasCondition():  " + this._m_rStepRefData.complete_condition.hasCondition()
            ;

        return _info;
    }

    public bool isNeedShowRedTip()
    {
        return _m_eState == EWCGActivityState.REACH;
    }

    public void dealGoTo ()
    {
        if ( _m_rStepRefData == null )
            return;

        // Only UN_REACH steps can be navigated to; in any other state a tip is shown instead.
        if( _m_eState != EWCGActivityState.UN_REACH )
        {
            WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*active_can_not_go") );
            return;
        }

        // When the step has a list of tutorial effects, it is used instead of go_to; the battle's
        // next logic time is passed when a battle is running, otherwise 0.
        if ( _m_rStepRefData.go_to_deal_info_list  != null && _m_rStepRefData.go_to_deal_info_list.Count > 0  )
        {
            long _logicTimeMs   = _AWCGGStageBattle.instance != null ? _AWCGGStageBattle.instance.BattleMgr._nextLogicTimeMS : 0;

            WCGTutorialEffectDealMgr.instance.dealTutorialEffect( _m_rStepRefData.go_to_deal_info_list , null , _logicTimeMs );
        }
        else
        {
            if(_m_rStepRefData.go_to != EWCGUIViewType.NONE && WCGGStageMain.instance.judgeViewEnterEnable( _m_rStepRefData.go_to ) )
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(this._m_rStepRefData.go_to));
        }
    }

    public void dealGetReward ()
    {
        // The limit only applies when it is positive; negative or zero means this check never
        // blocks.
        if ( _m_rStepRefData.can_complete_times > 0 && _m_iDoneTimes >= _m_rStepRefData.can_complete_times  )
        {
            WCGGGUIWndCenterTips.instance.showTextInfo( WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*activity_step_done_time_max") );
            return;
        }

        // The request carries the done count at the time of the claim.
        Action _sucDeal  = delegate () {
            WCGSingleton<WCGActivityMgr>.instance.reqActivityDone( _m_lActivityId , _m_iStep , _m_iDoneTimes );
        };

        //没有资源消耗直接领取奖励
        if ( _m_rStepRefData.res_cost_list == null || _m_rStepRefData.res_cost_list.Count == 0 )
        {
            _sucDeal();
            return;
        }

        bool _isEnough              = false;
        WCGResCostInfo ci           = null;
        WCGSOUniformRefObj ui       = null;

        Dictionary< long , ItemData  >  tmpUniformIndexMap          = new Dictionary<long, ItemData>();
        ItemData _itemData          = null;

        for ( int _i = 0 ; _i < _m_rStepRefData.res_cost_list.Count; _i ++ )
        {
            ci                      = _m_rStepRefData.res_cost_list[_i];

            if ( ci == null )
                continue;

            ui                          = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef( ci.uniform_item_id );
            if ( ui == null )
                continue;

            // Costs are merged by item id so each item is checked once against its total. For
            // example, two entries for the same id with 50 and 30 become one ItemData of 80.
            if ( tmpUniformIndexMap.TryGetValue( ci.uniform_item_id , out _itemData ) )
            {
                _itemData.setCount( _itemData.getCount() +  ci.num );
            }
            else
            {
                tmpUniformIndexMap.Add( ci.uniform_item_id  , new ItemData( ci.uniform_item_id , ci.num ));
            }
        }

        //判断是否足够
        List<ItemData>  tmpCostList                 = new List<ItemData>( tmpUniformIndexMap.Values );
        ItemData _gemItem                           = null;
        for ( int _i = 0 ; _i < tmpCostList.Count ; _i ++ )
        {
            _itemData                               = tmpCostList[_i];

            if ( _gemItem == null  && _itemData.getCurrencyType() == EWCGCurrency.GEM )
                _gemItem                            = _itemData;

            // The check stops at the first item the player cannot afford. If no entry resolved to
            // an item, the list is empty, _isEnough stays false and nothing is sent.
            _isEnough                               = WCGCommon.isItemEnough( _itemData.uniformId , _itemData.getCount() , true );
            if ( ! _isEnough )
                break;
        }

        if ( ! _isEnough )
            return;

        //消耗钻石时先弹出确认提示框
        if ( _gemItem != null )
        {
            // Only the first GEM cost found is used for the confirmation text, with its merged
            // total.
            string _strMsg                                          = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm_payment_purchase" , _gemItem.getCount() , WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + EWCGCurrency.GEM ) ) ;
            WCGPMesMgr.instance.showTwoBtnMes( _strMsg , WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"), null , WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*comfirm") , 
            delegate{
                _sucDeal();
            } );
        }
        else
        {
            _sucDeal();
        }
    }
}
