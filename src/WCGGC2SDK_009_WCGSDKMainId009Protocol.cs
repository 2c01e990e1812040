/***
* 游戏客户端发送给Android/IOS平台SDK的SDK处理主协议id009的协议定义文件
*/
using System;
using GarvaFen;
using UnityEngine;

// --------------------------- 请求处理指令 Begin ---------------------------
/**
* GC --> SDK.第九大类：完美谷歌游戏，谷歌成就功能和排行榜功能.第一个操作：是否启用游戏社交平台功能。请求处理指令
*/
public class WCGGC2SDK_009_001_ReqIsEnableGoogleAchievements{
	/// <summary>
	/// No payload; the type alone selects the operation, as for the other parameterless requests in
	/// this file.
	/// </summary>
	public WCGGC2SDK_009_001_ReqIsEnableGoogleAchievements(){}
}


/**
* GC --> SDK.第九大类：完美谷歌游戏，谷歌成就功能和排行榜功能.第二个操作：初始化游戏社交平台。请求处理指令
*/
public class WCGGC2SDK_009_002_ReqInitGoogleAchievements{
	public WCGGC2SDK_009_002_ReqInitGoogleAchievements(){}
}


/**
* GC --> SDK.第九大类：完美谷歌游戏，谷歌成就功能和排行榜功能.第三个操作：显示谷歌成就信息界面。请求处理指令
*/
public class WCGGC2SDK_009_003_ReqShowGoogleAchievements{
	public WCGGC2SDK_009_003_ReqShowGoogleAchievements(){}
}


/**
* GC --> SDK.第九大类：完美谷歌游戏，谷歌成就功能和排行榜功能.第四个操作：解锁一个成就。请求处理指令
*/
public class WCGGC2SDK_009_004_ReqUnlockGoogleAchievements{
	/// <summary>
	/// Set only by makeData; with no setter, a request built with the public constructor has a null
	/// id.
	/// </summary>
	private string _m_sAchievementId;

	public WCGGC2SDK_009_004_ReqUnlockGoogleAchievements(){}

	/** 成就Id */
	public string achievementId{
		get{return _m_sAchievementId;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_009_004_ReqUnlockGoogleAchievements makeData(string _achievementId){
		WCGGC2SDK_009_004_ReqUnlockGoogleAchievements data = new WCGGC2SDK_009_004_ReqUnlockGoogleAchievements ();
		// The id is stored as passed, with no null or empty check, unlike the share request, which
		// replaces null strings with string.Empty.
		data._m_sAchievementId = _achievementId;
		return data;
	}
}


/**
* GC --> SDK.第九大类：完美谷歌游戏，谷歌成就功能和排行榜功能.第五个操作：是否启用游戏排行榜功能。请求处理指令
*/
public class WCGGC2SDK_009_005_ReqIsEnableGoogleLeaderboards{
	public WCGGC2SDK_009_005_ReqIsEnableGoogleLeaderboards(){}
}


/**
* GC --> SDK.第九大类：完美谷歌游戏，谷歌成就功能和排行榜功能.第六个操作：初始化排行榜功能。请求处理指令
*/
public class WCGGC2SDK_009_006_ReqInitGoogleLeaderboards{
	/// <summary>
	/// No payload; the leaderboard id is only needed by the show and submit requests below.
	/// </summary>
	public WCGGC2SDK_009_006_ReqInitGoogleLeaderboards(){}
}


/**
* GC --> SDK.第九大类：完美谷歌游戏，谷歌成就功能和排行榜功能.第七个操作：显示谷歌排行榜信息界面。请求处理指令
*/
public class WCGGC2SDK_009_007_ReqShowGoogleLeaderboards{
	private string _m_sLeaderboardId;

	public WCGGC2SDK_009_007_ReqShowGoogleLeaderboards(){}


	/** 排行榜查找Id */
	public string leaderboardId{
		get{return _m_sLeaderboardId;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_009_007_ReqShowGoogleLeaderboards makeData(string _leaderboardId){
		// Same pattern as the achievement request: create the object, copy the id unchanged,
		// return it.
		WCGGC2SDK_009_007_ReqShowGoogleLeaderboards data = new WCGGC2SDK_009_007_ReqShowGoogleLeaderboards ();
		data._m_sLeaderboardId = _leaderboardId;
		return data;
	}
}


/**
* GC --> SDK.第九大类：完美谷歌游戏，谷歌成就功能和排行榜功能.第八个操作：向指定排行榜提交当前玩家的分数。请求处理指令
*/
public class WCGGC2SDK_009_008_ReqSubmitScoreGoogleLeaderboards{
	private string _m_sLeaderboardId;
	/// <summary>
	/// The score is held as a string, not a number; nothing here converts or checks it, so any text
	/// is passed on.
	/// </summary>
	private string _m_sScore;

	public WCGGC2SDK_009_008_ReqSubmitScoreGoogleLeaderboards(){}


	/** 排行榜查找Id */
	public string leaderboardId{
		get{return _m_sLeaderboardId;}
	}

	/** 排行值 */
	public string score{
		get{return _m_sScore;}
	}

	/** 生成GC2SDK的协议对象 */
	public static WCGGC2SDK_009_008_ReqSubmitScoreGoogleLeaderboards makeData(
		string _leaderboardId,
		string _score
	){
		WCGGC2SDK_009_008_ReqSubmitScoreGoogleLeaderboards data = new WCGGC2SDK_009_008_ReqSubmitScoreGoogleLeaderboards ();
		// Both values are copied unchanged, so makeData(null, null) yields a request whose two
		// getters return null.
		data._m_sLeaderboardId = _leaderboardId;
		data._m_sScore = _score;
		return data;
	}
}
// --------------------------- 请求处理指令 End ---------------------------
