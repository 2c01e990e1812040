/*
 * Builds PVE requests. The requests for level and chapter-reward lists and for leaving a level
 * carry no fields. The others copy level, chapter, pass, star and index values onto a new message.
 */
using OBLANOR.p024_PveOp;

public static class WCGGSWriter_024_PveOp{

	// 请求玩家所有关卡信息
	public static OBLANOR_024_001_ReqLevelList make_001_ReqLevelList(
	){
		return new OBLANOR_024_001_ReqLevelList();
	}

	// Description : 获取玩家每个章节的Box是否领取信息
	public static OBLANOR_024_002_ReqChapterRewardTakenList make_002_ReqChapterRewardTakenList(
	){
		return new OBLANOR_024_002_ReqChapterRewardTakenList();
	}

	// 发送结算
	public static OBLANOR_024_003_ReqCommitLevel make_003_ReqCommitLevel(
		long			_levelId,
		bool			_isPassed,
		int				_starNum
	){
		OBLANOR_024_003_ReqCommitLevel	_retMSG = new OBLANOR_024_003_ReqCommitLevel();

		// Values are copied as given, and no range check on the star count or level id happens
		// here.
		_retMSG.setLevelId(_levelId);
		_retMSG.setIsPassed(_isPassed);
		_retMSG.setStarNum(_starNum);
		return _retMSG;
	}

	// Description : 领取章节Box奖励
	public static OBLANOR_024_004_ReqTakeChapterReward make_004_ReqTakeChapterReward(
		long			_chapterId,
		int				_index
	){
		OBLANOR_024_004_ReqTakeChapterReward	_retMSG = new OBLANOR_024_004_ReqTakeChapterReward();

		_retMSG.setChapterId(_chapterId);
		// _index is forwarded unchanged, and nothing here checks it against the chapter's boxes.
		_retMSG.setIndex(_index);
		return _retMSG;
	}

	// Description : 进入PVE关卡
	public static OBLANOR_024_005_ReqEnterPVELevel make_005_ReqEnterPVELevel(
		long			_levelId
	){
		OBLANOR_024_005_ReqEnterPVELevel	_retMSG = new OBLANOR_024_005_ReqEnterPVELevel();

		// Only the level id is sent on entering; the leave request carries no id.
		_retMSG.setLevelId(_levelId);
		return _retMSG;
	}

	// Description : 离开PVE关卡
	public static OBLANOR_024_006_ReqLeavePVELevel make_006_ReqLeavePVELevel(
	){
		return new OBLANOR_024_006_ReqLeavePVELevel();
	}

}
