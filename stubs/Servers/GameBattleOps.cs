// Stand-in for the game's game server: the battle (main order 10) of a player's room (BattleRoom,
// found through GameMatchOps). Entering the battle once the stage is loaded, the loading progress,
// the battle heart beat, and the players' operations, which the room relays to all its players at
// the next tick of the battle's timeline (the battle's logic runs in the clients): placing cards,
// heroes and buildings, actor operations, production, team and hero skills, card exchange, map
// marks, surrender and its vote, faces, quick messages and view sharing. The state of a running
// battle (ReqCurBattleInfo) is only known to the clients' logic: it is not answered.
using System;
using OBLANOR.p010_BattleOp;
using PelneVia;
using ZALSALIO.p010_BattleOp;

namespace WCG.Servers
{
    public class GameBattleOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_BATTLE_COMM_ERROR = 200;
        private const int ERR_BATTLE_ADD_PRODUCE_NULL = 201;
        private const int ERR_BATTLE_REDUCE_PRODUCEACTOR_COUNT_ZERO = 221;
        private const int ERR_BATTLE_PUT_ACTOR_ERROR_COUNT = 213;

        private GameMatchOps _m_moMatchOps;

        public GameBattleOps(GameMatchOps _matchOps, MessageTable<ClientSession> _table)
        {
            _m_moMatchOps = _matchOps;
            _table.on<OBLANOR_010_001_ReqEnterBattle>(_onEnterBattle);
            _table.on<OBLANOR_010_006_BattleHeartPack>(_onHeartPack);
            _table.on<OBLANOR_010_051_NoticeLoadingProgress>(_onLoadingProgress);
            _table.on<OBLANOR_010_010_PutActor>(_onPutActor);
            _table.on<OBLANOR_010_011_PutPreBuilding>(_onPutPreBuilding);
            _table.on<OBLANOR_010_012_PutHero>(_onPutHero);
            _table.on<OBLANOR_010_013_DoActorOperation>(_onDoActorOperation);
            _table.on<OBLANOR_010_014_CancelActorOperation>(_onCancelActorOperation);
            _table.on<OBLANOR_010_015_AddProduceActor>(_onAddProduceActor);
            _table.on<OBLANOR_010_016_ReduceProduceActor>(_onReduceProduceActor);
            _table.on<OBLANOR_010_018_PutBuilding>(_onPutBuilding);
            _table.on<OBLANOR_010_019_PutHeroBuilding>(_onPutHeroBuilding);
            _table.on<OBLANOR_010_020_UnlockHero>(_onUnlockHero);
            _table.on<OBLANOR_010_021_ReliveHeroNow>(_onReliveHeroNow);
            _table.on<OBLANOR_010_022_CancelUnlockHero>(_onCancelUnlockHero);
            _table.on<OBLANOR_010_023_CancelReliveHero>(_onCancelReliveHero);
            _table.on<OBLANOR_010_025_UseTeamSkillToActor>(_onUseTeamSkillToActor);
            _table.on<OBLANOR_010_026_UseTeamSkillToPos>(_onUseTeamSkillToPos);
            _table.on<OBLANOR_010_028_ExchangeCard>(_onExchangeCard);
            _table.on<OBLANOR_010_029_MapRemark>(_onMapRemark);
            _table.on<OBLANOR_010_030_UseHeroSkillToPos>(_onUseHeroSkillToPos);
            _table.on<OBLANOR_010_031_ReqSurrender>(_onSurrender);
            _table.on<OBLANOR_010_032_ReqSetSurrenderAccept>(_onSetSurrenderAccept);
            _table.on<OBLANOR_010_033_DoShareActorOperation>(_onDoShareActorOperation);
            _table.on<OBLANOR_010_034_CancelShareActorOperation>(_onCancelShareActorOperation);
            _table.on<OBLANOR_010_035_SendBattleFace>(_onSendBattleFace);
            _table.on<OBLANOR_010_038_ReqSyncView>(_onSyncView);
            _table.on<OBLANOR_010_039_SendBattleQuickMessage>(_onQuickMessage);
            _table.on<OBLANOR_010_040_LeaveBattleAIControl>(_onLeaveAIControl);
        }

        private void _onEnterBattle(ClientSession _s, OBLANOR_010_001_ReqEnterBattle _msg)
        {
            BattleRoom _room = _m_moMatchOps.findRoom(_s.account);
            if (null != _room)
                _room.enter(_s.account);
        }

