/*
 * Builds the outgoing battle packets. Each static method creates a new packet of one fixed type,
 * copies its arguments into it through setters, and returns it without sending it. The class keeps
 * no state, so the methods are independent and can be called in any order. Player actions such as
 * placing, producing, skills, cards, remarks, faces and quick messages set the client operation
 * serial (_opSid) first. Entering, battle info, heartbeat, surrender, view sync, leaving AI
 * control and loading progress carry no serial.
 */
using OBLANOR;
using OBLANOR.p010_BattleOp;

/// <summary>
/// 战斗操作包消息生成类
/// </summary>
public static class WCGGSWriter_010_BattleOp
{
    /// <summary>
    /// Returns a new packet with no fields set. Each call allocates its own instance, so one packet
    /// can be changed or sent without touching another.
    /// </summary>
    public static OBLANOR_010_001_ReqEnterBattle make_001_ReqEnterBattle()
    {
        OBLANOR_010_001_ReqEnterBattle packet = new OBLANOR_010_001_ReqEnterBattle();
        return packet;
    }

    /// <summary>
    /// Takes no arguments, so the request is identified by its packet type alone.
    /// </summary>
    public static OBLANOR_010_002_ReqCurBattleInfo make_002_ReqCurBattleInfo()
    {
        OBLANOR_010_002_ReqCurBattleInfo packet = new OBLANOR_010_002_ReqCurBattleInfo();
        return packet;
    }

    /// <summary>
    /// 战斗心跳
    /// </summary>
    public static OBLANOR_010_006_BattleHeartPack make_006_BattleHeartPack(long _clientTimeTag, long _calServerTimeTag)
    {
        OBLANOR_010_006_BattleHeartPack packet = new OBLANOR_010_006_BattleHeartPack();

        // The parameters come as client time, then calculated server time, but the setters run
        // server first. Callers must still match arguments by position, e.g.
        // make_006_BattleHeartPack(clientNow, estimatedServerNow).
        packet.setCalServerTimeTag(_calServerTimeTag);
        packet.setClientTimeTag(_clientTimeTag);

        return packet;
    }

    /// <summary>
    /// 放置兵种
    /// </summary>
    public static OBLANOR_010_010_PutActor make_010_PutActor(long _opSid, long _actorId, int _count, int _x, int _y)
    {
        OBLANOR_010_010_PutActor packet = new OBLANOR_010_010_PutActor();
        // Unlike the building and hero builders below, this one also carries a count: _count is
        // written as ActorCount next to a single (_x, _y) position.
        packet.setClientOpSerialize(_opSid);
        packet.setActorId(_actorId);
        packet.setActorCount(_count);
        packet.setPutX(_x);
        packet.setPutY(_y);
        return packet;
    }

    /// <summary>
    /// 放置建筑兵
    /// </summary>
    public static OBLANOR_010_011_PutPreBuilding make_011_PutPreBuilding(long _opSid, long _actorId, int _x, int _y)
    {
        // This has the same layout as make_010_PutActor minus the count. Coordinates are ints, so
        // callers holding float positions must convert them first.
        OBLANOR_010_011_PutPreBuilding packet = new OBLANOR_010_011_PutPreBuilding();
        packet.setClientOpSerialize(_opSid);
        packet.setActorId(_actorId);
        packet.setPutX(_x);
        packet.setPutY(_y);
        return packet;
    }

    /// <summary>
    /// 放置英雄
    /// </summary>
    public static OBLANOR_010_012_PutHero make_012_PutHero(long _opSid, long _actorId, int _x, int _y)
    {
        OBLANOR_010_012_PutHero packet = new OBLANOR_010_012_PutHero();
        packet.setClientOpSerialize(_opSid);
        // The id goes into HeroActorId rather than ActorId, so it must be a hero actor id.
        packet.setHeroActorId(_actorId);
        packet.setPutX(_x);
        packet.setPutY(_y);
        return packet;
    }

    /// <summary>
    /// actor操作
    /// </summary>
    public static OBLANOR_010_013_DoActorOperation make_013_DoActorOperation(long _opSid, long _actorSid, int _opId)
    {
        OBLANOR_010_013_DoActorOperation packet = new OBLANOR_010_013_DoActorOperation();
        packet.setClientOpSerialize(_opSid);
        // _actorSid is an actor serial, written through setActorSerialize. It is not the ActorId
        // type id that the put builders send.
        packet.setActorSerialize(_actorSid);
        packet.setOperationId(_opId);
        return packet;
    }

