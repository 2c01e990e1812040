/*
 * Tracks which game functions and dungeons are unlocked for the player's level. init builds one
 * entry per row of the function-unlock table and of the dungeon table, caches the player level and
 * subscribes to level-up and change messages. Each refresh runs checkState on every entry, which
 * moves it among LOCK, SHOW_LOCK, FIRST_UNLOCK, FIRST_UNLOCK_UNCLICK and UNLOCK. UI code queries
 * entries by type and reports first clicks. On level-up, levels are queued, and on the next frame,
 * if the main stage is active, a popup shows the newest queued level and checks again when it
 * closes.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 所有解锁数据基类
/// </summary>
public class WCGUnlockBaseData
{
    protected string _m_sName;
    protected WCGGTextureIndex _m_tTextureIndex;
    /// <summary>
    /// Not assigned in the constructor, so it keeps the enum's default until checkState,
    /// setClickDown or setFirsUnlockShow changes it.
    /// </summary>
    protected EWCGUnlockType _m_eUnlockType;
    protected int _m_iUnlockLevel;

    public WCGUnlockBaseData(string _name, WCGGTextureIndex _textureIndex, long _level)
    {
        // The name is translated once, at construction, and the translated text is what Name
        // returns.
        _m_sName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_name);
        _m_tTextureIndex = _textureIndex;
        // The table level is narrowed from long to int by an explicit cast.
        _m_iUnlockLevel = (int)_level;
    }

    public string Name { get { return _m_sName; } }
    public WCGGTextureIndex TextureIndex { get { return _m_tTextureIndex; } }
    public EWCGUnlockType UnlockType { get { return _m_eUnlockType; } }
    public int UnlockLevel { get { return _m_iUnlockLevel; } }

    /// <summary>
    /// After this, checkState keeps UNLOCK and no longer recomputes a first-unlock state for the
    /// entry.
    /// </summary>
    public void setClickDown()
    {
        _m_eUnlockType = EWCGUnlockType.UNLOCK;
    }

    /// <summary>
    /// Switches to FIRST_UNLOCK_UNCLICK and schedules a task with _delatTime that broadcasts
    /// ON_UNLOCK_STATE_CHANGE, so listeners refresh after the display step.
    /// </summary>
    public void setFirsUnlockShow(float _delatTime)
    {
        _m_eUnlockType = EWCGUnlockType.FIRST_UNLOCK_UNCLICK;
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskUnlockRefresh(), _delatTime);
    }

    /// <summary>
    /// The task carries no data; deal only sends the unlock-state message.
    /// </summary>
    protected class WCGMonoTaskUnlockRefresh : GarvaFen._IALBaseMonoTask
    {
        public void deal()
        {
            WinMsg.SendMsg(WinMsgType.ON_UNLOCK_STATE_CHANGE); 
        }
    }
}

/// <summary>
/// 解锁副本的数据
/// </summary>
public class WCGUnlockDungeonData : WCGUnlockBaseData
{
    /// <summary>
    /// Public field also exposed through DungeonID; firstClickDown(long) matches on it.
    /// </summary>
    public long _m_lDungeonId;
    public WCGUnlockDungeonData(long _mapID, string _name, WCGGTextureIndex _textureIndex, long _level) : base(_name, _textureIndex, _level)
    {
        _m_lDungeonId = _mapID;
    }

    public long DungeonID { get { return _m_lDungeonId; } }

    /// <summary>
    /// The first call (state NONE) goes straight to UNLOCK or LOCK, so dungeons reachable at
    /// startup never count as newly unlocked. Later calls keep UNLOCK and otherwise recompute.
    /// Example: unlock level 10 and player level 8 at the first call give LOCK; a later call at
    /// level 10 gives FIRST_UNLOCK, which stays until setClickDown sets UNLOCK.
    /// </summary>
    public EWCGUnlockType checkState(int _level)
    {
        //刚开始的时候
        if (_m_eUnlockType == EWCGUnlockType.NONE)
        {
            //如果玩家的等级大于并且等于当前物体的等级则为解锁状态
            if (_level >= _m_iUnlockLevel)
            {
                _m_eUnlockType = EWCGUnlockType.UNLOCK;
            }
            else //如果玩家等级小于当前物体的等级则为锁定状态
            {
                _m_eUnlockType = EWCGUnlockType.LOCK;
            }
            return _m_eUnlockType;
        }

        //不是第一次的话 如果已经被解锁则返回值 否则判断当前是否满足解锁要求
        if(_m_eUnlockType == EWCGUnlockType.UNLOCK)
        {
            return _m_eUnlockType;
        }

        //如果玩家当前等级大于等于界锁条件
        if (_level >= _m_iUnlockLevel)
        {
            _m_eUnlockType = EWCGUnlockType.FIRST_UNLOCK;
        }
        else
        {
            _m_eUnlockType = EWCGUnlockType.LOCK;
        }
        return _m_eUnlockType;
    }
}

/// <summary>
/// 解锁功能的数据
/// </summary>
public class WCGUnlockFuncData : WCGUnlockBaseData
{
    private EWCGLockFuncType _m_eUnlockFuncType;
    private int _m_iShowUnlockLevel;                                //显示解锁的等级
    private bool _m_bFirstUnlockShow;                               //是否已经做过小红点显示
    /// <summary>
    /// Tutorial condition group that must also hold before the function unlocks.
    /// </summary>
    protected WCGTutorialConditionGroupObj _m_cCondition;
    public WCGUnlockFuncData(string _name, WCGGTextureIndex _textureIndex, long _unlockLevel,
        long _unlockShowLevel,EWCGLockFuncType _unlockFuncType, WCGTutorialConditionGroupObj _condition) : base(_name, _textureIndex, _unlockLevel)
    {
        _m_eUnlockFuncType = _unlockFuncType;
        _m_iShowUnlockLevel = (int)_unlockShowLevel;
        _m_cCondition = _condition;
    }

    public bool FirstUnlockShow { get{ return _m_bFirstUnlockShow; } set { _m_bFirstUnlockShow = value; } }
    public EWCGLockFuncType UnlockFuncType { get { return _m_eUnlockFuncType; } }
    /// <summary>
    /// Evaluated on every read rather than cached, so it reflects the condition at call time.
    /// </summary>
    public bool ConditionEnable
    { get
        {
            return WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_cCondition,null);
        }
    }

    /// <summary>
    /// Unlocking needs both the level and the condition; a level between the show level and the
    /// unlock level gives SHOW_LOCK. Example: show level 5 and unlock level 10. Level 3 gives LOCK
    /// and 7 gives SHOW_LOCK. Level 12 with the condition met gives UNLOCK on the first call and
    /// FIRST_UNLOCK later. Level 12 with the condition unmet gives LOCK, because the SHOW_LOCK test
    /// needs a level below 10.
    /// </summary>
    public EWCGUnlockType checkState(int _level)
    {
        //刚开始的时候
        if (_m_eUnlockType == EWCGUnlockType.NONE)
        {
            //如果玩家的等级大于并且等于当前物体的等级则为解锁状态
            if (_level >= _m_iUnlockLevel && ConditionEnable)
            {
                _m_eUnlockType = EWCGUnlockType.UNLOCK;
            }
            //如果玩家等级小于当前物体的等级
            else
            {
                //如果玩家的等级大于等于显示的等级则为显示灰锁
                if (_level >= _m_iShowUnlockLevel && _level < _m_iUnlockLevel)
                {
                    _m_eUnlockType = EWCGUnlockType.SHOW_LOCK;
                }
                else
                {
                    _m_eUnlockType = EWCGUnlockType.LOCK;
                }
            }
            return _m_eUnlockType;
        }

        //不是第一次 已经解锁或者已经点过开始做操作
        if(_m_eUnlockType == EWCGUnlockType.UNLOCK || 
            _m_eUnlockType == EWCGUnlockType.FIRST_UNLOCK_UNCLICK)
        {
            return _m_eUnlockType;
        }

        //如果玩家当前等级大于等于界锁条件
        if (_level >= _m_iUnlockLevel && ConditionEnable)
        {
            _m_eUnlockType = EWCGUnlockType.FIRST_UNLOCK;
        }
        else
        {
            //如果玩家的等级大于等于可界锁的等级小于真是解锁等级则为显示灰锁
            if (_level >= _m_iShowUnlockLevel && _level < _m_iUnlockLevel)
            {
                _m_eUnlockType = EWCGUnlockType.SHOW_LOCK;
            }
            else
            {
                _m_eUnlockType = EWCGUnlockType.LOCK;
            }
        }
        return _m_eUnlockType;
    }
}

/// <summary>
///管理功能 提供当前功能的锁定状态
/// </summary>
public class WCGUnlockFuncMgr : WCGSingleton<WCGUnlockFuncMgr> 
{
    //当前需要显示的解锁列表
    private List<int> _m_bNeedShowLevelUpList;
    //当前功能模块列表
    private List<WCGUnlockFuncData> _m_lUnlockFuncRefList = new List<WCGUnlockFuncData>();
    private List<WCGUnlockDungeonData> _m_lUnlockMapRefList = new List<WCGUnlockDungeonData>();
    /// <summary>
    /// Shared buffer returned by getNeedShowFuncData; each call clears it, so an earlier result
    /// changes under the caller.
    /// </summary>
    private List<WCGUnlockBaseData> _m_lAllNeedShowData = new List<WCGUnlockBaseData>();
    /// <summary>
    /// Scratch references reused by every loop in place of locals; after a search they still point
    /// at the last entry visited.
    /// </summary>
    private WCGUnlockFuncData _m_dTempUnLockFuncRef;
    private WCGUnlockDungeonData _m_dTempUnlockMapRef;
    private int _m_iPlayerLevel;                                                        //玩家的解锁等级
    private bool _m_bIsInit;                                                            //是否已经初始化完全
    /// <summary>
    /// True while a popup check is scheduled or a popup is open, so level-ups in that time only
    /// queue levels and schedule nothing more.
    /// </summary>
    private bool _m_bshowUnlock;                                                        //是否显示解锁

    public WCGUnlockFuncMgr()
    {
        _m_bNeedShowLevelUpList = new List<int>();
        _m_bshowUnlock = false;
    }

    #region 获取当前模块的解锁状态

    /// <summary>
    /// 获取当前功能模块是否已经解锁
    /// </summary>
    /// <param name="_lockFuncType">解锁类型</param>
    /// <returns></returns>
    public EWCGUnlockType getUnlockType(EWCGLockFuncType _lockFuncType)
    {
        // Returns the state of the first matching entry, or NONE when no entry matches, which
        // isUnlock treats as locked.
        if (_m_lUnlockFuncRefList == null)
        {
            return EWCGUnlockType.NONE;
        }
        
        for (int i = 0; i < _m_lUnlockFuncRefList.Count; ++i)
        {
            _m_dTempUnLockFuncRef = _m_lUnlockFuncRefList[i];
            if (_m_dTempUnLockFuncRef == null)
            {
                continue;
            }

            //检测是否是当前的锁类型
            if (_m_dTempUnLockFuncRef.UnlockFuncType == _lockFuncType)
            {
                return _m_dTempUnLockFuncRef.UnlockType;
            }
        }
        return EWCGUnlockType.NONE;
    }

    /// <summary>
    /// Any of the three post-unlock states counts, so a function still awaiting its first click is
    /// already usable.
    /// </summary>
    public bool isUnlock(EWCGLockFuncType _lockFuncType)
    {
        EWCGUnlockType _tempType = getUnlockType(_lockFuncType);
        return _tempType == EWCGUnlockType.FIRST_UNLOCK
            || _tempType == EWCGUnlockType.UNLOCK
            || _tempType == EWCGUnlockType.FIRST_UNLOCK_UNCLICK;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        // Repeated calls are ignored until clear resets the flag.
        if (_m_bIsInit)
        {
            return;
        }
        _m_bIsInit = true;

        //加载对应的参数表
        _m_lUnlockFuncRefList.Clear();
        _m_lUnlockMapRefList.Clear();
        WCGUnlockFuncRefObj _tempFuncObj;
        WCGDungeonRefObj _tDungeonRefObj;
        // Null rows in either table are skipped, so list indexes do not match table indexes.
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.functionUnlockMap.refList.Count; ++i)
        {
            _tempFuncObj = WCGSingleton<WCGRefCoreMgr>.instance.functionUnlockMap.refList[i];
            if (_tempFuncObj == null)
            {
                continue;
            }
            _m_lUnlockFuncRefList.Add(new WCGUnlockFuncData(_tempFuncObj.name, _tempFuncObj.funcIcon,
                _tempFuncObj.lv_unlock,_tempFuncObj.lv_show,_tempFuncObj.unlock_func_type, _tempFuncObj.condition));
        }

        for(int i = 0;i < WCGSingleton<WCGRefCoreMgr>.instance.dungeonRefList.Count;++i)
        {
            _tDungeonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonRefList[i];
            if(_tDungeonRefObj == null)
            {
                continue;
            }
            _m_lUnlockMapRefList.Add(new WCGUnlockDungeonData(_tDungeonRefObj.id,_tDungeonRefObj.dungeon_name,
                _tDungeonRefObj.dungeon_icon,_tDungeonRefObj.dungeon_unlock_level));
        }

        //记住玩家的解锁等级
        _m_iPlayerLevel = (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];

        //关注玩家升级
        WinMsg.RegisterMsg(WinMsgType.ON_LEVEL_UP, _onPlayerInfoChg);
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_STATE_CHANGE, _onOtherInfoChg);  //    获取新单位的时候联动一次
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onOtherInfoChg);   //    对相关字段进行监听
    }
    #endregion

    #region 获取当前模块的解锁等级
    /// <summary>
    /// Returns 0 when no entry has this type.
    /// </summary>
    public int getUnlockLevel(EWCGLockFuncType _type)
    {
        for (int i = 0; i < _m_lUnlockFuncRefList.Count; ++i)
        {
            _m_dTempUnLockFuncRef = _m_lUnlockFuncRefList[i];
            if (_m_dTempUnLockFuncRef == null)
            {
                continue;
            }

            //检测是否是当前的锁类型
            if (_m_dTempUnLockFuncRef.UnlockFuncType == _type)
            {
                return _m_dTempUnLockFuncRef.UnlockLevel;
            }
        }
        return 0;
    }
    #endregion

    #region 刷新解锁状态

    /// <summary>
    /// 刷新解锁状态
    /// </summary>
    public void _updateUnlockState()
    {
        //循环设置玩家的解锁等级
        for(int i = 0; i < _m_lUnlockFuncRefList.Count;++i)
        {
            _m_dTempUnLockFuncRef = _m_lUnlockFuncRefList[i];
            if (_m_dTempUnLockFuncRef == null)
            {
                continue;
            }
            _m_dTempUnLockFuncRef.checkState(_m_iPlayerLevel);
        }

        for(int i = 0;i < _m_lUnlockMapRefList.Count;++i)
        {
            _m_dTempUnlockMapRef = _m_lUnlockMapRefList[i];
            if(_m_dTempUnlockMapRef == null)
            {
                continue;
            }
            _m_dTempUnlockMapRef.checkState(_m_iPlayerLevel);
        }
    }
    #endregion

    /// <summary>
    /// 获取功能锁
    /// </summary>
    /// <param name="_unlockFuncType"></param>
    /// <returns></returns>
    public EWCGUnlockType GetFuncLockType(EWCGLockFuncType _unlockFuncType)
    {
        for (int i = 0; i < _m_lUnlockFuncRefList.Count; ++i)
        {
            _m_dTempUnLockFuncRef = _m_lUnlockFuncRefList[i];
            if (_m_dTempUnLockFuncRef == null)
            {
                continue;
            }

            if(_m_dTempUnLockFuncRef.UnlockFuncType == _unlockFuncType)
            {
                return _m_dTempUnLockFuncRef.UnlockType;
            }
        }
        return EWCGUnlockType.UNLOCK;
    }

    #region 外部使用的方法

    /// <summary>
    /// 刷新解锁状态
    /// </summary>
    public void updateUnlockState()
    {
        _updateUnlockState();
    }
    #endregion
    #region 内部实现

    /// <summary>
    /// 当玩家的属性变化的时候
    /// </summary>
    /// <param name="_objs">消息参数</param>
    private void _onPlayerInfoChg(params object[] _objs)
    {
        if (_objs == null || _objs.Length < 1)
        {
            return;
        }
        
        //做好们最好的数据类型检测  因为加锁不关心其他的状态  一定是玩家信息发生变更
        WCGPlayerInfo _tPlayerInfo = _objs[0] as WCGPlayerInfo;
        _m_iPlayerLevel = (int)_tPlayerInfo[EWCGPlayerParam.LEVEL];

        _updateUnlockState();

        //保证在主城的范围内升级
        if (!_m_bNeedShowLevelUpList.Contains(_m_iPlayerLevel))
        {
            _m_bNeedShowLevelUpList.Add(_m_iPlayerLevel);
        }

        if(!_m_bshowUnlock)
        {
            _m_bshowUnlock = true;
            // The popup check runs on the next frame instead of inside the message handler.
            GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(
                delegate() { 
                _checkShowsEnable();
            }));
        }
    }

    /// <summary>
    /// The cached level is not updated here, so only ConditionEnable results can change the states;
    /// the change message is sent at once and no popup is queued.
    /// </summary>
    private void _onOtherInfoChg(params object[] _objs)
    {
        _updateUnlockState();
        WinMsg.SendMsg(WinMsgType.ON_UNLOCK_STATE_CHANGE); 
    }

    /// <summary>
    /// Returns true only when a popup was opened. If the queue is empty or the stage is not MAIN,
    /// it clears _m_bshowUnlock and returns false. In the non-MAIN case the queued levels stay
    /// until a later level-up schedules another check.
    /// </summary>
    private bool _checkShowsEnable()
    {
        if (_m_bNeedShowLevelUpList == null || _m_bNeedShowLevelUpList.Count == 0)
        {
            _m_bshowUnlock = false;
            return false;
        }

        //当前为主界面则行
        if (_ATWCGBasicGameStage.curWCGGameStageType != EWCGUIStageType.MAIN)
        {
            _m_bshowUnlock = false;
            return false;
        }

        //显示升级解锁界面 弹出的升级界面
        int _index = _m_bNeedShowLevelUpList.Count;
        int _level = _m_bNeedShowLevelUpList[_index - 1];
        _m_bNeedShowLevelUpList.Clear();
        // The close callback runs the check again, so levels gained while the popup was open
        // produce another popup; once none remain, the tutorial receives CLOSE_LEVEL_UP.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneUnlockFuncShow>.instance.showScene(delegate()
        {
            if (!_checkShowsEnable())
            {
                WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, EWCGTutorialTriggerType.CLOSE_LEVEL_UP);
            }
        }, _level);
        return true;
    }
    #endregion

    #region 一些状态的变化

    /// <summary>
    /// 当玩家第一次点击
    /// </summary>
    /// <param name="_lockFuncType"></param>
    public void firstClickDown(EWCGLockFuncType _lockFuncType)
    {
        if (_m_lUnlockFuncRefList == null)
        {
            return;
        }

        for (int i = 0; i < _m_lUnlockFuncRefList.Count; ++i)
        {
            _m_dTempUnLockFuncRef = _m_lUnlockFuncRefList[i];
            if (_m_dTempUnLockFuncRef == null)
            {
                continue;
            }

            //检测是否是当前的锁类型
            if (_m_dTempUnLockFuncRef.UnlockFuncType == _lockFuncType)
            {
                _m_dTempUnLockFuncRef.setClickDown();
            }
        }
    }

    /// <summary>
    /// 首次解锁显示处理后需要刷一次 免得点击之前 状态不对
    /// </summary>
    /// <param name="_lockFuncType"></param>
    public void afterFirstUnlockShowDeal(EWCGLockFuncType _lockFuncType,float _delatTime)
    {
        if (_m_lUnlockFuncRefList == null)
        {
            return;
        }

        for (int i = 0; i < _m_lUnlockFuncRefList.Count; ++i)
        {
            _m_dTempUnLockFuncRef = _m_lUnlockFuncRefList[i];
            if (_m_dTempUnLockFuncRef == null)
            {
                continue;
            }

            //检测是否是当前的锁类型
            if (_m_dTempUnLockFuncRef.UnlockFuncType == _lockFuncType)
            {
                _m_dTempUnLockFuncRef.setFirsUnlockShow(_delatTime);
            }
        }
    }

    /// <summary>
    /// 当玩家第一次点击
    /// </summary>
    /// <param name="_mapID"></param>
    public void firstClickDown(long _mapID)
    {
        if (_m_lUnlockMapRefList == null)
        {
            return;
        }

        for (int i = 0; i < _m_lUnlockMapRefList.Count; ++i)
        {
            _m_dTempUnlockMapRef = _m_lUnlockMapRefList[i];
            if (_m_dTempUnlockMapRef == null)
            {
                continue;
            }

            if (_m_dTempUnlockMapRef.DungeonID == _mapID)
            {
                _m_dTempUnlockMapRef.setClickDown();
            }
        }
    }
    #endregion

    /// <summary>
    /// 获取当前需要解锁显示的数据
    /// </summary>
    /// <param name="_level"></param>
    public List<WCGUnlockBaseData> getNeedShowFuncData(long _level)
    {
        if (_m_lAllNeedShowData == null)
        {
            return null;
        }
        _m_lAllNeedShowData.Clear();

        //解锁功能的显示
        if (_m_lUnlockFuncRefList != null)
        {
            for (int i = 0; i < _m_lUnlockFuncRefList.Count; ++i)
            {
                _m_dTempUnLockFuncRef = _m_lUnlockFuncRefList[i];
                if (_m_dTempUnLockFuncRef == null)
                {
                    continue;
                }

                if (_m_dTempUnLockFuncRef.UnlockLevel == _level 
                    && _m_dTempUnLockFuncRef.ConditionEnable)
                {
                    _m_lAllNeedShowData.Add(_m_dTempUnLockFuncRef);
                }
            }
        }

        //解锁副本的显示
        if (_m_lUnlockMapRefList != null)
        {
            for (int i = 0; i < _m_lUnlockMapRefList.Count; ++i)
            {
                _m_dTempUnlockMapRef = _m_lUnlockMapRefList[i];
                if (_m_dTempUnlockMapRef == null)
                {
                    continue;
                }

                if (_m_dTempUnlockMapRef.UnlockType == EWCGUnlockType.FIRST_UNLOCK &&
                    _m_dTempUnlockMapRef.UnlockLevel ==  _level)
                {
                    _m_lAllNeedShowData.Add(_m_dTempUnlockMapRef);
                }
            }
        }
        return _m_lAllNeedShowData;
    }

    #region 清理
    /// <summary>
    /// Empties only the function list and resets the init flag and cached level; the dungeon list
    /// and queued levels remain until init runs again and reloads both tables.
    /// </summary>
    public void clear()
    {
        _m_lUnlockFuncRefList.Clear();
        _m_dTempUnLockFuncRef = null;
        _m_bIsInit = false;
        _m_iPlayerLevel = 0;

        WinMsg.UnregisterMsg(WinMsgType.ON_LEVEL_UP, _onPlayerInfoChg);
    }
    #endregion
}