        private void _onHeartPack(ClientSession _s, OBLANOR_010_006_BattleHeartPack _msg)
        {
            BattleRoom _room = _m_moMatchOps.findRoom(_s.account);
            if (null != _room)
                _room.heartPack(_s.account, _msg.getClientTimeTag());
        }

        private void _onLoadingProgress(ClientSession _s, OBLANOR_010_051_NoticeLoadingProgress _msg)
        {
            BattleRoom _room = _m_moMatchOps.findRoom(_s.account);
            if (null == _room)
                return;
            ZALSALIO_010_052_RetPlayerLoadingProcess _ret = new ZALSALIO_010_052_RetPlayerLoadingProcess();
            _ret.setUid(_s.account.uid);
            _ret.setLoadingProgress(_msg.getLoadingProgress());
            foreach (BattleRoom.Seat _seat in _room.seats)
                if (!_seat.isRobot)
                    _seat.account.send(_ret);
        }

        /// <summary>
        /// Relays an operation through the player's room; without a room the sender hears the
        /// error.
        /// </summary>
        private void _relay(ClientSession _s, long _serialize, int _err, Func<BattleRoom.Seat, long, _IALProtocolStructure> _make)
        {
            BattleRoom _room = _m_moMatchOps.findRoom(_s.account);
            if (null != _room)
            {
                _room.relay(_s.account, _serialize, _err, _make);
                return;
            }
            if (_serialize < 0)
                return;
            ZALSALIO_010_004_ClientOpRet _ret = new ZALSALIO_010_004_ClientOpRet();
            _ret.setErrCode(ERR_BATTLE_COMM_ERROR);
            _ret.setClientOpSerialize(_serialize);
            _s.send(_ret);
        }