    /// <summary>
    /// Takes the same three values as make_013_DoActorOperation and fills the same setters, so a
    /// cancel can be built from the values that issued the operation.
    /// </summary>
    public static OBLANOR_010_014_CancelActorOperation make_014_CancelActorOperation(long _opSid, long _actorSid, int _opId)
    {
        OBLANOR_010_014_CancelActorOperation packet = new OBLANOR_010_014_CancelActorOperation();
        packet.setClientOpSerialize(_opSid);
        packet.setActorSerialize(_actorSid);
        packet.setOperationId(_opId);
        return packet;
    }

    /// <summary>
    /// 增加生产兵种，自动排序
    /// </summary>
    public static OBLANOR_010_015_AddProduceActor make_015_AddProduceActor(long _opSid, long _actorId, int _num)
    {
        OBLANOR_010_015_AddProduceActor packet = new OBLANOR_010_015_AddProduceActor();
        packet.setClientOpSerialize(_opSid);
        packet.setActorId(_actorId);
        // _num is copied without a range check, so a zero or negative value reaches the packet
        // unchanged.
        packet.setNum(_num);
        return packet;
    }

    /// <summary>
    /// 减少可生产兵种
    /// </summary>
    public static OBLANOR_010_016_ReduceProduceActor make_016_ReduceProduceActor(long _opSid, long _actorId, int _num)
    {
        OBLANOR_010_016_ReduceProduceActor packet = new OBLANOR_010_016_ReduceProduceActor();
        packet.setClientOpSerialize(_opSid);
        packet.setActorId(_actorId);
        // Like the add builder, _num is not checked here, e.g. passing 0 yields a packet with Num
        // 0.
        packet.setNum(_num);
        return packet;

    }

    /// <summary>
    /// 放置建筑
    /// </summary>
    public static OBLANOR_010_018_PutBuilding make_018_PutBuilding(long _opSid, long _buildingActorId, int _x, int _y)
    {
        OBLANOR_010_018_PutBuilding packet = new OBLANOR_010_018_PutBuilding();
        packet.setClientOpSerialize(_opSid);
        // The id is written through setBuildingActorId, not setActorId, which is what separates
        // this payload from make_011_PutPreBuilding.
        packet.setBuildingActorId(_buildingActorId);
        packet.setPutX(_x);
        packet.setPutY(_y);
        return packet;

    }

    /// <summary>
    /// 放置英雄建筑
    /// </summary>
    public static OBLANOR_010_019_PutHeroBuilding make_019_PutHeroBuilding(long _opSid, long _heroId, int _x, int _y)
    {
        OBLANOR_010_019_PutHeroBuilding packet = new OBLANOR_010_019_PutHeroBuilding();
        packet.setClientOpSerialize(_opSid);
        // This takes a hero id via setHeroId, not the hero actor id that make_012_PutHero sends.
        packet.setHeroId(_heroId);
        packet.setPutX(_x);
        packet.setPutY(_y);
        return packet;

    }

    /// <summary>
    /// 解锁英雄
    /// </summary>
    public static OBLANOR_010_020_UnlockHero make_020_UnlockHero(long _opSid, long _heroActorId)
    {
        OBLANOR_010_020_UnlockHero packet = new OBLANOR_010_020_UnlockHero();
        packet.setClientOpSerialize(_opSid);
        packet.setHeroActorId(_heroActorId);
        return packet;
    }

    public static OBLANOR_010_021_ReliveHeroNow make_021_ReliveHeroNow(long _opSid, long _heroActorId)
    {
        OBLANOR_010_021_ReliveHeroNow packet = new OBLANOR_010_021_ReliveHeroNow();
        // It has the same shape as make_020_UnlockHero: an op serial plus a hero actor id, with no
        // position.
        packet.setClientOpSerialize(_opSid);
        packet.setHeroActorId(_heroActorId);
        return packet;
    }

