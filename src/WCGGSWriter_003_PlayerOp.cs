/*
 * Builds outgoing request messages for player-level operations. These cover normal and elite
 * battle records, profile data such as name, icon and icon background, seasons and ladder rewards,
 * voice settings, saved lineups, reports, feedback and race selection. Each static method creates
 * a new message, copies its arguments into it through setters and returns it. None sends anything
 * or keeps state, so calls need no particular order and results are never shared. Many factories
 * take no arguments and return a message with no field set. Only make_019_ReqSetVoiceSetting
 * builds a nested object, wrapping its two flags in a Common_VoiceSetting.
 */
using OBLANOR.p003_NormalOp;

public static class WCGGSWriter_003_PlayerOp
{

    /// <summary>
    /// 生成请求战斗记录(simple)协议
    /// </summary>
    /// <returns>The normal battle records.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_001_ReqNormalBattleRecords make_001_ReqNormalBattleRecords()
    {
        // Simple list request: no paging or filter field is set, unlike the elite variant
        // make_016_ReqEliteBattleRecords, which takes a type, page and page size.
        OBLANOR.p003_NormalOp.OBLANOR_003_001_ReqNormalBattleRecords p1 = new OBLANOR.p003_NormalOp.OBLANOR_003_001_ReqNormalBattleRecords();

        return p1;
    }
    /// <summary>
    /// 生成请求战斗记录(detail)协议
    /// </summary>
    /// <returns>The normal battle records.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_002_ReqNormalBattleRecordDetail make_002_ReqNormalBattleRecordDetail(long _recordId)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_002_ReqNormalBattleRecordDetail p2 = new OBLANOR.p003_NormalOp.OBLANOR_003_002_ReqNormalBattleRecordDetail();

        // The record id is copied unchanged into the detail request.
        p2.setRecordId(_recordId);

