/*
 * Collects battle statistics for one team: per-unit and per-hero combat and cost figures,
 * per-resource income, waste and current amounts, completed operations, and team counters such as
 * kills, deaths and skill interruptions. The constructor subscribes to the team's actor-list,
 * resource-count and population events, so those feed the lists with no further calls. Battle code
 * reports kills, interruptions, completed operations and raw actor values through the public
 * handlers. Unit and hero entries are found by a linear search on the actor reference id and
 * created on first use. Resource entries are created up front, one per resource type, and indexed
 * by the enum's integer value. Sum getters add one analysis type across a list, and the team
 * counters can be copied into and out of a ZALSALIO_010_002_Iner_DataAnalysis object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Common;
using LitJson;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// One instance is tied to the WCGBattleTeam given to the constructor. Every handler compares
/// actors' BelongTeam against that team to decide whether an event counts for it.
/// </summary>
public class WCGBattleDataAnalysisMgr {
    #region 静态信息
    /// <summary>
    /// These counts size the zero-filled value lists in ResourceBattleData and ActorBattleData.
    /// Because those lists are indexed by (int)type, each enum value must lie between 0 and the
    /// count minus one.
    /// </summary>
    public static readonly int g_ResourceDataTypeCount = Enum.GetValues(typeof(EWCGResourceDataAnalysisType)).Length;
    public static readonly int g_ActorDataTypeCount = Enum.GetValues(typeof(EWCGActorDataAnalysisType)).Length;
    #endregion

    /// <summary>
    /// Normal units. The lookups return the first entry whose ID equals the actor reference id, so
    /// the lazy-create paths keep one entry per id.
    /// </summary>
    private List<ActorBattleData> _m_lActorBatttleDataList;
    /// <summary>
    /// Hero entries, searched and created the same way as normal units but kept apart, so hero and
    /// unit sums can be read separately.
    /// </summary>
    private List<ActorBattleData> _m_lHeroBatttleDataList;
    /// <summary>
    /// Holds one ResourceBattleData per EWCGResouceType value. Position N belongs to the resource
    /// whose integer value is N.
    /// </summary>
    private List<ResourceBattleData> _m_lResourceBatttleDataList;
    /// <summary>
    /// Completed operation records, appended in the order the operations finish.
    /// </summary>
    private List<OperationCompleteData> _m_lOperationDataList;

    private WCGBattleTeam _m_tTeam;
    /// <summary>
    /// Raw log of resource income events. Only debugRes reads it, writing each entry out as a line.
    /// </summary>
    private List<ResourceSourceData> _m_lResourceSourceDataList;

	#region 玩家数据
    /// <summary>
    /// Grows by the killed actor's cost_population rather than by 1. Killing a unit that costs 3
    /// population adds 3.
    /// </summary>
    private int _m_iTotalKillNum;
    private int _m_iTotalHeroKill;
    private int _m_iTotalHeroDie;
    private int _m_iTotalDargonKill;
	private int _m_iPushTower;
	private int _m_iCrashBase;
	private int _m_iCreepKill;
	private int _m_iStrongHold;
    /// <summary>
    /// Running peak of current population, raised by _onPopulationCountChange. The end-of-battle
    /// setters overwrite it directly.
    /// </summary>
    private long _m_iMaxPopulationNum;
    /// <summary>
    /// Overwritten with the caller's value on each tick and by the setters; it is not a running
    /// maximum.
    /// </summary>
    private int _m_lMaxMineral;
    private int _m_iSkillBreakDown; // 技能打断
    private int _m_iSkillBeBreakDown;// 技能被打断
    

    #endregion

    /// <summary>
    /// Called after every onActorDie through WCGCommonActionMonoTask.dealAction. The null check
    /// inside that lambda makes an unset listener harmless.
    /// </summary>
    public Action battleDataChgAction = null;

    #region  接口
    /// <summary>
    /// The lists are created before the team events are subscribed, so the handlers never see a
    /// missing list. Resource entries in particular must exist before _updateResourceNumCur indexes
    /// into them.
    /// </summary>
    public WCGBattleDataAnalysisMgr(WCGBattleTeam _team) {
        _m_tTeam = _team;
        _m_lActorBatttleDataList = new List<ActorBattleData>();
        _m_lHeroBatttleDataList = new List<ActorBattleData>();
        _m_lResourceBatttleDataList = new List<ResourceBattleData>();
        _m_lResourceSourceDataList = new List<ResourceSourceData>();
        _m_lOperationDataList = new List<OperationCompleteData>();
        battleDataChgAction = null;
        // Creates one empty resource entry per enum value, in enum order, so the list count equals
        // the number of resource types.
        for (int i = 0; i < Enum.GetValues(typeof(EWCGResouceType)).Length; i++) {
            _m_lResourceBatttleDataList.Add(new ResourceBattleData(this));
        }
		_m_iMaxPopulationNum = 0;
		_m_lMaxMineral = 0;
        _m_tTeam._m_dActorListChg += _onRefreshActorData;
        _m_tTeam.ResourceMgr.onResourceCountChg += _updateResourceNumCur;
        _m_tTeam.onPopulationCountChg += _onPopulationCountChange;
    }

    /// <summary>
    /// Returns the produce_cost of the first entry whose resource type matches, or 0 when no entry
    /// matches. For example, costs [GOLD 50, ROUGH 20] asked for ROUGH give 20. It is also used by
    /// the nested data classes through their manager reference.
    /// </summary>
    protected long _getCostWithResType(List<WCGActorCost> produceCostList, EWCGResouceType _Type) {
        WCGActorCost costTemp = null;
        for(int i = 0; i < produceCostList.Count; i++) {
            costTemp = produceCostList[i];
            if(costTemp.cost_resource_type == _Type) {
                return costTemp.produce_cost;
            }
        }
        return 0;
    }

    /// <summary>
    /// These properties return the live lists, not copies, so anything a caller adds or removes
    /// changes this tracker's data.
    /// </summary>
    public List<ActorBattleData> ActorBattelDataList {
        get { return _m_lActorBatttleDataList; }
    }

    public List<ActorBattleData> HeroBattelDataList {
        get { return _m_lHeroBatttleDataList; }
    }

    public List<ResourceBattleData> ResourceBattelDataList {
        get { return _m_lResourceBatttleDataList; }
    }

    public List<OperationCompleteData> OperationDataList {
        get { return _m_lOperationDataList; }
    }

    public int TotalKillNum {
        get {
            return _m_iTotalKillNum;
        }
    }

    public int TotalHeroKill {
        get {
            return _m_iTotalHeroKill;
        }
    }

    public int TotalHeroDie {
        get {
            return _m_iTotalHeroDie;
        }
    }

    public long MaxPopulationNum {
        get {
            return _m_iMaxPopulationNum;
        }
    }

    /// <summary>
    /// Only raises the peak; the maximum-population argument is not used. With a peak of 40, an
    /// event (35, 100) leaves 40 and an event (42, 100) sets 42.
    /// </summary>
    private void _onPopulationCountChange(long _curPopulationCount, long _maxPopulationCount) {
        if (_curPopulationCount > _m_iMaxPopulationNum) {
            _m_iMaxPopulationNum = _curPopulationCount;
        }
    }

    /// <summary>
    /// Overwrites the eight counters that toTeamInfo also carries, even if that lowers the
    /// population peak. Base, tower, creep and stronghold kill counters are left untouched.
    /// </summary>
    public void setBattleDataForBattleEnd(
        int _totalKillNum, int _totalHeroKill, int _totalHeroDie, int _totalDargonKill, long _maxPopulation, int _maxMineral, int _skillBeBreakDown, int _skillBreakDown) {
        _m_iTotalKillNum = _totalKillNum;
        _m_iTotalHeroKill = _totalHeroKill;
        _m_iTotalHeroDie = _totalHeroDie;
        _m_iTotalDargonKill = _totalDargonKill;
        _m_iMaxPopulationNum = _maxPopulation;
        _m_lMaxMineral = _maxMineral;
        _m_iSkillBeBreakDown = _skillBeBreakDown;
        _m_iSkillBreakDown = _skillBreakDown;
    }

    /// <summary>
    /// Replaces the stored mineral figure with the caller's value on each call.
    /// </summary>
    public void tick(int _maxMinieral, long _timeline) {
        _m_lMaxMineral = _maxMinieral;
    }

    /// <summary>
    /// Sums one analysis type over normal units only, skipping null entries; an empty list gives 0.
    /// Composite types such as TOTALDAMAGE are computed per entry by getDataVal and then added.
    /// NormalActorBattleData.getDataValPrecent uses this sum as its denominator.
    /// </summary>
    public long getAllActorAnalysisDataWithType(EWCGActorDataAnalysisType _type) {
        if (_m_lActorBatttleDataList == null) {
            return 0;
        }
        long _sum = 0;
        for (int i = 0; i < _m_lActorBatttleDataList.Count; i++) {
            var _BattleData = _m_lActorBatttleDataList[i];
            if (_BattleData == null) {
                continue;
            }
            _sum += _BattleData.getDataVal(_type);
        }
        return _sum;
    }

    /// <summary>
    /// Same sum over hero entries. HeroActorBattleData.getDataValPrecent divides by it.
    /// </summary>
    public long getAllHeroAnalysisDataWithType(EWCGActorDataAnalysisType _type) {
        if (_m_lHeroBatttleDataList == null) {
            return 0;
        }
        long _sum = 0;
        for (int i = 0; i < _m_lHeroBatttleDataList.Count; i++) {
            var _BattleData = _m_lHeroBatttleDataList[i];
            if (_BattleData == null) {
                continue;
            }
            _sum += _BattleData.getDataVal(_type);
        }
        return _sum;
    }

    /// <summary>
    /// 获得统计数据根据资源统计类型
    /// </summary>
    public long getAllResAnalysisDataWithType(EWCGResourceDataAnalysisType _type) {
        if (_m_lResourceBatttleDataList == null) {
            return 0;
        }
        long _sum = 0;
        for (int i = 0; i < _m_lResourceBatttleDataList.Count; i++) {
            var _BattleData = _m_lResourceBatttleDataList[i];
            if (_BattleData == null) {
                continue;
            }
            _sum += _BattleData.getDataVal(_type);
        }
        return _sum;
    }

    /// <summary>
    /// Sums one value over every operation record. For TIME this adds up the completion timestamps
    /// in seconds. OperationCompleteData.getDataValPrecent divides by it.
    /// </summary>
    public long getAllOperationAnalysisDataWithType(EWCGOperationDataAnalysisType _type) {
        if (_m_lOperationDataList == null) {
            return 0;
        }
        long _sum = 0;
        for (int i = 0; i < _m_lOperationDataList.Count; i++) {
            var _BattleData = _m_lOperationDataList[i];
            if (_BattleData == null) {
                continue;
            }
            _sum += _BattleData.getData(_type);
        }
        return _sum;
    }

    /// <summary>
    /// 通过Logic直接获得actor的事件统计
    /// </summary>
    /// <param name="_logic"></param>
    /// <param name="_type"></param>
    /// <returns></returns>
    public long GetActorDataValue(WCGActorLogic _logic, EWCGActorDataAnalysisType _type) {
        ActorBattleData _data = _getActorDataValueWithLogic(_logic);
        if (_data == null) {
            return 0;
        }
        return _data.getDataVal(_type);
    }

    /// <summary>
    /// 获得资源的统计数据
    /// </summary>
    public long GetActorDataValue(EWCGResouceType _type, EWCGResourceDataAnalysisType _dataType) {
        ResourceBattleData _data = _getResourceDataValueWithLogic(_type);
        if (_data == null) {
            return 0;
        }
        return _data.getDataVal(_dataType);
    }

    /// <summary>
    /// Restores the team counters from received data; a null argument changes nothing.
    /// getTotalKillDie feeds the hero death counter, mirroring setTotalKillDie in toTeamInfo.
    /// </summary>
    public void formTeamInfo(ZALSALIO_010_002_Iner_DataAnalysis _data) {
        if (_data == null) {
            return;
        }
        _m_iTotalKillNum = _data.getTotalKillNum();
        _m_iTotalHeroDie = _data.getTotalKillDie();
        _m_iTotalHeroKill = _data.getTotalHeroKill();
        _m_iTotalDargonKill = _data.getTotalDragonKill();
        _m_iMaxPopulationNum = _data.getMaxPopulationCount();
        _m_lMaxMineral = _data.getMiningSameTime();
        _m_iSkillBeBreakDown = _data.getSkillBeBreakDown();
        _m_iSkillBreakDown = _data.getSkillBreakDown();
    }

    /// <summary>
    /// Packs the same eight counters that formTeamInfo reads, so a round trip through both keeps
    /// them. The base, tower, creep and stronghold kill counts are not carried.
    /// </summary>
    public ZALSALIO_010_002_Iner_DataAnalysis toTeamInfo() {
        ZALSALIO_010_002_Iner_DataAnalysis _data = new ZALSALIO_010_002_Iner_DataAnalysis();
        _data.setTotalHeroKill(_m_iTotalHeroKill);
        _data.setTotalKillDie(_m_iTotalHeroDie);
        _data.setTotalKillNum(_m_iTotalKillNum);
        _data.setTotalDragonKill(_m_iTotalDargonKill);
        _data.setMaxPopulationCount(_m_iMaxPopulationNum);
        _data.setMiningSameTime(_m_lMaxMineral);
        _data.setSkillBeBreakDown(_m_iSkillBeBreakDown);
        _data.setSkillBreakDown(_m_iSkillBreakDown);       
        return _data;
    }
    #endregion

    #region debug
    /// <summary>
    /// Builds a tab-separated text table for debugging. Each value is cast to int and then
    /// integer-divided by 100, so 12345 prints as 123. The player name comes from the global battle
    /// manager's team for _teamID, not from _m_tTeam.
    /// </summary>
    public string debugTest(int _teamID) {
        string _debugResult = "玩家名：" + _AWCGGStageBattle.instance.BattleMgr.GetTeam(_teamID).Player.playerName;
        _debugResult += "\n单位名称\tActorRefID\t承受总伤害\t承受伤害\t总生产数量\t总伤害\t伤害\t治疗量\t总金币花费\t总原石花费\t剩余数量";
        ActorBattleData _BattleData;
        for (int i = 0; i < _m_lActorBatttleDataList.Count; i++) {
            _BattleData = _m_lActorBatttleDataList[i];
            // Only normal-unit rows end with the live count of matching actors, taken from
            // ActorMgr.GetActorCount for the entry's reference and level.
            _debugResult += "\n" + _BattleData.ActorName + "\t" + _BattleData.ID + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.TOTALINJURED) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.INJURED) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.TOTALDAMAGE) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.DAMAGE) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.HEAL) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.ACTOR_GOLD_COST) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.ACTOR_ROUGH_COST) / 100 + "\t" + _m_tTeam.ActorMgr.GetActorCount(_BattleData.ActorData, _BattleData.ActorLevel);
        }
        for (int i = 0; i < _m_lHeroBatttleDataList.Count; i++) {
            _BattleData = _m_lHeroBatttleDataList[i];
            // Hero rows stop after the gold cost column.
            _debugResult += "\n" + _BattleData.ActorName + "\t" + _BattleData.ID + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.TOTALINJURED) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.INJURED) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.TOTALDAMAGE) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.DAMAGE) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.HEAL) / 100 + "\t" + (int)_BattleData.getDataVal(EWCGActorDataAnalysisType.ACTOR_GOLD_COST) / 100;
        }
        _debugResult += "\n资源名称\t资源总量\t实际获得\t资源浪费\t资源利用率\t资源当前数量";
        ResourceBattleData _ResouViceDataInfo;
        for (int i = 0; i < _m_lResourceBatttleDataList.Count; i++) {
            _ResouViceDataInfo = _m_lResourceBatttleDataList[i];
            // The loop index is cast back to EWCGResouceType to build the translation key "#*"
            // plus the enum name. Utilization is formatted with "p" as a percentage.
            _debugResult += "\n" + WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + (EWCGResouceType)i) + "\t" + (int)_ResouViceDataInfo.AllResGet / 100 + "\t" + (int)_ResouViceDataInfo.getDataVal(EWCGResourceDataAnalysisType.TOTALNUM) / 100 + "\t" + (int)_ResouViceDataInfo.WasteData / 100 + "\t" + _ResouViceDataInfo.ResUtilization().ToString("p") + "\t" + (int)_ResouViceDataInfo.getDataVal(EWCGResourceDataAnalysisType.CUR_NUM) / 100;
        }
        return _debugResult;
    }
    /// <summary>
    /// Writes every ResourceSourceData line to a file named with a timestamp to the second. The
    /// file goes in the configured output folder when that folder exists, and otherwise in
    /// WCGBattleLog under persistentDataPath.
    /// </summary>
    public void debugRes() {
        // 输出玩家资源统计数据
        string _m_sDataPath;
        if (Directory.Exists(WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputPlayerResFilePath)) {
            _m_sDataPath = WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputPlayerResFilePath + "/playerResGet_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss");
        } else {
            _m_sDataPath = Application.persistentDataPath + "/WCGBattleLog" + "/playerResGet_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss");
        }
        // A file already present under the same second-resolution name is deleted, so the appends
        // below start from an empty file.
        if (File.Exists(_m_sDataPath)) {
            File.Delete(Path.GetFullPath(_m_sDataPath));
        }
        // Only the persistentDataPath log folder is created here; the configured folder is used
        // only when it already exists.
        if (!Directory.Exists(Application.persistentDataPath + "/WCGBattleLog")) {
            Directory.CreateDirectory(Application.persistentDataPath + "/WCGBattleLog");
        }
        // AppendAllText creates the file on the first write. Each getData string begins with a
        // newline, so entries land on separate lines.
        for (int i = 0; i < _m_lResourceSourceDataList.Count; i++) {
            File.AppendAllText(_m_sDataPath, _m_lResourceSourceDataList[i].getData());
        }
    }
    #endregion

    #region  event



    /// <summary>
    /// 时时跟新单位生产数量
    /// </summary>
    /// <param name="_actor"></param>
    /// <param name="_type"></param>
    void _onRefreshActorData(WCGActorLogic _actor, EWCGActorChgType _type) {
        if (_type == EWCGActorChgType.ADD) {
            if (_actor == null || _actor.ActorRef == null || _m_tTeam.Player == null) {
                return;
            }
            if (!_m_tTeam.Player.checkCardHave(_actor.ActorRef.id)) {
                return;
            }
            if (_actor.ActorRef.actor_type == EWCGActorType.HERO) {
                _addHeroProduceNum(_actor);
                return;
            }
            else if (_actor.ActorRef.actor_type == EWCGActorType.NORMAL) {
                _addNormalProduceNum(_actor);
                return;
            }
        }
    }

    /// <summary>
    /// Records an operation only when the actor belongs to this team and the operation is flagged
    /// should_be_statistics. The timestamp is battleProcessTime in milliseconds, integer-divided to
    /// whole seconds, so 65432 ms is stored as 65.
    /// </summary>
    public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _operation) {
        if (_m_lOperationDataList == null || _logic == null || _logic.BelongTeam != _m_tTeam || _operation == null || !_operation.should_be_statistics) {
            return;
        }
        _m_lOperationDataList.Add(new OperationCompleteData(this, _logic, _operation, (int)(_m_tTeam.BattleMgr.battleProcessTime/1000)));
    }

    /// <summary>
    /// Appends without checking for an existing entry with the same ID; the lookups return the
    /// first match.
    /// </summary>
    public void addActorDataItem(ActorBattleData _data) {
        _m_lActorBatttleDataList.Add(_data);
    }

    public void addHeroDataItem(ActorBattleData _data) {
        _m_lHeroBatttleDataList.Add(_data);
    }

    /// <summary>
    /// Replaces the entry at _index outright; the index must already exist in the list.
    /// </summary>
    public void UpdataResDataItem(ResourceBattleData _data, int _index) {
        _m_lResourceBatttleDataList[_index] = _data;

    }

    /// <summary>
    /// Each entry captures the current battle time when constructed, so entries are time-stamped
    /// when this is called.
    /// </summary>
    public void addResourceSourceData(EWCGResouceType _type, long _value, WCGResourceSourcesType _sourceType) {
        _m_lResourceSourceDataList.Add(new ResourceSourceData(_type, _value, _sourceType));
    }

    /// <summary>
    /// Waste is kept outside the per-type value list, and AllResGet adds it to TOTALNUM.
    /// </summary>
    public void addWasteResData(EWCGResouceType _type, long _value) {
        if ((int)_type > _m_lResourceBatttleDataList.Count || _m_lResourceBatttleDataList == null) {
            return;
        }
        _m_lResourceBatttleDataList[(int)_type]._addWasteData(_value);
    }

    /// <summary>
    /// Only ADD changes add their amount to TOTALNUM, while CUR_NUM is overwritten with the current
    /// amount on every change. Gaining 50 with 200 on hand adds 50 to TOTALNUM and sets CUR_NUM to
    /// 200; a spend only updates CUR_NUM.
    /// </summary>
    private void _updateResourceNumCur(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue) {
        if ((int)_type > _m_lResourceBatttleDataList.Count || _m_lResourceBatttleDataList == null) {
            return;
        }
        if (_chgType == EWCGResourceTipType.ADD) {
            _m_lResourceBatttleDataList[(int)_type]._addDataVal(EWCGResourceDataAnalysisType.TOTALNUM, _chgValue);
        }
        _m_lResourceBatttleDataList[(int)_type]._updateDataVal(EWCGResourceDataAnalysisType.CUR_NUM, _curValue);
    }

    /// <summary>
    /// Adds to the CREEPSNUM slot of the resource's entry, separately from TOTALNUM.
    /// </summary>
    public void addGetCreepsResNum(EWCGResouceType _type, long _value) {
        if (_m_lResourceBatttleDataList == null || (int)_type > _m_lResourceBatttleDataList.Count || _m_lResourceBatttleDataList == null) {
            return;
        }
        _m_lResourceBatttleDataList[(int)_type]._addDataVal(EWCGResourceDataAnalysisType.CREEPSNUM, _value);
    }

    /// <summary>
    /// 添加普通单位数量
    /// </summary>
    /// <param name="_logic"></param>
    void _addNormalProduceNum(WCGActorLogic _logic) {
        if ((_m_lActorBatttleDataList == null)) {
            return;
        }
        for (int i = 0; i < _m_lActorBatttleDataList.Count; i++) {
            if(_logic == null) {
                return;
            }
            var _data = _m_lActorBatttleDataList[i];
            if (_data.ID == _logic.ActorRef.id) {
                _data._addDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM, 1);
                return;
            }
        }
        NormalActorBattleData _fixData = new NormalActorBattleData(_logic.ActorRef, _logic.level, this);
        _fixData._addDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM, 1);
        _m_lActorBatttleDataList.Add(_fixData);
    }

    /// <summary>
    /// Adds the relive cost to every hero entry whose ID matches. Entries that are not
    /// HeroActorBattleData are skipped by the as-cast.
    /// </summary>
    public void addReliveNowCost(long _actorID, List<WCGActorCost> _reliveCost) {
        if (_m_lHeroBatttleDataList == null || _reliveCost == null) {
            return;
        }
        HeroActorBattleData __HeroData;
        for (int _temp = 0; _temp < _m_lHeroBatttleDataList.Count; _temp++) {
            __HeroData = _m_lHeroBatttleDataList[_temp] as HeroActorBattleData;
            if (__HeroData == null) {
                continue;
            }
            if (__HeroData.ID == _actorID) {
                __HeroData.addReliveCost(_reliveCost);
            }
        }
    }

    /// <summary>
    /// 添加英雄单位数量
    /// </summary>
    /// <param name="_logic"></param>
    void _addHeroProduceNum(WCGActorLogic _logic) {
        if ((_logic == null)) {
            return;
        }
        if ((_m_lHeroBatttleDataList == null)) {
            return;
        }
        for (int i = 0; i < _m_lHeroBatttleDataList.Count; i++) {
            var _data = _m_lHeroBatttleDataList[i];
            if (_data.ID == _logic.ActorRef.id) {
                _data._addDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM, 1);
                return;
            }
        }
        HeroActorBattleData _fixData = new HeroActorBattleData(_logic.ActorRef, _logic.level, this);
        _fixData._addDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM, 1);
        _m_lHeroBatttleDataList.Add(_fixData);
    }

    /// <summary>
    /// Chooses the list for an actor type. NORMAL maps to the unit list and HERO to the hero list;
    /// every other type gives null, which callers treat as not tracked.
    /// </summary>
    private List<ActorBattleData> _getCorrectList(EWCGActorType _type) {
        if (_type == EWCGActorType.NORMAL) {
            return _m_lActorBatttleDataList;
        }
        else if (_type == EWCGActorType.HERO) {
            return _m_lHeroBatttleDataList;
        }
        return null;
    }

    /// <summary>
    /// Adds a raw value to the actor's entry, creating the entry at the actor's level if it is
    /// missing. The value is applied before the new entry is added to the list. Actors whose
    /// reference is not flagged should_be_statistics are ignored, and _logic must not be null
    /// because its reference is read first.
    /// </summary>
    public void addActorDataVal(WCGActorLogic _logic, EWCGActorDataAnalysisType _type, long _value) {
        if (!_logic.ActorRef.should_be_statistics) {
            return;
        }
        List<ActorBattleData> _correctList = _getCorrectList(_logic.ActorRef.actor_type);
        ActorBattleData _data = null;
        if (_correctList == null) {
            return;
        }
        for (int i = 0; i < _correctList.Count; i++) {
            _data = _correctList[i];
            if (_data.ID == _logic.ActorRef.id) {
                _data._addDataVal(_type, _value);
                return;
            }
        }
        if (_logic.ActorRef.actor_type == EWCGActorType.NORMAL) {
            _data = new NormalActorBattleData(_logic.ActorRef, _logic.level, this);
        }
        else if (_logic.ActorRef.actor_type == EWCGActorType.HERO) {
            _data = new HeroActorBattleData(_logic.ActorRef, _logic.level, this);
        }
        if (_data == null) {
            return;
        }
        _data._addDataVal(_type, _value);
        _correctList.Add(_data);
    }

    /// <summary>
    /// Maps the resource type to its list position through the enum's integer value.
    /// </summary>
    private ResourceBattleData _getResourceDataValueWithLogic(EWCGResouceType _type) {
        if ((int)_type > _m_lResourceBatttleDataList.Count) {
            Debug.LogError("Can not find ResourceData With ResourceType:" + _type);
            return null;
        }
        return _m_lResourceBatttleDataList[(int)_type];
    }

    /// <summary>
    /// Returns the first entry of the matching list whose ID equals the actor reference id, and
    /// logs an error when there is none.
    /// </summary>
    private ActorBattleData _getActorDataValueWithLogic(WCGActorLogic _logic) {
        if (_logic == null) {
            return null;
        }
        List<ActorBattleData> _correctList = _getCorrectList(_logic.ActorRef.actor_type);
        // _getCorrectList returns null for other actor types, which have no entry.
        if (_correctList == null) {
            return null;
        }
        for (int i = 0; i < _correctList.Count; i++) {
            var _data = _correctList[i];
            if (_data.ID == _logic.ActorRef.id) {
                return _data;
            }
        }
        Debug.LogError("Can not find ActorData with LogicID: " + _logic.ActorRef.id);
        return null;
    }

    /// <summary>
    /// Adds the chosen value across all operation records, skipping null entries; it gives the same
    /// total as getAllOperationAnalysisDataWithType.
    /// </summary>
    public long getOperationSumWithType(EWCGOperationDataAnalysisType _dataType) {
        if (_m_lOperationDataList == null) {
            return 0;
        }
        long _sum = 0;
        for (int i = 0; i < _m_lOperationDataList.Count; i++) {
            OperationCompleteData _data = _m_lOperationDataList[i];
            if (_data == null) {
                continue;
            }
            _sum += _data.getData(_dataType);
        }
        return _sum;
    }

    /// <summary>
    /// Sums one value over the list for the given actor type through the null-safe
    /// getActorDataValue. Types with no list give 0.
    /// </summary>
    public long getActorDateSumWithType(EWCGActorType _Actortype, EWCGActorDataAnalysisType _dataType) {
        long _sum = 0;
        List<ActorBattleData> _correctList = _getCorrectList(_Actortype);
        if (_correctList == null) {
            return _sum;
        }
        for (int i = 0; i < _correctList.Count; i++) {
            _sum += getActorDataValue(_correctList[i], _dataType);
        }
        return _sum;
    }

    /// <summary>
    /// Maps a player statistic to its counter. BATTLE_SCORE and TOWER_SCORE both read the current
    /// amount of the SCORE resource, and any unlisted type gives 0.
    /// </summary>
    public long getPlayerDataWithType(EWCGBattlePlayerDataAnalysisType _type) {
        switch (_type) {
            case EWCGBattlePlayerDataAnalysisType.ACTOR_KILL:
                return _m_iTotalKillNum;
            case EWCGBattlePlayerDataAnalysisType.BATTLE_SCORE:                
                return getResDataSumWithDataType(EWCGResouceType.SCORE, EWCGResourceDataAnalysisType.CUR_NUM); 
            case EWCGBattlePlayerDataAnalysisType.HERO_DIE:
                return _m_iTotalHeroDie;
            case EWCGBattlePlayerDataAnalysisType.HERO_KILL:
                return _m_iTotalHeroKill;
            case EWCGBattlePlayerDataAnalysisType.TOWER_SCORE:               
                return getResDataSumWithDataType(EWCGResouceType.SCORE, EWCGResourceDataAnalysisType.CUR_NUM);
            case EWCGBattlePlayerDataAnalysisType.KILL_DRAGON:
                return _m_iTotalDargonKill;
            case EWCGBattlePlayerDataAnalysisType.SKILL_BREAK_DOWN:
                return _m_iSkillBreakDown;
            case EWCGBattlePlayerDataAnalysisType.SKILL_BE_BREAK_DOWN:
                return _m_iSkillBeBreakDown;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Sums one value across both normal units and heroes, skipping null entries in either list.
    /// </summary>
    public long getAllActorSumDataWithType(EWCGActorDataAnalysisType _type) {
        long _sum = 0;
        if (_m_lActorBatttleDataList != null) {
            for (int i = 0; i < _m_lActorBatttleDataList.Count; i++) {
                if (_m_lActorBatttleDataList[i] == null) {
                    continue;
                }
                _sum += _m_lActorBatttleDataList[i].getDataVal(_type);
            }
        }
        if (_m_lHeroBatttleDataList != null) {
            for (int i = 0; i < _m_lHeroBatttleDataList.Count; i++) {
                if (_m_lHeroBatttleDataList[i] == null) {
                    continue;
                }
                _sum += _m_lHeroBatttleDataList[i].getDataVal(_type);
            }
        }
        return _sum;
    }

    /// <summary>
    /// Returns the resource's waste truncated to int, or 0 when the index is not below the list
    /// count.
    /// </summary>
    public int getResDataWasteWithDataType(EWCGResouceType _type) {
        if (_m_lResourceBatttleDataList == null) {
            return 0;
        }
        ResourceBattleData _DataVice=null;
        if ((int)_type < _m_lResourceBatttleDataList.Count) {
            _DataVice = _m_lResourceBatttleDataList[(int)_type];
        }
        if (_DataVice == null) {
            return 0;
        }
        return (int)_m_lResourceBatttleDataList[(int)_type].WasteData;
    }

    /// <summary>
    /// Reads one value of a resource entry truncated to int, with UTILIZATION given in hundredths.
    /// An index not below the list count gives 0.
    /// </summary>
    public int getResDataSumWithDataType(EWCGResouceType _type, EWCGResourceDataAnalysisType _analysisType) {
        if (_m_lResourceBatttleDataList == null) {
            return 0;
        }
        ResourceBattleData _DataVice = null;
        if ((int)_type < _m_lResourceBatttleDataList.Count) {
            _DataVice = _m_lResourceBatttleDataList[(int)_type];
        }
        if (_DataVice == null) {
            return 0;
        }
        return (int)_m_lResourceBatttleDataList[(int)_type].getDataVal(_analysisType);
    }

    #endregion


    #region 统计战斗事件

    /// <summary>
    /// One event can raise both counters. Breaking-down counts when the caster is on this team and
    /// the target is a hero of any team; being-broken counts when the target is this team's hero.
    /// </summary>
    public void onHeroSkillBreakDown(WCGActorLogic _caster, WCGActorLogic _beHiter, long _timeline) {
        if (_caster != null && _caster.BelongTeam == _m_tTeam && _beHiter != null && _beHiter.ActorRef.actor_type == EWCGActorType.HERO) {
            _m_iSkillBreakDown++;
        }
        if (_beHiter != null && _beHiter.BelongTeam == _m_tTeam && _beHiter.ActorRef.actor_type == EWCGActorType.HERO) {
            _m_iSkillBeBreakDown++;
        }
    }

    /// <summary>
    /// A kill by this team adds the victim's population cost to the kill total and bumps one
    /// category counter, chosen by statics_type bit flags with the first match winning in the order
    /// base, hero, dragon, creeps, stronghold, tower. A victim flagged both HERO and CREEPS counts
    /// only as a hero kill. Hero deaths are decided by actor_type, not by these flags.
    /// </summary>
    public void onActorDie(WCGActorLogic _caster, WCGActorLogic _beHiter, long _timeline) {
        if (_beHiter == null) {
            return;
        }
        if (_caster != null && _caster.BelongTeam == _m_tTeam) {
            _m_iTotalKillNum += _beHiter.ActorLevel.cost_population;
			if ((_beHiter.ActorRef.statics_type & (int)EWCGActorStatisticsType.BASE) != 0){// 基地
				_m_iCrashBase ++;
			}else if ((_beHiter.ActorRef.statics_type & (int)EWCGActorStatisticsType.HERO) != 0){// 英雄
				_m_iTotalHeroKill++; 			
			}else if ((_beHiter.ActorRef.statics_type & (int)EWCGActorStatisticsType.DRAGON) != 0){// 远古神龙
				_m_iTotalDargonKill ++;
			}else if ((_beHiter.ActorRef.statics_type & (int)EWCGActorStatisticsType.CREEPS) != 0){// 野怪
                _m_iCreepKill ++;
			}else if ((_beHiter.ActorRef.statics_type & (int)EWCGActorStatisticsType.STRONG_HOLD) != 0){// 据点
                _m_iStrongHold ++;
			}else if ((_beHiter.ActorRef.statics_type & (int)EWCGActorStatisticsType.TOWER) != 0){// 防御塔
				_m_iPushTower ++;
			}
        }
        if (_beHiter != null && _beHiter.BelongTeam == _m_tTeam && _beHiter.ActorRef.actor_type == EWCGActorType.HERO) {
            _m_iTotalHeroDie++;
        }
        // Queued for every death event, whichever team was involved, so listeners refresh on any
        // death.
        WCGCommonActionMonoTask.dealAction(() => {
            if (battleDataChgAction != null) {
                battleDataChgAction();
            }
        });
    }

    public void onSkillBreakDown(WCGActorLogic _caster, WCGActorLogic _beHiter, long _timeline) {
        if (_beHiter == null) {
            return;
        }

    }
    #endregion

    /// <summary>
    /// Returns the kill counter for one category, matching the branches in onActorDie; HERO reads
    /// TotalHeroKill and unlisted types give 0.
    /// </summary>
    public int getStaticsValue(EWCGActorStatisticsType _statisticsType) {
        switch (_statisticsType) {
            case EWCGActorStatisticsType.BASE:
				return _m_iCrashBase;
			case EWCGActorStatisticsType.HERO:
				return TotalHeroKill;
			case EWCGActorStatisticsType.DRAGON:
				return _m_iTotalDargonKill;
			case EWCGActorStatisticsType.CREEPS:
				return _m_iCreepKill;
			case EWCGActorStatisticsType.STRONG_HOLD:
				return _m_iStrongHold;
			case EWCGActorStatisticsType.TOWER:
				return _m_iPushTower;
			default:
				return 0;
        }
    }

    /// <summary>
    /// Null-safe read used by getActorDateSumWithType.
    /// </summary>
    public long getActorDataValue(ActorBattleData _data, EWCGActorDataAnalysisType _type) {
        if (_data == null) {
            return 0;
        }
        return _data.getDataVal(_type);
    }

    /// <summary>
    /// 资源来源统计数据
    /// </summary>
    public class ResourceSourceData {
        private WCGResourceSourcesType _m_eSourceType;
        private EWCGResouceType _m_eResType;
        private long _m_fValue;
        private long _m_lTimeLine;
        public ResourceSourceData(EWCGResouceType _type, long _value, WCGResourceSourcesType _sourceType) {
            _m_eSourceType = _sourceType;
            _m_eResType = _type;
            _m_fValue = _value;
            _m_lTimeLine = _AWCGGStageBattle.instance.BattleMgr.battleProcessTime;
        }

        /// <summary>
        /// Produces one newline-prefixed, tab-separated line: the translated resource name, the
        /// amount, the time in whole seconds (ms / 1000) and the source type.
        /// </summary>
        public string getData() {
            return ("\n" + WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + _m_eResType) + "\t" + _m_fValue + "\t" + _m_lTimeLine / 1000 + "\t" + _m_eSourceType);
        }
    }

    /// <summary>
    /// 指令完成统计数据
    /// </summary>
    public class OperationCompleteData {
        protected WCGBattleDataAnalysisMgr _m_sdataAnalysisMgr;
        private WCGGSpriteIndex _m_iOperationSpriteIndex;
        private List<WCGActorCost> _m_lOperationCost;
        private int _m_lTimeLine;
        private string _m_sOperationName;

        public OperationCompleteData(WCGBattleDataAnalysisMgr _dataAnalysisMgr, WCGActorLogic _logic, WCGActorOperation _operation, int _timeLine) {
            _m_sdataAnalysisMgr = _dataAnalysisMgr;
            _m_lTimeLine = _timeLine;
            _m_iOperationSpriteIndex = _operation.icon;
            _m_lOperationCost = _operation.cost_condition_list;
            _m_sOperationName = _operation.operation_introduce;
        }

        /// <summary>
        /// 指令Icon
        /// </summary>
        public WCGGSpriteIndex OperationSpriteIndex {
            get { return _m_iOperationSpriteIndex; }
        }

        public string OperationName {
            get { return _m_sOperationName; }
        }

        /// <summary>
        /// TIME returns the stored seconds. The two cost types look up gold or rough cost in the
        /// operation's cost list through the manager, and any other type gives 0.
        /// </summary>
        public long getData(EWCGOperationDataAnalysisType _type) {
            if (_type == EWCGOperationDataAnalysisType.TIME) {
                return _m_lTimeLine;
            }
            else if (_type == EWCGOperationDataAnalysisType.OPERATION_GOLD_COST) {
                if (_m_sdataAnalysisMgr == null) {
                    return 0;
                }
                return _m_sdataAnalysisMgr._getCostWithResType(_m_lOperationCost, EWCGResouceType.GOLD);
            }
            else if (_type == EWCGOperationDataAnalysisType.OPERATION_ROUGH_COST) {
                if (_m_sdataAnalysisMgr == null) {
                    return 0;
                }
                return _m_sdataAnalysisMgr._getCostWithResType(_m_lOperationCost, EWCGResouceType.ROUGH);
            }
            return 0;
        }

        /// <summary>
        /// This operation's share of the same value summed over all operation records.
        /// </summary>
        public float getDataValPrecent(EWCGOperationDataAnalysisType _type) {
            return (float)getData(_type) / (float)_m_sdataAnalysisMgr.getAllOperationAnalysisDataWithType(_type);
        }

    }

    /// <summary>
    /// 资源统计数据
    /// </summary>
    public class ResourceBattleData {
        private List<long> _m_fDataList;
        private long _m_fWasteData;
        protected WCGBattleDataAnalysisMgr _m_sdataAnalysisMgr;

        protected internal ResourceBattleData(WCGBattleDataAnalysisMgr _dataAnalysisMgr) {
            // Starts with one zero per resource analysis type.
            _m_fDataList = new List<long>(new long[WCGBattleDataAnalysisMgr.g_ResourceDataTypeCount]);
            _m_fWasteData = 0;
            _m_sdataAnalysisMgr = _dataAnalysisMgr;
        }

        /// <summary>
        /// Uses the given list as its value store. The float waste is truncated by the cast, so
        /// 12.9 becomes 12.
        /// </summary>
        protected internal ResourceBattleData(List<long> _dataList, long _resAbout, float _wasteRes) {
            _m_fDataList = _dataList;
            _m_fWasteData = (long)_wasteRes;
        }

        /// <summary>
        /// Total income including waste: waste plus the TOTALNUM collected through ADD changes.
        /// </summary>
        public long AllResGet {
            get {
                return _m_fWasteData + getDataVal(EWCGResourceDataAnalysisType.TOTALNUM);
            }
        }

        public long WasteData {
            get { return _m_fWasteData; }
        }

        public long ResAbout {
            get {
                return 0;
            }
        }

        public WCGBattleDataAnalysisMgr DataAnalysisMgr {
            get {
                return _m_sdataAnalysisMgr;
            }
        }

        /// <summary>
        /// Gives the fraction of collected resource no longer on hand: 1 - CUR_NUM / TOTALNUM. With
        /// TOTALNUM 400 and CUR_NUM 100 it returns 0.75. It returns 0 when nothing was collected,
        /// and it goes below 0 if CUR_NUM exceeds TOTALNUM.
        /// </summary>
        public float ResUtilization() {
            long _sumVal = getDataVal(EWCGResourceDataAnalysisType.TOTALNUM);
            if (_sumVal == 0) {
                return 0;
            }
            return 1 - (float)Convert.ToDouble(getDataVal(EWCGResourceDataAnalysisType.CUR_NUM)) / getDataVal(EWCGResourceDataAnalysisType.TOTALNUM);
        }

        /// <summary>
        /// Accumulates into a slot, while _updateDataVal below overwrites it. TOTALNUM and
        /// CREEPSNUM use this path, CUR_NUM the other.
        /// </summary>
        protected internal void _addDataVal(EWCGResourceDataAnalysisType _type, long _value) {
            _m_fDataList[(int)_type] += _value;
        }

        protected internal void _updateDataVal(EWCGResourceDataAnalysisType _type, long _value) {
            _m_fDataList[(int)_type] = _value;
        }

        protected internal void _addWasteData(long _value) {
            _m_fWasteData += _value;
        }

        public long getDataVal(EWCGResourceDataAnalysisType _type) {
            if (_type == EWCGResourceDataAnalysisType.UTILIZATION) {
                // ResUtilization's ratio in hundredths, the scale of the stored values (0.75 is
                // 75); 0 when nothing was collected.
                return (long)(ResUtilization() * 100);
            }
            return _m_fDataList[(int)_type];
        }
        public float getDataValPrecent(EWCGResourceDataAnalysisType _type) {
            // This resource's share of the value summed across all resource entries.
            return (float)getDataVal(_type) / (float)_m_sdataAnalysisMgr.getAllResAnalysisDataWithType(_type);
        }
    }

    /// <summary>
    /// 基础actorData数据
    /// </summary>
    public abstract class ActorBattleData {
        protected WCGBattleDataAnalysisMgr _m_sdataAnalysisMgr;
        protected List<long> _m_fDataList;
        protected WCGActorRefObj _m_sActorData;
        /// <summary>
        /// actor等级
        /// </summary>
        private int _m_iLevel;
        /// <summary>
        /// 当前ActorLevel数据
        /// </summary>
        protected WCGActorLevel _m_sLevelInfo;
        /// <summary>
        /// 试比较的ActorID
        /// </summary>
        protected long _m_lActorID;

        /// <summary>
        /// Looks up the level data for _level; if it is missing, it logs an error and uses level 1
        /// data so cost lookups still have something to read. The stored level number stays _level.
        /// </summary>
        protected internal ActorBattleData(WCGActorRefObj _actorRef, int _level, WCGBattleDataAnalysisMgr _dataAnalysisMgr) {
            _m_sActorData = _actorRef;
            _m_lActorID = _actorRef.id;
            _m_iLevel = _level;
            _m_sLevelInfo = _m_sActorData.GetLevelInfo(_level);
            if (_m_sLevelInfo == null) {
                Debug.LogError("客户端本地没有Level :" + _level + "的Actor数据，Acotr id 为:" + _m_lActorID);
                _m_sLevelInfo = _m_sActorData.GetLevelInfo(1);
            }
            _m_fDataList = new List<long>(new long[WCGBattleDataAnalysisMgr.g_ActorDataTypeCount]);
            _m_sdataAnalysisMgr = _dataAnalysisMgr;
        }

        /// <summary>
        /// Rebuilds an entry from received data. It finds the reference by id in WCGRefCoreMgr's
        /// actorMap and uses _dataList itself as the value store, with the same fallback to level
        /// 1.
        /// </summary>
        protected internal ActorBattleData(long _actorID, int _level, List<long> _dataList, WCGBattleDataAnalysisMgr _dataAnalysisMgr) {
            _m_lActorID = _actorID;
            _m_iLevel = _level;
            _m_sActorData = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorID);
            _m_sLevelInfo = _m_sActorData.GetLevelInfo(_level);
            _m_sdataAnalysisMgr = _dataAnalysisMgr;
            if (_m_sLevelInfo == null) {
                Debug.LogError("客户端本地没有服务器发的Level :" + _level + "的Actor数据，Acotr id 为:" + _m_lActorID);
                _m_sLevelInfo = _m_sActorData.GetLevelInfo(1);
            }
            _m_fDataList = _dataList;
            _m_sdataAnalysisMgr = _dataAnalysisMgr;
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string ActorName {
            get {
                return WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sActorData.name);
            }
        }

        public WCGActorRefObj ActorData {
            get { return _m_sActorData; }
        }

        public WCGActorLevel LevelInfo {
            get { return _m_sLevelInfo; }
        }

        public WCGBattleDataAnalysisMgr DataAnalysisMgr {
            get {
                return _m_sdataAnalysisMgr;
            }
        }

        public long ID {
            get { return _m_lActorID; }
        }

        public int ActorLevel {
            get { return _m_iLevel; }
        }

        /// <summary>
        /// Adds to the raw slot only. Composite types read through getDataVal never use their own
        /// slots.
        /// </summary>
        protected internal void _addDataVal(EWCGActorDataAnalysisType _type, long _value) {
            _m_fDataList[(int)_type] += _value;
        }

        public abstract long getDataVal(EWCGActorDataAnalysisType _type);

        public abstract float getDataValPrecent(EWCGActorDataAnalysisType _type);

    }

    /// <summary>
    /// 普通单位数据
    /// </summary>
    public class NormalActorBattleData : ActorBattleData {
        public NormalActorBattleData(WCGActorRefObj _actorRef, int _level, WCGBattleDataAnalysisMgr _dataAnalysisMgr) : base(_actorRef, _level, _dataAnalysisMgr) {
        }

        public NormalActorBattleData(long _actorID, int _level, List<long> _dataList, WCGBattleDataAnalysisMgr _dataAnalysisMgr) : base(_actorID, _level, _dataList, _dataAnalysisMgr) {
        }

        /// <summary>
        /// Composite values are sums of raw slots. TOTALDAMAGE is BEDODGE + CRIT + NORMAL_ATTACK,
        /// and INJURED is PARRY_DAMAGE + SHIELD_OFFSET + BE_REMOVE_BLOOD. The recursion ends
        /// because each part falls through to the raw slot.
        /// </summary>
        public override long getDataVal(EWCGActorDataAnalysisType _type) {
            switch (_type) {
                case EWCGActorDataAnalysisType.TOTALDAMAGE:
                    return (getDataVal(EWCGActorDataAnalysisType.BEDODGE) +
                        getDataVal(EWCGActorDataAnalysisType.CRIT) +
                        getDataVal(EWCGActorDataAnalysisType.NORMAL_ATTACK));
                case EWCGActorDataAnalysisType.DAMAGE:
                    return (getDataVal(EWCGActorDataAnalysisType.BE_PARRY_DAMAGE) +
                        getDataVal(EWCGActorDataAnalysisType.BE_SHIELD_OFFSET) +
                        getDataVal(EWCGActorDataAnalysisType.REMOVE_BLOOD));
                case EWCGActorDataAnalysisType.TOTALINJURED:
                    return (getDataVal(EWCGActorDataAnalysisType.DODGE) +
                        getDataVal(EWCGActorDataAnalysisType.BECRIT) +
                        getDataVal(EWCGActorDataAnalysisType.BE_NORMAL_ATTACK));
                case EWCGActorDataAnalysisType.INJURED:
                    return (getDataVal(EWCGActorDataAnalysisType.PARRY_DAMAGE) +
                        getDataVal(EWCGActorDataAnalysisType.SHIELD_OFFSET) +
                        getDataVal(EWCGActorDataAnalysisType.BE_REMOVE_BLOOD));
                case EWCGActorDataAnalysisType.ACTOR_GOLD_COST:
                    // Cost per unit times the number produced: a gold cost of 50 with 3 produced
                    // gives 150. A missing level record gives 0.
                    return (_m_sLevelInfo == null ? 0 : DataAnalysisMgr._getCostWithResType(_m_sLevelInfo.produce_cost, EWCGResouceType.GOLD) * getDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM));
                case EWCGActorDataAnalysisType.ACTOR_ROUGH_COST:
                    return (_m_sLevelInfo == null ? 0 : DataAnalysisMgr._getCostWithResType(_m_sLevelInfo.produce_cost, EWCGResouceType.ROUGH) * getDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM));
                case EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM:
                    return _m_fDataList[(int)_type];
                case EWCGActorDataAnalysisType.LEVEL:
                    // LEVEL reports the level recorded when the entry was created, not a stored
                    // slot.
                    return ActorLevel;
            }
            return _m_fDataList[(int)_type];
        }

        /// <summary>
        /// This unit's share of the value summed over all normal units.
        /// </summary>
        public override float getDataValPrecent(EWCGActorDataAnalysisType _type) {
            return (float)getDataVal(_type) / (float)DataAnalysisMgr.getAllActorAnalysisDataWithType(_type);
        }
    }

    /// <summary>
    /// 英雄单位数据
    /// </summary>
    public class HeroActorBattleData : ActorBattleData {
        /// <summary>
        /// Accumulated revive payments, which the hero cost values add on top of one production
        /// cost.
        /// </summary>
        private List<WCGActorCost> _m_lReliveNowCost = new List<WCGActorCost>();

        public HeroActorBattleData(WCGActorRefObj _actorRef, int _level, WCGBattleDataAnalysisMgr _dataAnalysisMgr) : base(_actorRef, _level, _dataAnalysisMgr) {
        }

        /// <summary>
        /// Rebuilds the revive cost list from received records, skipping null records and casting
        /// each record's resource type to EWCGResouceType.
        /// </summary>
        public HeroActorBattleData(long _actorID, int _level, List<long> _dataList, List<ZALSALIO_Stastics_ActorBattleReliveCostData> _reliveCost, WCGBattleDataAnalysisMgr _dataAnalysisMgr) : base(_actorID, _level, _dataList, _dataAnalysisMgr) {
            if (_reliveCost != null) {
                foreach (ZALSALIO_Stastics_ActorBattleReliveCostData _data in _reliveCost) {
                    if (_data == null) {
                        continue;
                    }
                    WCGActorCost _costTemp = new WCGActorCost();
                    _costTemp.cost_resource_type = (EWCGResouceType)_data.getResType();
                    _costTemp.produce_cost = _data.getResCost();
                    _m_lReliveNowCost.Add(_costTemp);
                }
            }

        }

        /// <summary>
        /// The damage and injury composites are the same as for normal units.
        /// </summary>
        public override long getDataVal(EWCGActorDataAnalysisType _type) {
            switch (_type) {
                case EWCGActorDataAnalysisType.TOTALDAMAGE:
                    return (getDataVal(EWCGActorDataAnalysisType.BEDODGE) +
                        getDataVal(EWCGActorDataAnalysisType.CRIT) +
                        getDataVal(EWCGActorDataAnalysisType.NORMAL_ATTACK));
                case EWCGActorDataAnalysisType.DAMAGE:
                    return (getDataVal(EWCGActorDataAnalysisType.BE_PARRY_DAMAGE) +
                        getDataVal(EWCGActorDataAnalysisType.BE_SHIELD_OFFSET) +
                        getDataVal(EWCGActorDataAnalysisType.REMOVE_BLOOD));
                case EWCGActorDataAnalysisType.TOTALINJURED:
                    return (getDataVal(EWCGActorDataAnalysisType.DODGE) +
                        getDataVal(EWCGActorDataAnalysisType.BECRIT) +
                        getDataVal(EWCGActorDataAnalysisType.BE_NORMAL_ATTACK));
                case EWCGActorDataAnalysisType.INJURED:
                    return (getDataVal(EWCGActorDataAnalysisType.PARRY_DAMAGE) +
                        getDataVal(EWCGActorDataAnalysisType.SHIELD_OFFSET) +
                            getDataVal(EWCGActorDataAnalysisType.BE_REMOVE_BLOOD));
                case EWCGActorDataAnalysisType.ACTOR_GOLD_COST:
                    // A hero's cost is one production cost plus the accumulated revive cost of
                    // that resource, not cost times produce count. For example, 300 gold to
                    // produce plus 120 in revives gives 420.
                    return (_m_sLevelInfo == null ? 0 : DataAnalysisMgr._getCostWithResType(_m_sLevelInfo.produce_cost, EWCGResouceType.GOLD) + DataAnalysisMgr._getCostWithResType(_m_lReliveNowCost, EWCGResouceType.GOLD));
                case EWCGActorDataAnalysisType.ACTOR_ROUGH_COST:
                    return (_m_sLevelInfo == null ? 0 : DataAnalysisMgr._getCostWithResType(_m_sLevelInfo.produce_cost, EWCGResouceType.ROUGH) + DataAnalysisMgr._getCostWithResType(_m_lReliveNowCost, EWCGResouceType.ROUGH));
                case EWCGActorDataAnalysisType.LEVEL:
                    return ActorLevel;
                case EWCGActorDataAnalysisType.ACTOR_RELIVE_NUM:
                    // Every production after the first counts as a revive, with 0 as the floor:
                    // produced 3 gives 2, and produced 0 gives 0.
                    return Math.Max(getDataVal(EWCGActorDataAnalysisType.ACTOR_PRODUCE_NUM) - 1, 0);
            }
            return _m_fDataList[Mathf.Clamp((int)_type, 0, _m_fDataList.Count)];
        }

        /// <summary>
        /// Folds incoming revive costs into _m_lReliveNowCost, which the cost values read through
        /// _getCostWithResType. A null list and null entries are ignored.
        /// </summary>
        public void addReliveCost(List<WCGActorCost> _reliveCost) {
            if (_reliveCost == null || _m_lReliveNowCost == null) {
                return;
            }
            foreach (WCGActorCost _cost in _reliveCost) {
                if (_cost == null) {
                    continue;
                }
                for (int _index = 0; _index < _m_lReliveNowCost.Count; _index++) {
                    WCGActorCost _nowCost = _m_lReliveNowCost[_index];
                    if (_nowCost == null) {
                        continue;
                    }
                    if (_nowCost.cost_resource_type == _cost.cost_resource_type) {
                        _nowCost.produce_cost += _cost.produce_cost;
                        continue;
                    }
                }
                _m_lReliveNowCost.Add(new WCGActorCost(_cost));
            }
        }

        /// <summary>
        /// This hero's share of the value summed over all hero entries.
        /// </summary>
        public override float getDataValPrecent(EWCGActorDataAnalysisType _type) {
            return (float)getDataVal(_type) / (float)DataAnalysisMgr.getAllHeroAnalysisDataWithType(_type);
        }
    }
}