    /// <summary>
    /// 取消解锁英雄
    /// </summary>
    public static OBLANOR_010_022_CancelUnlockHero make_022_CancelUnlockHero(long _opSid, long _heroActorId)
    {
        OBLANOR_010_022_CancelUnlockHero packet = new OBLANOR_010_022_CancelUnlockHero();
        packet.setClientOpSerialize(_opSid);
        // It carries the same two fields as make_020_UnlockHero, so the values used to unlock
        // identify what to cancel.
        packet.setHeroActorId(_heroActorId);
        return packet;
    }

    /// <summary>
    /// 取消英雄复活
    /// </summary>
    public static OBLANOR_010_023_CancelReliveHero make_023_CancelReliveHero(long _opSid, long _heroActorId)
    {
        OBLANOR_010_023_CancelReliveHero packet = new OBLANOR_010_023_CancelReliveHero();
        packet.setClientOpSerialize(_opSid);
        // It carries the same two fields as make_021_ReliveHeroNow, so the same values identify
        // the revive being cancelled.
        packet.setHeroActorId(_heroActorId);
        return packet;
    }

    /// <summary>
    /// 使用阵营技能
    /// </summary>
    public static OBLANOR_010_025_UseTeamSkillToActor make_025_UseTeamSkillToActor(long _opSid, long _skillId, long _actorSid)
    {
        OBLANOR_010_025_UseTeamSkillToActor packet = new OBLANOR_010_025_UseTeamSkillToActor();
        packet.setClientOpSerialize(_opSid);
        packet.setSkillId(_skillId);
        // _actorSid is sent through setTargetActorId: it names the actor the skill is applied to.
        packet.setTargetActorId(_actorSid);
        return packet;
    }

    /// <summary>
    /// 使用阵营技能pos
    /// </summary>
    public static OBLANOR_010_026_UseTeamSkillToPos make_026_UseTeamSkillToPos(long _opSid, long _skillId, int _x, int _y)
    {
        OBLANOR_010_026_UseTeamSkillToPos packet = new OBLANOR_010_026_UseTeamSkillToPos();
        packet.setClientOpSerialize(_opSid);
        packet.setSkillId(_skillId);
        // The target position goes to setX/setY, with no actor target; make_025 covers the actor
        // case.
        packet.setX(_x);
        packet.setY(_y);
        return packet;
    }

    /// <summary>
    /// 兑换牌包
    /// </summary>
    public static OBLANOR_010_028_ExchangeCard make_010_028_ExchangedCard(long _opSid, long _srcCardId, long _descCardId)
    {
        OBLANOR_010_028_ExchangeCard packet = new OBLANOR_010_028_ExchangeCard();
        packet.setClientOpSerialize(_opSid);
        // _srcCardId is sent as SrcId and _descCardId as TargetId, so swapping the arguments swaps
        // which card is the source.
        packet.setSrcId(_srcCardId);
        packet.setTargetId(_descCardId);

        return packet;
    }

    /// <summary>
    /// 地图标记
    /// </summary>
    public static OBLANOR_010_029_MapRemark make_010_029_MapRemark(long _opSid, int _posX, int _posZ, EWCGMapRemark _remarkType)
    {
        OBLANOR_010_029_MapRemark packet = new OBLANOR_010_029_MapRemark();
        packet.setClientOpSerialize(_opSid);
        packet.setPosX(_posX);
        packet.setPosZ(_posZ);
        // The enum is cast to its underlying int because the setter takes an int, e.g. a member
        // with value 2 is sent as 2.
        packet.setRemarkType((int)_remarkType);
        return packet;
    }

    /// <summary>
    /// 使用英雄技能到指定位置
    /// </summary>
    public static OBLANOR_010_030_UseHeroSkillToPos make_010_030_UseHeroSkillToPos(long _opSid, long _skillId, long _sid, int _x, int _z)
    {
        OBLANOR_010_030_UseHeroSkillToPos packet = new OBLANOR_010_030_UseHeroSkillToPos();
        packet.setClientOpSerialize(_opSid);
        packet.setSkillId(_skillId);
        // _sid names the casting hero instance via setHeroSid. The _z argument is written through
        // setY, so the packet's Y holds the map's z coordinate.
        packet.setHeroSid(_sid);
        packet.setX(_x);
        packet.setY(_z);
        return packet;
    }