        return p2;
    }

    /// <summary>
    /// 生成请求个人信息协议
    /// </summary>
    /// <returns>The player info.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_003_ReqPlayerInfo make_003_ReqPlayerInfo()
    {
        // No field is set; the message is returned empty.
        OBLANOR.p003_NormalOp.OBLANOR_003_003_ReqPlayerInfo p3 = new OBLANOR.p003_NormalOp.OBLANOR_003_003_ReqPlayerInfo();

        return p3;
    }

    /// <summary>
    /// 改名
    /// </summary>
    /// <returns>The name.</returns>
    /// <param name="_newName">New name.</param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_004_ReqRename make_004_ReqRename(string _newName)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_004_ReqRename p4 = new OBLANOR.p003_NormalOp.OBLANOR_003_004_ReqRename();

        // The name string is passed through untouched, with no trimming, length or null check
        // here, so an empty or null name reaches setNewName as is.
        p4.setNewName(_newName);

        return p4;
    }

    /// <summary>
    /// 执行gm命令
    /// </summary>
    /// <returns>The gm command.</returns>
    /// <param name="_commond">指令.</param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_005_ReqGmCommand make_005_ReqGmCommand(string _commond)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_005_ReqGmCommand p5 = new OBLANOR.p003_NormalOp.OBLANOR_003_005_ReqGmCommand();
        // The command text is copied verbatim, with no parsing or validation at this layer.
        p5.setCommand(_commond);
        return p5;
    }

    /// <summary>
    /// 请求阵容信息
    /// </summary>
    /// <returns>The query lineups.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_006_ReqQueryLineups make_006_ReqQueryLineups()
    {
        // Query counterpart of make_003_020_ReqSaveLineup; it takes no argument and sets no field.
        OBLANOR.p003_NormalOp.OBLANOR_003_006_ReqQueryLineups p6 = new OBLANOR.p003_NormalOp.OBLANOR_003_006_ReqQueryLineups();

        return p6;
    }


    /// <summary>
    /// 请求赛季信息
    /// </summary>
    /// <returns>The command.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_007_ReqSeasonInfo make_007_ReqSeasonInfo()
    {
        // Season info and the season rank list below are separate messages: this one sets no
        // field, while make_008_ReqSeasonRankList adds a start and size.
        OBLANOR.p003_NormalOp.OBLANOR_003_007_ReqSeasonInfo p7 = new OBLANOR.p003_NormalOp.OBLANOR_003_007_ReqSeasonInfo();

        return p7;
    }

    /// <summary>
    /// 请求赛季排行榜
    /// </summary>
    /// <returns>The command.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_008_ReqSeasonRankList make_008_ReqSeasonRankList(int _start, int _count)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_008_ReqSeasonRankList p8 = new OBLANOR.p003_NormalOp.OBLANOR_003_008_ReqSeasonRankList();

        // The caller's _count goes into the size field. Neither value is range-checked, so zero or
        // negative values are passed on as given.
        p8.setStart(_start);
        p8.setSize(_count);


        return p8;
    }

    /// <summary>
    /// 请求领取赛季奖励
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_009_ReqPickUpSeasonBalanceReward make_009_ReqPickUpSeasonBalanceReward()
    {
        // No field is set on the reward pickup request.
        OBLANOR.p003_NormalOp.OBLANOR_003_009_ReqPickUpSeasonBalanceReward p9 = new OBLANOR.p003_NormalOp.OBLANOR_003_009_ReqPickUpSeasonBalanceReward();

        return p9;
    }



    /// <summary>
    /// 请求查看已选头像
    /// </summary>
    /// <returns>The command.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_010_ReqQueryOwnedIcons make_010_ReqQueryOwnedIcons()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_010_ReqQueryOwnedIcons p10 = new OBLANOR.p003_NormalOp.OBLANOR_003_010_ReqQueryOwnedIcons();

        return p10;
    }

    /// <summary>
    /// 请求更换头像
    /// </summary>
    /// <returns>The command.</returns>
    /// <param name="_newIcon">新头像.</param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_011_ReqChangeIcon make_011_ReqChangeIcon(long _newIcon)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_011_ReqChangeIcon p11 = new OBLANOR.p003_NormalOp.OBLANOR_003_011_ReqChangeIcon();

        // The icon id is copied unchanged; this factory does not consult the owned-icons list from
        // make_010_ReqQueryOwnedIcons.
        p11.setNewIcon(_newIcon);

        return p11;
    }

    /// <summary>
    /// 请求查看玩家参数
    /// </summary>
    /// <returns>The command.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_012_ReqQueryPlayerParams make_012_ReqQueryPlayerParams()
    {
        // Returns the player-params query with no field set.
        OBLANOR.p003_NormalOp.OBLANOR_003_012_ReqQueryPlayerParams p12 = new OBLANOR.p003_NormalOp.OBLANOR_003_012_ReqQueryPlayerParams();

        return p12;
    }

    /// <summary>
    /// 请求绑定邮箱
    /// </summary>
    /// <returns>The command.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_014_ReqBindingMail make_014_ReqBindingMail(string _str)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_014_ReqBindingMail p14 = new OBLANOR.p003_NormalOp.OBLANOR_003_014_ReqBindingMail();
        // The string goes to setEmailaddr without any format check here.
        p14.setEmailaddr(_str);
        return p14;
    }

    /// <summary>
    /// 请求查询绑定信息
    /// </summary>
    /// <returns>The command.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_015_ReqQueryBindingInfo make_015_ReqQueryBindingInfo()
    {
        // The binding query pairs with make_014_ReqBindingMail but carries no address.
        OBLANOR.p003_NormalOp.OBLANOR_003_015_ReqQueryBindingInfo p15 = new OBLANOR.p003_NormalOp.OBLANOR_003_015_ReqQueryBindingInfo();

        return p15;
    }

    /// <summary>
    /// 请求精英战斗记录(simple)协议
    /// </summary>
    /// <returns>The battle records.</returns>
    /// <param name="_type"> 1:table 2:commer </param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_016_ReqEliteBattleRecords make_016_ReqEliteBattleRecords(int _type, int _reqPage, int _pageSize)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_016_ReqEliteBattleRecords p16 = new OBLANOR.p003_NormalOp.OBLANOR_003_016_ReqEliteBattleRecords();

        // Three paging fields are copied in order: type, requested page, page size. None is
        // validated here.
        p16.setType(_type);
        p16.setReqPage(_reqPage);
        p16.setPageSize(_pageSize);

        return p16;
    }

    /// <summary>
    /// 请求精英战斗记录(Detail)协议
    /// </summary>
    /// <returns>The battle records.</returns>
    /// <param name="_recordID"></param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_017_ReqEliteBattleRecordDetail make_017_ReqEliteBattleRecordDetail(long _recordID)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_017_ReqEliteBattleRecordDetail p17 = new OBLANOR.p003_NormalOp.OBLANOR_003_017_ReqEliteBattleRecordDetail();

        // Same shape as make_002_ReqNormalBattleRecordDetail, but for elite records.
        p17.setRecordId(_recordID);

        return p17;
    }

    /// <summary>
    /// 请求最近一场玩家战斗记录
    /// </summary>
    /// <returns>The battle records.</returns>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_018_ReqNewestPlayerBattleRecord make_018_ReqNewestPlayerBattleRecord()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_018_ReqNewestPlayerBattleRecord p18 = new OBLANOR.p003_NormalOp.OBLANOR_003_018_ReqNewestPlayerBattleRecord();

        return p18;
    }

    /// <summary>
    /// 新增请求生成玩家设置语音
    /// </summary>
    /// <param name="_isMicroOn"></param>
    /// <param name="_isSpeakerOn"></param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_019_ReqSetVoiceSetting make_019_ReqSetVoiceSetting(bool _isMicroOn, bool _isSpeakerOn)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_019_ReqSetVoiceSetting p19 = new OBLANOR.p003_NormalOp.OBLANOR_003_019_ReqSetVoiceSetting();
        // The two flags are not set on the request directly: a new Common_VoiceSetting is created
        // per call, filled, then attached, so each request gets its own setting object.
        Common.Common_VoiceSetting voiceSetting = new Common.Common_VoiceSetting();

        voiceSetting.setIsMicroOn(_isMicroOn);
        voiceSetting.setIsSpeakerOn(_isSpeakerOn);

        // The setting object is attached only after both flags are set.
        p19.setVoiceSetting(voiceSetting);

        return p19;
    }

    /// <summary>
    /// Saves a lineup under a team config id. The Common_Lineup is attached as passed, with no city
    /// level forced, unlike make_016_ReqSetTeamLineup in the match writer.
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_020_ReqSaveLineup make_003_020_ReqSaveLineup(long _teamConfig, Common.Common_Lineup _lineUp)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_020_ReqSaveLineup p20 = new OBLANOR.p003_NormalOp.OBLANOR_003_020_ReqSaveLineup();

        p20.setLineup(_lineUp);
        // The team config id is a separate long from the lineup's own fields and is copied
        // unchanged.
        p20.setTeamConfigID(_teamConfig);

        return p20;
    }

    /// <summary>
    /// 生成查询确认信息的协议
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_021_ReqQueryConfirmType make_021_ReqQueryConfirmType()
    {
        // This and the following queries up to make_029_ReqIconBgkList are parameterless and set
        // no field.
        OBLANOR.p003_NormalOp.OBLANOR_003_021_ReqQueryConfirmType p21 = new OBLANOR.p003_NormalOp.OBLANOR_003_021_ReqQueryConfirmType();
        return p21;
    }
    
    /// <summary>
    /// 生成兑换码协议
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_022_ReqGetGiftByCode make_022_ReqGetGiftByCode()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_022_ReqGetGiftByCode p22 = new OBLANOR.p003_NormalOp.OBLANOR_003_022_ReqGetGiftByCode();
        return p22;
    }

    /// <summary>
    /// 生成请求每日天梯奖励
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_023_ReqDailyLadderGradeReward make_023_ReqDailyLadderGradeReward()
    {
        // Query and fetch come in pairs for the daily ladder and daily first-win rewards: make_023
        // and make_025 query, make_024 and make_026 fetch, and none of the four sets a field.
        OBLANOR.p003_NormalOp.OBLANOR_003_023_ReqDailyLadderGradeReward p23 = new OBLANOR.p003_NormalOp.OBLANOR_003_023_ReqDailyLadderGradeReward();
        return p23;
    }

    /// <summary>
    /// 生成领取每日天梯奖励
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_024_ReqFetchDailyLadderGradeReward make_024_ReqFetchDailyLadderGradeReward()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_024_ReqFetchDailyLadderGradeReward p24 = new OBLANOR.p003_NormalOp.OBLANOR_003_024_ReqFetchDailyLadderGradeReward();
        return p24;
    }

    /// <summary>
    /// 生成请求每日比赛首胜奖励
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_025_ReqDailyMatchFirstWinLvlReward make_025_ReqDailyMatchFirstWinLvlReward()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_025_ReqDailyMatchFirstWinLvlReward p25 = new OBLANOR.p003_NormalOp.OBLANOR_003_025_ReqDailyMatchFirstWinLvlReward();
        return p25;
    }

    /// <summary>
    /// 生成请求领取每日比赛首胜奖励
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_026_ReqFetchDailyMatchFirstWinLvlReward make_026_ReqFetchDailyMatchFirstWinLvlReward()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_026_ReqFetchDailyMatchFirstWinLvlReward p26 = new OBLANOR.p003_NormalOp.OBLANOR_003_026_ReqFetchDailyMatchFirstWinLvlReward();
        return p26;
    }

    /// <summary>
    /// 生成请求玩家战斗统计列表
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_027_ReqBattleStatList make_027_ReqBattleStatList()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_027_ReqBattleStatList p27 = new OBLANOR.p003_NormalOp.OBLANOR_003_027_ReqBattleStatList();
        return p27;
    }

    /// <summary>
    /// 生成请求赛季得分排行榜协议
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_028_ReqSeasonRankList make_028_ReqSeasonRankList()
    {
        // This rank-list request takes no arguments, unlike make_008_ReqSeasonRankList, which sets
        // a start and size.
        OBLANOR.p003_NormalOp.OBLANOR_003_028_ReqSeasonRankList p28 = new OBLANOR.p003_NormalOp.OBLANOR_003_028_ReqSeasonRankList();
        return p28;
    }

    /// <summary>
    /// 生成请求背景列表
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_029_ReqIconBgkList make_029_ReqIconBgkList()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_029_ReqIconBgkList p29 = new OBLANOR.p003_NormalOp.OBLANOR_003_029_ReqIconBgkList();
        return p29;
    }

    /// <summary>
    /// 生成解锁头像背景的协议
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_030_ReqUnlockIconBgk make_030_ReqUnlockIconBgk(long _id)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_030_ReqUnlockIconBgk p30 = new OBLANOR.p003_NormalOp.OBLANOR_003_030_ReqUnlockIconBgk();
        // The unlock and change factories differ only in which message type they create; both copy
        // the id through setIconBgk.
        p30.setIconBgk(_id);
        return p30;
    }

    /// <summary>
    /// 生成更换头像背景的协议
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_031_ReqChgIconBgk make_031_ReqChgIconBgk(long _id)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_031_ReqChgIconBgk p31 = new OBLANOR.p003_NormalOp.OBLANOR_003_031_ReqChgIconBgk();
        p31.setIconBgk(_id);
        return p31;
    }

    /// <summary>
    /// 生成举报玩家协议
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_032_ReqReportPlayer make_032_ReqReportPlayer(long _uid, int _types, string _content)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_032_ReqReportPlayer p32 = new OBLANOR.p003_NormalOp.OBLANOR_003_032_ReqReportPlayer();
        // Target uid, report type and free-text content are copied unchanged; the report type is
        // an int code that this method passes through without checking.
        p32.setTargetUid(_uid);
        p32.setReportType(_types);
        p32.setContent(_content);
        return p32;
    }

    /// <summary>
    /// 生成背景过期通知
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_033_NoticeCurIconBgkExpired make_033_NoticeCurIconBgkExpired()
    {
        // A notice message is built the same way as the requests: new and empty, with no field
        // set.
        OBLANOR.p003_NormalOp.OBLANOR_003_033_NoticeCurIconBgkExpired p33 = new OBLANOR.p003_NormalOp.OBLANOR_003_033_NoticeCurIconBgkExpired();
        return p33;
    }

    /// <summary>
    ///  生成领取奖励协议
    /// </summary>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_034_ReqTakeVersionUpReward make_034_ReqTakeVersionUpReward()
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_034_ReqTakeVersionUpReward p34 = new OBLANOR.p003_NormalOp.OBLANOR_003_034_ReqTakeVersionUpReward();
        return p34;
    }

    /// <summary>
    /// 生成客户端反馈上报协议
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="content"></param>
    /// <param name="contact"></param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_036_ReqQuickFeedBack make_036_ReqQuickFeedBack(int _id, string content, string contact)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_036_ReqQuickFeedBack p36 = new OBLANOR.p003_NormalOp.OBLANOR_003_036_ReqQuickFeedBack();
        // The parameter names differ from the fields: _id goes to contact_id, content to desc, and
        // contact to contact_string.
        p36.setContact_id(_id);
        p36.setDesc(content);
        p36.setContact_string(contact);
        return p36;
    }

    /// <summary>
    /// 生成族群选择事件协议
    /// </summary>
    /// <param name="_raceId"></param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_037_ReqSelectRace make_037_ReqSelectRace(long _raceId)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_037_ReqSelectRace p37 = new OBLANOR.p003_NormalOp.OBLANOR_003_037_ReqSelectRace();
        // The race id is copied unchanged and is the only field this request sets.
        p37.setRaceId(_raceId);
        return p37;
    }

    /// <summary>
    /// 生成投票精英战斗回放协议
    /// </summary>
    /// <param name="_ecordId"></param>
    public static OBLANOR.p003_NormalOp.OBLANOR_003_038_ReqVoteEliteBattleRecord make_038_ReqVoteEliteBattleRecord(long _ecordId)
    {
        OBLANOR.p003_NormalOp.OBLANOR_003_038_ReqVoteEliteBattleRecord p38 = new OBLANOR.p003_NormalOp.OBLANOR_003_038_ReqVoteEliteBattleRecord();
        // The record id parameter is copied into setRecordId unchanged.
        p38.setRecordId(_ecordId);
        return p38;
    }
}
