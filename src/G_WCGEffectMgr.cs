/*
 * Turns one effect configuration string into a parsed effect object, choosing the parser by the
 * effect type. readEffectInfo is a single switch. Each case hands the raw string to the static
 * readVariable of one effect class and returns the result as the shared base _AWCGEffectInfo. The
 * class holds no state, so one instance can serve every call. A null result can mean three things:
 * the type has no parser here, the type matched no case, or the chosen parser returned null, which
 * the shown parsers do after logging a format error.
 */
using UnityEngine;

public class G_WCGEffectMgr
{
    /// <summary>
    /// Nothing is initialised, because the dispatcher keeps no fields; creating several instances
    /// behaves the same as sharing one.
    /// </summary>
    public G_WCGEffectMgr()
    {  }

    /// <summary>
    /// _infoStr is passed on unchanged. The parsers shown split it on ':' and read their first
    /// field at index 0, so the string must already begin with the effect's own fields. No parsing
    /// happens in this method; every format rule and every error message lives in the parser each
    /// case selects.
    /// </summary>
    public _AWCGEffectInfo readEffectInfo(EWCGEffectType _effectType, string _infoStr)
    {
        switch (_effectType)
        {
            // 技能效果
            case EWCGEffectType.DMG:// 100:A|200:B B攻击的100%  保留兼容原来的格式 :不方便扩展
                // Each damage variant (DMG, DMG_S, DMG_N, DMG_X) goes to its own parser class, so
                // a string must match the format of the class its type selects; the formats are
                // not shared between them.
                return WCGEffectDmg.readVariable(_infoStr);

            case EWCGEffectType.DMG_S: // 特殊伤害公式
                return WCGEffectDmgSpecial.readVariable(_infoStr);

            case EWCGEffectType.DMG_N:
                return WCGEffectDmgNormal.readVariable(_infoStr); // 物理 100 
            case EWCGEffectType.DMG_X:// 法伤40% 吸血20% 
                return WCGEffectDmgAbsorb.readVariable(_infoStr);

            case EWCGEffectType.HEAL:// 治疗300 
                return WCGEffectHeal.readVariable(_infoStr);

            case EWCGEffectType.RMV_SP://10 减少技能点
                return WCGEffectRemoveSP.readVariable(_infoStr);

            case EWCGEffectType.ADD_SP://10 增加技能点
                return WCGEffectAddSP.readVariable(_infoStr);

            case EWCGEffectType.SET_HP:// 直接设置HP
                return WCGEffectSetHP.readVariable(_infoStr);
            case EWCGEffectType.SET_SP:// 直接设置SP
                return WCGEffectSetSP.readVariable(_infoStr);

            // BUFF
            case EWCGEffectType.ADD_BUF://1203:10:1:20:#公式 增加BUFF1203  处理时间10s 层数1层 公式Level*20 
                // WCGEffectAddBuff needs at least a buff ID and a time. The layer count falls back
                // to 1 when it is omitted, and the fourth and fifth fields are read as formula
                // groups.
                return WCGEffectAddBuff.readVariable(_infoStr);

            case EWCGEffectType.RM_BUF:
                return WCGEffectRmBuff.readVariable(_infoStr);
            case EWCGEffectType.RM_T_BUF:
                return WCGEffectRmTBuff.readVariable(_infoStr);
            case EWCGEffectType.SET_BUF:
                return WCGEffectSetBuff.readVariable(_infoStr);

            case EWCGEffectType.SET_G_BUF:// 设置单位所属组中BUFF(给所有组员增加BUFF)
                // SET_G_BUF calls no parser and returns null whatever _infoStr holds, exactly as
                // an unmatched type does.
                return null;

            case EWCGEffectType.DEL_BUF:// 删除BUFF
                return WCGEffectDelBuff.readVariable(_infoStr);

            case EWCGEffectType.DEL_G_BUF:
                return WCGEffectDelGroupBuff.readVariable(_infoStr);

            case EWCGEffectType.DEL_T_BUF:
                return WCGEffectDelTypeBuff.readVariable(_infoStr);

            // 移动
            case EWCGEffectType.MOVE:
                // MOVE likewise yields null without reading the string; the SINGLE_MOVE and
                // ROUND_MOVE cases further down do have parsers.
                return null;

            // 阵营效果
            // 打断技能
            case EWCGEffectType.INTERRUPT:
                return WCGEffectInterrupt.readVariable(_infoStr);


            case EWCGEffectType.ADD_RES: // 增加资源
                return WCGEffectAddResources.readVariable(_infoStr);
            case EWCGEffectType.ADD_SHARE_RES: // 增加共享资源
                return WCGEffectAddShareResources.readVariable(_infoStr);

            case EWCGEffectType.DEL_RES: // 减少资源
                return WCGEffectDelResources.readVariable(_infoStr);

            case EWCGEffectType.SET_CITY_LV:
                return WCGEffectSetCityLevel.readVariable(_infoStr);
            case EWCGEffectType.SUMMON:
                return WCGEffectSummon.readVariable(_infoStr);
            case EWCGEffectType.SUMMON_POINT:
                return WCGEffectSummonPoint.readVariable(_infoStr);

            // 单位改变
            case EWCGEffectType.CHG_ACTOR:
                return WCGEffectChgActor.readVariable(_infoStr);
            case EWCGEffectType.CHG_MODEL:
                return WCGEffectChgModel.readVariable(_infoStr);

            case EWCGEffectType.PLAY_SFX:
                return WCGEffectPlaySfx.readVariable(_infoStr);
            case EWCGEffectType.COLL_RES:
                return WCGEffectCollectResources.readVariable(_infoStr);
            case EWCGEffectType.COLL_RES_SHARE:
                return WCGEffectCollectResourcesShare.readVariable(_infoStr);
            case EWCGEffectType.SPECIAL: // 规则可以直接修改玩家的属性 （聪明的做法：通过 属性+公式 设计，设计上没有判断状态 只有ID!!）
                return WCGEffectSpecial.readVariable(_infoStr);

            // 区域
            case EWCGEffectType.TAKE_AREA:
                return WCGEffectTakeArea.readVariable(_infoStr);

            //////////////////////////////////////////////////////////////////////////
            // 显示公告
            case EWCGEffectType.SHOW_NOTICE:
                return WCGEffectShowNotice.readVariable(_infoStr);
            // 强制赋值行动力
            case EWCGEffectType.FORCE_ACTION:
                return WCGEffectForceAction.readVariable(_infoStr);

            case EWCGEffectType.SHOW_SINGLE_NOTICE:
                return WCGEffectShowSingleNotice.readVariable(_infoStr);
            // 创造新势力，遭遇战等
            case EWCGEffectType.CREATE:
                return WCGEffectCreate.readVariable(_infoStr);
            // 触发对应的TRIGGER
            case EWCGEffectType.DO_TRIG:
                return WCGEffectDoTrig.readVariable(_infoStr);

            case EWCGEffectType.SET_AI_V:
                return WCGEffectSetAiValue.readVariable(_infoStr);

            case EWCGEffectType.SHOW_MINIMAP_NOTICE:
                return WCGEffectMiniMapNotice.readVariable(_infoStr);

            case EWCGEffectType.EFFECT:
                return WCGEffectEffect.readVariable(_infoStr);
            case EWCGEffectType.SINGLE_MOVE:
                return WCGEffectSingleMove.readVariable(_infoStr);
            case EWCGEffectType.ROUND_MOVE:
                return WCGEffectRoundMove.readVariable(_infoStr);

            case EWCGEffectType.SOUND_PLAY:
                return WCGEffectSoundPlay.readVariable(_infoStr);
            case EWCGEffectType.HIT_SOUND_PLAY:
                return WCGEffectHitSoundPlay.readVariable(_infoStr);
            case EWCGEffectType.CHG_BK_MUSIC:
                return WCGEffectChgBackGroundMusic.readVariable(_infoStr);

            case EWCGEffectType.ADD_RACE_SKILL:
                return WCGEffectAddRaceSkill.readVariable(_infoStr);

            case EWCGEffectType.SUMMON_SHARE:
                return WCGEffectSummonShare.readVariable(_infoStr);
            case EWCGEffectType.SUMMON_POINT_SHARE:
                return WCGEffectSummonPointShare.readVariable(_infoStr);
            case EWCGEffectType.CREATE_SHARE:
                return WCGEffectCreateShare.readVariable(_infoStr);

            case EWCGEffectType.SHOW_TUTORIAL:
                return WCGEffectShowTutorial.readVariable(_infoStr);
            case EWCGEffectType.TELEPORT:
                return WCGEffectTeleport.readVariable(_infoStr);
            case EWCGEffectType.TELEPORT_POS:
                return WCGEffectTeleportPos.readVariable(_infoStr);
            case EWCGEffectType.RESET_CD:
                return WCGEffectResetSkill.readVariable(_infoStr);
            case EWCGEffectType.POS_EFF:
                return WCGEffectPosEff.readVariable(_infoStr);
            case EWCGEffectType.PLAY_POS_SFX:
                return WCGEffectPlayPosSfx.readVariable(_infoStr);
            case EWCGEffectType.ADD_CARD:
                return WCGEffectTeamAddCardInBattle.readVariable(_infoStr);
            case EWCGEffectType.CLOSE_AUDIO:
                return WCGEffectCloseAudio.readVariable(_infoStr);

            case EWCGEffectType.SEND_BULLET:
                return WCGEffectSendBullet.readVariable(_infoStr);
            case EWCGEffectType.ADD_CD:   // 增加技能CD
                return WCGEffectAddCD.readVariable(_infoStr);

            // 捡起BUF（退回BUF碎片到手上）
            case EWCGEffectType.PICK_BUF:
                return WCGEffectPickBuf.readVariable(_infoStr);

            case EWCGEffectType.ADD_BUF_S:
                // ADD_BUF_S selects a parser that reads the ID, time and layer as formula groups
                // instead of the plain numbers ADD_BUF parses.
                return WCGEffectAddBuff_S.readVariable(_infoStr);

            case EWCGEffectType.SHAKE_SCREEN:
                return WCGEffectShakeScreen.readVariable(_infoStr);
            case EWCGEffectType.REMOVE_ACTOR:
                return WCGEffectRemoveActor.readVariable(_infoStr);
            case EWCGEffectType.ADD_CAMP_RES:
                return WCGEffectAddCampRes.readVariable(_infoStr);
            case EWCGEffectType.DEL_CAMP_RES:
                return WCGEffectDelCampRes.readVariable(_infoStr);
            case EWCGEffectType.CHG_CTL_T:
                return WCGEffectChgCtlTime.readVariable(_infoStr);
            case EWCGEffectType.DO_TUTORIAL:
                return WCGEffectDoTutorialEffect.readVariable(_infoStr);

            case EWCGEffectType.DEAL_EFF:
                return WCGEffectDealEffect.readVariable(_infoStr);
        }

        // Any type without a case lands here. It gets null instead of an exception, the same
        // result as SET_G_BUF, MOVE or a string a parser rejected.
        return null;
    }
}