    /// <summary>
    /// 请求投降
    /// </summary>
    public static OBLANOR_010_031_ReqSurrender make_010_031_ReqSurrender()
    {
        // It has no op serial and no fields; the packet type alone is the request.
        OBLANOR_010_031_ReqSurrender packet = new OBLANOR_010_031_ReqSurrender();
        return packet;
    }
    /// <summary>
    /// 请求是否同意对方请求投降
    /// </summary>
    public static OBLANOR_010_032_ReqSetSurrenderAccept make_010_032_ReqSetSurrenderAccept(bool _isAcceptSurrender)
    {
        OBLANOR_010_032_ReqSetSurrenderAccept packet = new OBLANOR_010_032_ReqSetSurrenderAccept();
        // true accepts and false declines the other side's surrender request; the bool is copied
        // as is.
        packet.setIsAccept(_isAcceptSurrender);
        return packet;
    }

    /// <summary>
    /// 共享actor操作
    /// </summary>
    public static OBLANOR_010_033_DoShareActorOperation make_010_033_DoShareActorOperation(long _opSid, long _actorSid, int _opId)
    {
        // It has the same three fields as make_013_DoActorOperation, and only the packet type
        // marks the operation as shared.
        OBLANOR_010_033_DoShareActorOperation packet = new OBLANOR_010_033_DoShareActorOperation();
        packet.setClientOpSerialize(_opSid);
        packet.setActorSerialize(_actorSid);
        packet.setOperationId(_opId);
        return packet;
    }
    /// <summary>
    /// 共享取消actor操作
    /// </summary>
    public static OBLANOR_010_034_CancelShareActorOperation make_010_034_CancelShareActorOperation(long _opSid, long _actorSid, int _opId)
    {
        // It mirrors make_010_033_DoShareActorOperation's fields, so the same values identify the
        // shared operation to cancel.
        OBLANOR_010_034_CancelShareActorOperation packet = new OBLANOR_010_034_CancelShareActorOperation();
        packet.setClientOpSerialize(_opSid);
        packet.setActorSerialize(_actorSid);
        packet.setOperationId(_opId);
        return packet;
    }

    /// <summary>
    /// Sends one face id with an op serial; the id is a long, like the quick message id below.
    /// </summary>
    public static OBLANOR_010_035_SendBattleFace make_010_035_SendFace(long _opSid, long _faceId)
    {
        OBLANOR_010_035_SendBattleFace packet = new OBLANOR_010_035_SendBattleFace();
        packet.setClientOpSerialize(_opSid);
        packet.setFaceId(_faceId);
        return packet;
    }
    /// <summary>
    /// 同步视角
    /// </summary>
    public static OBLANOR_010_038_ReqSyncView make_010_038_ReqSyncView(int _groupID, int _centerX, int _centerZ, float _scale)
    {
        OBLANOR_010_038_ReqSyncView packet = new OBLANOR_010_038_ReqSyncView();
        // No op serial is set here. The view is a group id, a center on the X/Z plane and a float
        // scale, all copied unchanged.
        packet.setGroupid(_groupID);
        packet.setCenterX(_centerX);
        packet.setCenterZ(_centerZ);
        packet.setScale(_scale);
        return packet;
    }

    /// <summary>
    /// 发送战斗中快速语
    /// </summary>
    public static OBLANOR_010_039_SendBattleQuickMessage make_010_039_SendBattleQuickMessage(long _opSid, long _messageId)
    {
        OBLANOR_010_039_SendBattleQuickMessage packet = new OBLANOR_010_039_SendBattleQuickMessage();
        packet.setClientOpSerialize(_opSid);
        packet.setMessageId(_messageId);
        return packet;
    }

    /// <summary>
    /// 离开AI托管操作
    /// </summary>
    public static OBLANOR_010_040_LeaveBattleAIControl make_010_040_LeaveBattleAIControl(int _groupID)
    {
        OBLANOR_010_040_LeaveBattleAIControl packet = new OBLANOR_010_040_LeaveBattleAIControl();
        // Only the group id is sent, with no op serial.
        packet.setGroupID(_groupID);
        return packet;
    }

    /// <summary>
    /// 客户端loading进度通知
    /// </summary>
    public static OBLANOR_010_051_NoticeLoadingProgress make_010_051_NoticeLoadingProgress(float _progress)
    {
        OBLANOR_010_051_NoticeLoadingProgress packet = new OBLANOR_010_051_NoticeLoadingProgress();
        // The float progress is copied unchanged, and no range is enforced here.
        packet.setLoadingProgress(_progress);
        return packet;
    }
}