        private void _onPutActor(ClientSession _s, OBLANOR_010_010_PutActor _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), _msg.getActorCount() > 0 ? ERR_NONE : ERR_BATTLE_PUT_ACTOR_ERROR_COUNT, (_seat, _tick) =>
            {
                ZALSALIO_010_010_PutActorRes _ret = new ZALSALIO_010_010_PutActorRes();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setActorId(_msg.getActorId());
                _ret.setActorCount(_msg.getActorCount());
                _ret.setPutX(_msg.getPutX());
                _ret.setPutY(_msg.getPutY());
                return _ret;
            });
        }

        private void _onPutPreBuilding(ClientSession _s, OBLANOR_010_011_PutPreBuilding _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_011_PutPreBuilding _ret = new ZALSALIO_010_011_PutPreBuilding();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setActorId(_msg.getActorId());
                _ret.setPutX(_msg.getPutX());
                _ret.setPutY(_msg.getPutY());
                return _ret;
            });
        }

        private void _onPutHero(ClientSession _s, OBLANOR_010_012_PutHero _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_012_PutHero _ret = new ZALSALIO_010_012_PutHero();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setHeroActorId(_msg.getHeroActorId());
                _ret.setPutX(_msg.getPutX());
                _ret.setPutY(_msg.getPutY());
                return _ret;
            });
        }

        private void _onDoActorOperation(ClientSession _s, OBLANOR_010_013_DoActorOperation _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_013_DoActorOperation _ret = new ZALSALIO_010_013_DoActorOperation();
                _ret.setOpBattleTickTime(_tick);
                _ret.setActorSerialize(_msg.getActorSerialize());
                _ret.setOperationId(_msg.getOperationId());
                return _ret;
            });
        }

        private void _onCancelActorOperation(ClientSession _s, OBLANOR_010_014_CancelActorOperation _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_014_CancelActorOperation _ret = new ZALSALIO_010_014_CancelActorOperation();
                _ret.setOpBattleTickTime(_tick);
                _ret.setActorSerialize(_msg.getActorSerialize());
                _ret.setOperationId(_msg.getOperationId());
                return _ret;
            });
        }

        private void _onAddProduceActor(ClientSession _s, OBLANOR_010_015_AddProduceActor _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), _msg.getNum() > 0 ? ERR_NONE : ERR_BATTLE_ADD_PRODUCE_NULL, (_seat, _tick) =>
            {
                ZALSALIO_010_015_AddProduceActor _ret = new ZALSALIO_010_015_AddProduceActor();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setActorId(_msg.getActorId());
                _ret.setNum(_msg.getNum());
                return _ret;
            });
        }

        private void _onReduceProduceActor(ClientSession _s, OBLANOR_010_016_ReduceProduceActor _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), _msg.getNum() > 0 ? ERR_NONE : ERR_BATTLE_REDUCE_PRODUCEACTOR_COUNT_ZERO, (_seat, _tick) =>
            {
                ZALSALIO_010_016_ReduceProduceActor _ret = new ZALSALIO_010_016_ReduceProduceActor();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setActorId(_msg.getActorId());
                _ret.setNum(_msg.getNum());
                return _ret;
            });
        }

        private void _onPutBuilding(ClientSession _s, OBLANOR_010_018_PutBuilding _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_018_PutBuilding _ret = new ZALSALIO_010_018_PutBuilding();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setBuildingActorId(_msg.getBuildingActorId());
                _ret.setPutX(_msg.getPutX());
                _ret.setPutY(_msg.getPutY());
                return _ret;
            });
        }

        private void _onPutHeroBuilding(ClientSession _s, OBLANOR_010_019_PutHeroBuilding _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_019_PutHeroBuilding _ret = new ZALSALIO_010_019_PutHeroBuilding();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setHeroId(_msg.getHeroId());
                _ret.setPutX(_msg.getPutX());
                _ret.setPutY(_msg.getPutY());
                return _ret;
            });
        }

        private void _onUnlockHero(ClientSession _s, OBLANOR_010_020_UnlockHero _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_020_UnlockHero _ret = new ZALSALIO_010_020_UnlockHero();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setHeroActorId(_msg.getHeroActorId());
                return _ret;
            });
        }

        private void _onReliveHeroNow(ClientSession _s, OBLANOR_010_021_ReliveHeroNow _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_021_ReliveHeroNow _ret = new ZALSALIO_010_021_ReliveHeroNow();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setHeroActorId(_msg.getHeroActorId());
                return _ret;
            });
        }

        private void _onCancelUnlockHero(ClientSession _s, OBLANOR_010_022_CancelUnlockHero _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_022_CancelUnlockHero _ret = new ZALSALIO_010_022_CancelUnlockHero();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setHeroActorId(_msg.getHeroActorId());
                return _ret;
            });
        }

        private void _onCancelReliveHero(ClientSession _s, OBLANOR_010_023_CancelReliveHero _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) => new ZALSALIO_010_023_CancelReliveHero());
        }

        private void _onUseTeamSkillToActor(ClientSession _s, OBLANOR_010_025_UseTeamSkillToActor _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_025_UseTeamSkillToActor _ret = new ZALSALIO_010_025_UseTeamSkillToActor();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setTargetActorId(_msg.getTargetActorId());
                _ret.setSkillId(_msg.getSkillId());
                return _ret;
            });
        }

        private void _onUseTeamSkillToPos(ClientSession _s, OBLANOR_010_026_UseTeamSkillToPos _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_026_UseTeamSkillToPos _ret = new ZALSALIO_010_026_UseTeamSkillToPos();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setX(_msg.getX());
                _ret.setY(_msg.getY());
                _ret.setSkillId(_msg.getSkillId());
                return _ret;
            });
        }

        private void _onExchangeCard(ClientSession _s, OBLANOR_010_028_ExchangeCard _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_028_ExchangeCard _ret = new ZALSALIO_010_028_ExchangeCard();
                _ret.setOpBattleTickTime(_tick);
                _ret.setGroupId(_seat.groupId);
                _ret.setSrcId(_msg.getSrcId());
                _ret.setTargetId(_msg.getTargetId());
                return _ret;
            });
        }

        private void _onMapRemark(ClientSession _s, OBLANOR_010_029_MapRemark _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_029_MapRemark _ret = new ZALSALIO_010_029_MapRemark();
                _ret.setOpBattleTickTime(_tick);
                _ret.setGroupId(_seat.groupId);
                _ret.setPosX(_msg.getPosX());
                _ret.setPosZ(_msg.getPosZ());
                _ret.setRemarkType(_msg.getRemarkType());
                return _ret;
            });
        }

        private void _onUseHeroSkillToPos(ClientSession _s, OBLANOR_010_030_UseHeroSkillToPos _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_030_UseHeroSkillToPos _ret = new ZALSALIO_010_030_UseHeroSkillToPos();
                _ret.setGroupId(_seat.groupId);
                _ret.setOpBattleTickTime(_tick);
                _ret.setSkillId(_msg.getSkillId());
                _ret.setHeroSid(_msg.getHeroSid());
                _ret.setX(_msg.getX());
                _ret.setY(_msg.getY());
                return _ret;
            });
        }

        /// <summary>
        /// Opens the camp's surrender vote with the sender's accept; the room counts it.
        /// </summary>
        private void _onSurrender(ClientSession _s, OBLANOR_010_031_ReqSurrender _msg)
        {
            _relay(_s, -1, ERR_NONE, (_seat, _tick) =>
            {
                _m_moMatchOps.findRoom(_s.account).voteSurrender(_s.account, _tick, true, true);
                ZALSALIO_010_031_RetSurrender _ret = new ZALSALIO_010_031_RetSurrender();
                _ret.setOpBattleTickTime(_tick);
                _ret.setGroupId(_seat.groupId);
                return _ret;
            });
        }

        private void _onSetSurrenderAccept(ClientSession _s, OBLANOR_010_032_ReqSetSurrenderAccept _msg)
        {
            _relay(_s, -1, ERR_NONE, (_seat, _tick) =>
            {
                _m_moMatchOps.findRoom(_s.account).voteSurrender(_s.account, _tick, false, _msg.getIsAccept());
                ZALSALIO_010_032_RetSetSurrenderAccept _ret = new ZALSALIO_010_032_RetSetSurrenderAccept();
                _ret.setOpBattleTickTime(_tick);
                _ret.setGroupId(_seat.groupId);
                _ret.setIsAccept(_msg.getIsAccept());
                return _ret;
            });
        }

        private void _onDoShareActorOperation(ClientSession _s, OBLANOR_010_033_DoShareActorOperation _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_033_DoShareActorOperation _ret = new ZALSALIO_010_033_DoShareActorOperation();
                _ret.setOpBattleTickTime(_tick);
                _ret.setActorSerialize(_msg.getActorSerialize());
                _ret.setOperationId(_msg.getOperationId());
                _ret.setGroupId(_seat.groupId);
                return _ret;
            });
        }

        private void _onCancelShareActorOperation(ClientSession _s, OBLANOR_010_034_CancelShareActorOperation _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_034_CancelShareActorOperation _ret = new ZALSALIO_010_034_CancelShareActorOperation();
                _ret.setOpBattleTickTime(_tick);
                _ret.setActorSerialize(_msg.getActorSerialize());
                _ret.setOperationId(_msg.getOperationId());
                return _ret;
            });
        }

        private void _onSendBattleFace(ClientSession _s, OBLANOR_010_035_SendBattleFace _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_035_SendBattleFace _ret = new ZALSALIO_010_035_SendBattleFace();
                _ret.setGroupId(_seat.groupId);
                _ret.setFaceId(_msg.getFaceId());
                _ret.setRaceId(_seat.lineup.getRaceId());
                return _ret;
            });
        }

        private void _onQuickMessage(ClientSession _s, OBLANOR_010_039_SendBattleQuickMessage _msg)
        {
            _relay(_s, _msg.getClientOpSerialize(), ERR_NONE, (_seat, _tick) =>
            {
                ZALSALIO_010_039_OnBattleQuickMessage _ret = new ZALSALIO_010_039_OnBattleQuickMessage();
                _ret.setGroupId(_seat.groupId);
                _ret.setUid(_seat.uid);
                _ret.setMessageId(_msg.getMessageId());
                return _ret;
            });
        }

        /// <summary>
        /// A player's view goes to its camp mates.
        /// </summary>
        private void _onSyncView(ClientSession _s, OBLANOR_010_038_ReqSyncView _msg)
        {
            BattleRoom _room = _m_moMatchOps.findRoom(_s.account);
            if (null == _room)
                return;
            ZALSALIO_010_038_RetSyncView _ret = new ZALSALIO_010_038_RetSyncView();
            _ret.setGroupid(_msg.getGroupid());
            _ret.setCenterX(_msg.getCenterX());
            _ret.setCenterZ(_msg.getCenterZ());
            _ret.setScale(_msg.getScale());
            _room.sendEntered(_s.account, _ret, true);
        }

        private void _onLeaveAIControl(ClientSession _s, OBLANOR_010_040_LeaveBattleAIControl _msg)
        {
            BattleRoom _room = _m_moMatchOps.findRoom(_s.account);
            if (null == _room)
                return;
            BattleRoom.Seat _seat = _room.findSeat(_s.account);
            if (null != _seat)
                _room.setAIControl(_seat, false);
        }
    }
}
