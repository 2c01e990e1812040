/*
 * Holds the game's reference tables. Each public field wraps one table asset, found through
 * WCGGameResCore.instance by an asset path and an object name, as either a keyed map core or a
 * list core. The constructor queues most tables in a load list. InitAllRefCore starts each queued
 * table's init and counts the successes with a step counter. After all have reported, InitGeneral
 * links tables together (actors to card-up, quality and skin rows; races to actors) and caches
 * flat lists of several tables. Until that pass runs, general and the cached lists are null and
 * the legend grade id is 0, so most query helpers at the end depend on it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Derives from WCGSingleton&lt;WCGRefCoreMgr&gt;. InitGeneral reads its own tables back through
/// WCGSingleton&lt;WCGRefCoreMgr&gt;.instance, so the cached lists are filled from whichever object
/// that instance property returns.
/// </summary>
public class WCGRefCoreMgr : WCGSingleton<WCGRefCoreMgr>
{
    /// <summary>
    /// Set to true at the very start of InitAllRefCore, before any table has finished loading. It
    /// records that loading was started, not that it succeeded, and nothing in this class sets it
    /// back to false.
    /// </summary>
    private bool _m_bIsInit;
    /// <summary>
    /// A true value does not mean InitGeneral has run or that the cached lists are non-null, and it
    /// does not stop InitAllRefCore from being called again.
    /// </summary>
    public bool isInited
    {
        get
        {
            return this._m_bIsInit;
        }
    }

    /// <summary>
    /// Tables whose init is started by InitAllRefCore, filled once in the constructor. Its Count
    /// becomes the step counter's total, so each entry has to report success before the all-done
    /// delegates can fire.
    /// </summary>
    private List<_IWCGInitRefObj> _m_lLoadList;
    /// <summary>
    /// Null until InitGeneral sets it to the generalMap entry with id 1000, so reading it before
    /// loading completes gives null.
    /// </summary>
    public WCGGeneralRefObj general;

    /// <summary>
    /// Every table field is built by a field initializer, which runs before the constructor body.
    /// WCGGameResCore.instance is therefore read when this manager is created, and each core gets
    /// that resource core plus its set's asset path and object name. Map cores are read by id
    /// through getRef in this file; list cores expose refList, which getRankRefByRank scans in
    /// order.
    /// </summary>
    public WCGBaseMapRefCore<WCGEquipRefObj> equipMap = new WCGBaseMapRefCore<WCGEquipRefObj>(WCGGameResCore.instance, WCGSOEquipRefSet.assetPath, WCGSOEquipRefSet.objName);

    //---------------------->角色
    public WCGBaseMapRefCore<WCGActorRefObj> actorMap = new WCGBaseMapRefCore<WCGActorRefObj>(WCGGameResCore.instance, WCGSOActorRefSet.assetPath, WCGSOActorRefSet.objName);

    //---------------------->族系类型
    public WCGBaseMapRefCore<WCGRaceRefObj> raceMap = new WCGBaseMapRefCore<WCGRaceRefObj>(WCGGameResCore.instance, WCGSORaceRefSet.assetPath, WCGSORaceRefSet.objName);

    //---------------------->技能
    public WCGBaseMapRefCore<LANRARIASkillRefObj> skillMap = new WCGBaseMapRefCore<LANRARIASkillRefObj>(WCGGameResCore.instance, WCGSOSkillRefSet.assetPath, WCGSOSkillRefSet.objName);

    //---------------------->buff
    public WCGBaseMapRefCore<LANRARIABuffRefObj> buffMap = new WCGBaseMapRefCore<LANRARIABuffRefObj>(WCGGameResCore.instance, WCGSOBuffRefSet.assetPath, WCGSOBuffRefSet.objName);

    //---------------------->effect
    public WCGBaseMapRefCore<LANRARIAEffectRefObj> effectMap = new WCGBaseMapRefCore<LANRARIAEffectRefObj>(WCGGameResCore.instance, WCGSOEffectRefSet.assetPath, WCGSOEffectRefSet.objName);
    //---------------------->positive effect
    public WCGBaseMapRefCore<LANRARIAPosEffectRefObj> posEffectMap = new WCGBaseMapRefCore<LANRARIAPosEffectRefObj>(WCGGameResCore.instance, WCGSOPosEffectRefSet.assetPath, WCGSOPosEffectRefSet.objName);
    //---------------------->12.26---------------------->场景
    public WCGBaseMapRefCore<WCGMapRefObj> mapMap = new WCGBaseMapRefCore<WCGMapRefObj>(WCGGameResCore.instance, WCGSOMapRefSet.assetPath, WCGSOMapRefSet.objName);

    //---------------------->子弹
    public WCGBaseMapRefCore<LANRARIABulletRefObj> bulletMap = new WCGBaseMapRefCore<LANRARIABulletRefObj>(WCGGameResCore.instance, WCGSOBulletRefSet.assetPath, WCGSOBulletRefSet.objName);

    //---------------------->音效
    public WCGBaseMapRefCore<LANRARIASfxRefObj> sfxMap = new WCGBaseMapRefCore<LANRARIASfxRefObj>(WCGGameResCore.instance, WCGSOSfxRefSet.assetPath, WCGSOSfxRefSet.objName);

    //---------------------->全游戏公共信息
    public WCGBaseMapRefCore<WCGGeneralRefObj> generalMap = new WCGBaseMapRefCore<WCGGeneralRefObj>(WCGGameResCore.instance, WCGSOGeneralRefSet.assetPath, WCGSOGeneralRefSet.objName);

    //---------------------->权重系数
    public WCGBaseMapRefCore<WCGPropertyRefObj> propertyMap = new WCGBaseMapRefCore<WCGPropertyRefObj>(WCGGameResCore.instance, WCGSOPropertyRefSet.assetPath, WCGSOPropertyRefSet.objName);

    //---------------------->攻击类型
    public WCGBaseMapRefCore<WCGAttackTypeRefObj> attackTypeMap = new WCGBaseMapRefCore<WCGAttackTypeRefObj>(WCGGameResCore.instance, WCGSOAttackTypeRefSet.assetPath, WCGSOAttackTypeRefSet.objName);
    //---------------------->防御类型
    public WCGBaseMapRefCore<WCGDefenceTypeRefObj> defenceTypeMap = new WCGBaseMapRefCore<WCGDefenceTypeRefObj>(WCGGameResCore.instance, WCGSODefenceTypeRefSet.assetPath, WCGSODefenceTypeRefSet.objName);
    //---------------------->特殊攻击类型
    public WCGBaseMapRefCore<WCGSPTypeRefObj> spTypeMap = new WCGBaseMapRefCore<WCGSPTypeRefObj>(WCGGameResCore.instance, WCGSOSPTypeRefSet.assetPath, WCGSOSPTypeRefSet.objName);

    //--------------------->副本
    public WCGBaseMapRefCore<WCGDungeonRefObj> dungeonMap = new WCGBaseMapRefCore<WCGDungeonRefObj>(WCGGameResCore.instance, WCGSODungeonRefSet.assetPath, WCGSODungeonRefSet.objName);
    public WCGBaseMapRefCore<WCGFastChatRefObj> fastChatMap = new WCGBaseMapRefCore<WCGFastChatRefObj>(WCGGameResCore.instance, WCGSOFastChatRefSet.assetPath, WCGSOFastChatRefSet.objName);
    public WCGBaseMapRefCore<WCGBattleResObj> battleResMap = new WCGBaseMapRefCore<WCGBattleResObj>(WCGGameResCore.instance, WCGSOBattleResRefSet.assetPath, WCGSOBattleResRefSet.objName);

    // ---------------------> 玩家资源相关 avatarConfig等
    public WCGBaseMapRefCore<WCGPlayerResObj> playerResMap = new WCGBaseMapRefCore<WCGPlayerResObj>(WCGGameResCore.instance, WCGSOPlayerResRefSet.assetPath, WCGSOPlayerResRefSet.objName);

    //---------------------->小队属性对象
    public WCGBaseMapRefCore<WCGSOTeamPropertyRefObj> teamPropertyMap = new WCGBaseMapRefCore<WCGSOTeamPropertyRefObj>(WCGGameResCore.instance, WCGSOTeamPropertyRefSet.assetPath, WCGSOTeamPropertyRefSet.objName);

    //---------------------->语音
    public WCGBaseMapRefCore<WCGAudioRefObj> audioMap = new WCGBaseMapRefCore<WCGAudioRefObj>(WCGGameResCore.instance, WCGSOAudioRefSet.assetPath, WCGSOAudioRefSet.objName);

    //---------------------->打击音效
    public WCGBaseMapRefCore<WCGAudioHitRefObj> hitAudioMap = new WCGBaseMapRefCore<WCGAudioHitRefObj>(WCGGameResCore.instance, WCGSOAudioHitRefSet.assetPath, WCGSOAudioHitRefSet.objName);

    //---------------------->小队技能
    public WCGBaseMapRefCore<WCGTeamSkillRefObj> teamSkillMap = new WCGBaseMapRefCore<WCGTeamSkillRefObj>(WCGGameResCore.instance, WCGSOTeamSkillRefSet.assetPath, WCGSOTeamSkillRefSet.objName);

    public WCGBaseMapRefCore<WCGPriceRefObj> priceMap = new WCGBaseMapRefCore<WCGPriceRefObj>(WCGGameResCore.instance, WCGSOPriceRefSet.assetPath, WCGSOPriceRefSet.objName);

    //---------------------->角色品质
    public WCGBaseMapRefCore<WCGActorQualityRefObj> actorQualityMap = new WCGBaseMapRefCore<WCGActorQualityRefObj>(WCGGameResCore.instance, WCGSOActorQualityRefSet.assetPath, WCGSOActorQualityRefSet.objName);
    //---------------------->商店
    public WCGBaseMapRefCore<LANRARIAShopRefObj> shopMap = new WCGBaseMapRefCore<LANRARIAShopRefObj>(WCGGameResCore.instance, WCGSOShopRefSet.assetPath, WCGSOShopRefSet.objName);
    public WCGBaseMapRefCore<LANRARIAShopRandomRefObj> shopRandomMap = new WCGBaseMapRefCore<LANRARIAShopRandomRefObj>(WCGGameResCore.instance, WCGSOShopRandomRefSet.assetPath, WCGSOShopRandomRefSet.objName);
    public WCGBaseMapRefCore<LANRARIAShopStoreRefObj> shopStoreMap = new WCGBaseMapRefCore<LANRARIAShopStoreRefObj>(WCGGameResCore.instance, WCGSOShopStoreRefSet.assetPath, WCGSOShopStoreRefSet.objName);
    public WCGBaseMapRefCore<LANRARIAShopGoodsRefObj> shopGoodsMap = new WCGBaseMapRefCore<LANRARIAShopGoodsRefObj>(WCGGameResCore.instance, WCGSOShopGoodsRefSet.assetPath, WCGSOShopGoodsRefSet.objName);
    public WCGBaseMapRefCore<LANRARIAShopGridRefObj> shopGridMap = new WCGBaseMapRefCore<LANRARIAShopGridRefObj>(WCGGameResCore.instance, WCGSOShopGridRefSet.assetPath, WCGSOShopGridRefSet.objName);
    public WCGBaseMapRefCore<LANRARIAShopBoxRefObj> shopBoxMap = new WCGBaseMapRefCore<LANRARIAShopBoxRefObj>(WCGGameResCore.instance, WCGSOShopBoxRefSet.assetPath, WCGSOShopBoxRefSet.objName);

    /// <summary>
    /// Not looked up by id in this file. InitGeneral hands its whole list to WCGUniformRefMgr, and
    /// both getUniformRef overloads go through that manager.
    /// </summary>
    public WCGBaseMapRefCore<WCGSOUniformRefObj> uniformMap = new WCGBaseMapRefCore<WCGSOUniformRefObj>(WCGGameResCore.instance, WCGSOUniformRefSet.assetPath, WCGSOUniformRefSet.objName);
    
    //---------------------->道具
    public WCGBaseMapRefCore<WCGItemRefObj> itemMap = new WCGBaseMapRefCore<WCGItemRefObj>(WCGGameResCore.instance, WCGSOItemRefSet.assetPath, WCGSOItemRefSet.objName);

    //---------------------->词条
    public WCGBaseMapRefCore<WCGRuneRefObj> runeMap = new WCGBaseMapRefCore<WCGRuneRefObj>(WCGGameResCore.instance, WCGSORuneRefSet.assetPath, WCGSORuneRefSet.objName);

    //----------------------->刷新
    public WCGBaseMapRefCore<WCGRefreshRefObj> refreshMap = new WCGBaseMapRefCore<WCGRefreshRefObj>(WCGGameResCore.instance, WCGSORefreshRefSet.assetPath, WCGSORefreshRefSet.objName);
    public WCGBaseMapRefCore<WCGSOIconBgkRefObj> iconBgkMap = new WCGBaseMapRefCore<WCGSOIconBgkRefObj>(WCGGameResCore.instance, WCGSOIconBgkRefSet.assetPath, WCGSOIconBgkRefSet.objName);   //个人展示前景背景框

    public WCGBaseMapRefCore<WCGPlayerIconRefObj> playerIconMap = new WCGBaseMapRefCore<WCGPlayerIconRefObj>(WCGGameResCore.instance, WCGSOPlayerIconRefSet.assetPath, WCGSOPlayerIconRefSet.objName);

    //---------------------->副本
    public WCGBaseListRefCore<WCGPVEChapterRefObj> pveChapterMap = new WCGBaseListRefCore<WCGPVEChapterRefObj>(WCGGameResCore.instance, WCGSOPVEChapterRefSet.assetPath, WCGSOPVEChapterRefSet.objName);
    //---------------------->副本关卡
    public WCGBaseListRefCore<WCGPVELevelRefObj> pveLevelMap = new WCGBaseListRefCore<WCGPVELevelRefObj>(WCGGameResCore.instance, WCGSOPVELevelRefSet.assetPath, WCGSOPVELevelRefSet.objName);

    //---------------------->阶品
    public WCGBaseMapRefCore<WCGGradesRefObj> gradesMap = new WCGBaseMapRefCore<WCGGradesRefObj>(WCGGameResCore.instance, WCGSOGradesRefSet.assetPath, WCGSOGradesRefSet.objName);
    //---------------------->排位等级、奖励数据 21.03.01
    public WCGBaseListRefCore<WCGRankingRefObj> rankingMap = new WCGBaseListRefCore<WCGRankingRefObj>(WCGGameResCore.instance, WCGSORankingRefSet.assetPath, WCGSORankingRefSet.objName);
    //---------------------->获得物品
    public WCGBaseMapRefCore<WCGRewardRefObj> rewardMap = new WCGBaseMapRefCore<WCGRewardRefObj>(WCGGameResCore.instance, WCGSORewardRefSet.assetPath, WCGSORewardRefSet.objName);
    //---------------------->轻教
    public WCGBaseMapRefCore<WCGOutCombatTutorialRef> outCombatTutorialMap = new WCGBaseMapRefCore<WCGOutCombatTutorialRef>(WCGGameResCore.instance, WCGSOOutCombatTutorialRefSet.assetPath, WCGSOOutCombatTutorialRefSet.objName);
    public WCGBaseMapRefCore<WCGTutoriaEdgeRef> ocTutorialEdgeMap = new WCGBaseMapRefCore<WCGTutoriaEdgeRef>(WCGGameResCore.instance, WCGSOOCTutorialEdgeRefSet.assetPath, WCGSOOCTutorialEdgeRefSet.objName); //edge
    //---------------------->功能开启
    public WCGBaseMapRefCore<WCGFunctionUnlockRefObj> unlockMap = new WCGBaseMapRefCore<WCGFunctionUnlockRefObj>(WCGGameResCore.instance, WCGSOFunctionUnlockRefSet.assetPath, WCGSOFunctionUnlockRefSet.objName);
    //---------------------->ai
    public WCGBaseMapRefCore<WCGAIRefObj> aiMap = new WCGBaseMapRefCore<WCGAIRefObj>(WCGGameResCore.instance, WCGSOAIRefSet.assetPath, WCGSOAIRefSet.objName);
    //---------------------->玩家等级 + 初始数据
    public WCGBaseMapRefCore<WCGExplevelRefObj> expLevelMap = new WCGBaseMapRefCore<WCGExplevelRefObj>(WCGGameResCore.instance, WCGSOExpLevelRefSet.assetPath, WCGSOExpLevelRefSet.objName);
    public WCGBaseListRefCore<WCGPlayerNameRefObj> playerNameMap = new WCGBaseListRefCore<WCGPlayerNameRefObj>(WCGGameResCore.instance, WCGSOPlayerNameRefSet.assetPath, WCGSOPlayerNameRefSet.objName);
    //---------------------->侦查随机名字
    public WCGBaseListRefCore<WCGDetectorCharacterRefObj> detectorCharacterMap = new WCGBaseListRefCore<WCGDetectorCharacterRefObj>(WCGGameResCore.instance, WCGSODetectorCharacterRefSet.assetPath, WCGSODetectorCharacterRefSet.objName);
    public WCGBaseListRefCore<WCGDetectorPlayerNameRefObj> detectorPlayerNameMap = new WCGBaseListRefCore<WCGDetectorPlayerNameRefObj>(WCGGameResCore.instance, WCGSODetectorPlayerNameRefSet.assetPath, WCGSODetectorPlayerNameRefSet.objName);

    //---------------------->卡牌升级表
    public WCGBaseMapRefCore<WCGCardUpTableRefObj> cardUpTableMap = new WCGBaseMapRefCore<WCGCardUpTableRefObj>(WCGGameResCore.instance, WCGSOCardUpLevelRefSet.assetPath, WCGSOCardUpLevelRefSet.objName);
    //---------------------->任务数据
    public WCGBaseMapRefCore<WCGAddedRewardRefObj> addedRewardMap = new WCGBaseMapRefCore<WCGAddedRewardRefObj>(WCGGameResCore.instance, WCGSOAddedRewardRefSet.assetPath, WCGSOAddedRewardRefSet.objName);
    public WCGBaseMapRefCore<WCGTaskRefObj> taskMap = new WCGBaseMapRefCore<WCGTaskRefObj>(WCGGameResCore.instance, WCGSOTaskRefSet.assetPath, WCGSOTaskRefSet.objName);
    public WCGBaseListRefCore<WCGActivityRefObj> activityMap = new WCGBaseListRefCore<WCGActivityRefObj>(WCGGameResCore.instance, WCGSOActivityRefSet.assetPath, WCGSOActivityRefSet.objName);
   

    //------------20210426
    public WCGBaseMapRefCore<WCGLoadingTipRefObj> loadingTipMap = new WCGBaseMapRefCore<WCGLoadingTipRefObj>(WCGGameResCore.instance, WCGSOLoadingTipRefSet.assetPath, WCGSOLoadingTipRefSet.objName);

    //----------------军团--->0514
    public WCGBaseMapRefCore<WCGGuildLevelRefObj> guildLevelMap = new WCGBaseMapRefCore<WCGGuildLevelRefObj>(WCGGameResCore.instance, WCGSOGuildLevelRefSet.assetPath, WCGSOGuildLevelRefSet.objName); //军团等级
    public WCGBaseMapRefCore<WCGGuildPostRefObj> guildPostMap = new WCGBaseMapRefCore<WCGGuildPostRefObj>(WCGGameResCore.instance, WCGSOGuildPostRefSet.assetPath, WCGSOGuildPostRefSet.objName); //军团职务
    public WCGBaseMapRefCore<WCGGuildIconRefObj> guildIconMap = new WCGBaseMapRefCore<WCGGuildIconRefObj>(WCGGameResCore.instance, WCGSOGuildIconRefSet.assetPath, WCGSOGuildIconRefSet.objName); //军团头像

    //-------------------国家奖励0614
    public WCGBaseMapRefCore<WCGNationalIconRefObj> nationalIconMap = new WCGBaseMapRefCore<WCGNationalIconRefObj>(WCGGameResCore.instance, WCGSONationalIconRefSet.assetPath, WCGSONationalIconRefSet.objName);

    //0921 副本细分难度
    public WCGBaseMapRefCore<WCGDungeonDetailRefObj> dungeonDetailMap = new WCGBaseMapRefCore<WCGDungeonDetailRefObj>(WCGGameResCore.instance, WCGSODungeonDetailRefSet.assetPath, WCGSODungeonDetailRefSet.objName);
    //每日同活跃宝箱ref 0929
    public WCGBaseMapRefCore<WCGTaskActiveBoxRefObj> taskActiveBoxMap = new WCGBaseMapRefCore<WCGTaskActiveBoxRefObj>(WCGGameResCore.instance, WCGSOTaskActiveBoxRefSet.assetPath, WCGSOTaskActiveBoxRefSet.objName);

    //自定义 10.25
    public WCGBaseMapRefCore<WCGCustomBattleRefObj> customBattleMap = new WCGBaseMapRefCore<WCGCustomBattleRefObj>(WCGGameResCore.instance, WCGSOCustomBattleRefSet.assetPath, WCGSOCustomBattleRefSet.objName);

    public WCGBaseMapRefCore<WCGQualifyingRobotRefObj> qualifyingRobotMap = new WCGBaseMapRefCore<WCGQualifyingRobotRefObj>(WCGGameResCore.instance, WCGSOQualifyingRobotRefSet.assetPath, WCGSOQualifyingRobotRefSet.objName);

    //功能开启细分 1024
    public WCGBaseListRefCore<WCGUnlockFuncRefObj> functionUnlockMap = new WCGBaseListRefCore<WCGUnlockFuncRefObj>(WCGGameResCore.instance, WCGSOUnlockFuncRefSet.assetPath, WCGSOUnlockFuncRefSet.objName);
    
    //抽卡 1026
    public WCGBaseMapRefCore<WCGDrawCardRefObj> drawCardMap = new WCGBaseMapRefCore<WCGDrawCardRefObj>(WCGGameResCore.instance, WCGSODrawCardRefSet.assetPath, WCGSODrawCardRefSet.objName);

    //战斗任务0324
    public WCGBaseMapRefCore<WCGBattleTaskRefObj> battleTaskMap = new WCGBaseMapRefCore<WCGBattleTaskRefObj>(WCGGameResCore.instance, WCGSOBattleTaskRefSet.assetPath, WCGSOBattleTaskRefSet.objName);
    //竞技场组合1228
    public WCGBaseListRefCore<WCGEquitableArenaRefObj> equitableArenaMap = new WCGBaseListRefCore<WCGEquitableArenaRefObj>(WCGGameResCore.instance, WCGSOEquitableArenaRefSet.assetPath, WCGSOEquitableArenaRefSet.objName);

    //210218 快捷聊天
    public WCGBaseMapRefCore<WCGQuickMessageRefObj> quickMessageMap = new WCGBaseMapRefCore<WCGQuickMessageRefObj>(WCGGameResCore.instance, WCGSOQuickMessageRefSet.assetPath, WCGSOQuickMessageRefSet.objName);
    public WCGBaseMapRefCore<WCGQuickChatMsgRefObj> quickChatMsgMap = new WCGBaseMapRefCore<WCGQuickChatMsgRefObj>(WCGGameResCore.instance, WCGSOQuickChatMsgRefSet.assetPath, WCGSOQuickChatMsgRefSet.objName);
    public WCGBaseListRefCore<WCGLocalPushRefObj> localPushMap = new WCGBaseListRefCore<WCGLocalPushRefObj>(WCGGameResCore.instance, WCGSOLocalPushRefSet.assetPath, WCGSOLocalPushRefSet.objName);
    
    //----------0304
    public WCGBaseMapRefCore<WCGMatchOpenInfoRefObj> matchBaseInfoMap = new WCGBaseMapRefCore<WCGMatchOpenInfoRefObj>(WCGGameResCore.instance, WCGSOMatchOpenInfoRefSet.assetPath, WCGSOMatchOpenInfoRefSet.objName);
    public WCGBaseMapRefCore<WCGCasualRef> casualRefMap = new WCGBaseMapRefCore<WCGCasualRef>(WCGGameResCore.instance, WCGSOCasualRefSet.assetPath, WCGSOCasualRefSet.objName);
    public WCGBaseMapRefCore<WCGSummonRefObj> summonInfoMap = new WCGBaseMapRefCore<WCGSummonRefObj>(WCGGameResCore.instance, WCGSOSummonRefSet.assetPath, WCGSOSummonRefSet.objName);

    //0312
    public WCGBaseListRefCore<WCGBattleHonorRefObj> battleHonorInfoMap = new WCGBaseListRefCore<WCGBattleHonorRefObj>(WCGGameResCore.instance, WCGSOBattleHonorRefSet.assetPath, WCGSOBattleHonorRefSet.objName);

    public WCGBaseMapRefCore<WCGTeamConfigRefObj> teamConfigMap = new WCGBaseMapRefCore<WCGTeamConfigRefObj>(WCGGameResCore.instance, WCGSOTeamConfigRefSet.assetPath, WCGSOTeamConfigRefSet.objName); //0318
    public WCGBaseMapRefCore<WCGGrowUpProgressRefObj> growUpProgressMap = new WCGBaseMapRefCore<WCGGrowUpProgressRefObj>(WCGGameResCore.instance, WCGSOGrowUpProgressRefSet.assetPath, WCGSOGrowUpProgressRefSet.objName);  //0318
    public WCGBaseMapRefCore<WCGＭatchingRewardRefObj> matchingRewardMap = new WCGBaseMapRefCore<WCGＭatchingRewardRefObj>(WCGGameResCore.instance, WCGSOMatchingRewardRefSet.assetPath, WCGSOMatchingRewardRefSet.objName); //0320
    public WCGBaseListRefCore<WCGAchieveRefObj> achieveMap = new WCGBaseListRefCore<WCGAchieveRefObj>(WCGGameResCore.instance, WCGSOAchieveRefSet.assetPath, WCGSOAchieveRefSet.objName);
    public WCGBaseListRefCore<WCGRemoteEffectRefObj> remoteEffectMap = new WCGBaseListRefCore<WCGRemoteEffectRefObj>(WCGGameResCore.instance, WCGSORemoteEffectRefSet.assetPath, WCGSORemoteEffectRefSet.objName);

    //0513
    public WCGBaseListRefCore<WCGStartUpAdRefObj> startUpAdMap = new WCGBaseListRefCore<WCGStartUpAdRefObj>(WCGGameResCore.instance, WCGSOStartUpAdRefSet.assetPath, WCGSOStartUpAdRefSet.objName);

    public WCGBaseListRefCore<LANRARIAServerGoodsRefObj> serverGoodsMap = new WCGBaseListRefCore<LANRARIAServerGoodsRefObj>(WCGGameResCore.instance, WCGSOServerGoodsRefSet.assetPath, WCGSOServerGoodsRefSet.objName);

    //0620 玩家版本信息
    public WCGBaseMapRefCore<WCGVersionUpRewardRefObj> versionUpRewardMap = new WCGBaseMapRefCore<WCGVersionUpRewardRefObj>(WCGGameResCore.instance, WCGSOVersionUpRewardRefSet.assetPath, WCGSOVersionUpRewardRefSet.objName);
    /// <summary>
    /// Both skin tables are flattened in InitGeneral, given to every actor entry, and also cached
    /// behind skinList and SkinPropertyList.
    /// </summary>
    public WCGBaseMapRefCore<WCGSkinRefObj> skinMap = new WCGBaseMapRefCore<WCGSkinRefObj>(WCGGameResCore.instance, WCGSOSkinRefSet.assetPath, WCGSOSkinRefSet.objName);
    public WCGBaseMapRefCore<WCGSkinPropertyRefObj> skinPropertMap = new WCGBaseMapRefCore<WCGSkinPropertyRefObj>(WCGGameResCore.instance, WCGSOSkinPropertyRefSet.assetPath, WCGSOSkinPropertyRefSet.objName);

    //------20210609
    public WCGBaseListRefCore<WCGBattleRemarkRefObj> battleRemarkMap = new WCGBaseListRefCore<WCGBattleRemarkRefObj>(WCGGameResCore.instance, WCGSOBattleRemarkRefSet.assetPath, WCGSOBattleRemarkRefSet.objName);
    public WCGBaseListRefCore<WCGControlStateRefObj> controlStateMap = new WCGBaseListRefCore<WCGControlStateRefObj>(WCGGameResCore.instance, WCGSOControlStateRefSet.assetPath, WCGSOControlStateRefSet.objName);

    //------20210621
    public WCGBaseListRefCore<WCGTutorialEffectGroupRef> tutorialEffectGroupMap = new WCGBaseListRefCore<WCGTutorialEffectGroupRef>(WCGGameResCore.instance, WCGSOTutorialEffectGroupRefSet.assetPath, WCGSOTutorialEffectGroupRefSet.objName);

    //---------------------->everything is begin here
    public WCGRefCoreMgr()
    {
        // Only tables added here are started by InitAllRefCore; a field declared above but left
        // out of this list is never initialized by it. The add order is the order in which init
        // calls are issued. It is not necessarily the order in which they finish, because each
        // table reports back through a callback.
        _m_lLoadList = new List<_IWCGInitRefObj>();
        

        // Entries are stored as _IWCGInitRefObj, so map cores and list cores share this one list
        // and the same init call.
        _m_lLoadList.Add(actorMap);

        _m_lLoadList.Add(raceMap);

        _m_lLoadList.Add(skillMap);

        _m_lLoadList.Add(buffMap);

        _m_lLoadList.Add(effectMap);
        _m_lLoadList.Add(posEffectMap);

        _m_lLoadList.Add(mapMap);

        _m_lLoadList.Add(bulletMap);

        _m_lLoadList.Add(sfxMap);

        // Must stay queued, because InitGeneral reads id 1000 from this table as soon as all steps
        // are done.
        _m_lLoadList.Add(generalMap);

        _m_lLoadList.Add(propertyMap);

        _m_lLoadList.Add(battleResMap);
        _m_lLoadList.Add(attackTypeMap);
        _m_lLoadList.Add(defenceTypeMap);
        _m_lLoadList.Add(spTypeMap);

        _m_lLoadList.Add(dungeonMap);
        _m_lLoadList.Add(teamPropertyMap);

        _m_lLoadList.Add(audioMap);
        _m_lLoadList.Add(hitAudioMap);

        _m_lLoadList.Add(teamSkillMap);
        _m_lLoadList.Add(priceMap);

        _m_lLoadList.Add(actorQualityMap);
        _m_lLoadList.Add(playerIconMap);
        //商店
        _m_lLoadList.Add(shopMap);
        _m_lLoadList.Add(shopRandomMap);
        _m_lLoadList.Add(shopStoreMap);
        _m_lLoadList.Add(shopGoodsMap);
        _m_lLoadList.Add(shopGridMap);
        _m_lLoadList.Add(shopBoxMap);

        _m_lLoadList.Add(uniformMap);

        _m_lLoadList.Add(itemMap);
        _m_lLoadList.Add(iconBgkMap);

        _m_lLoadList.Add(gradesMap);
        _m_lLoadList.Add(rankingMap);
        _m_lLoadList.Add(outCombatTutorialMap);
        _m_lLoadList.Add(ocTutorialEdgeMap);
        _m_lLoadList.Add(unlockMap);

        _m_lLoadList.Add(pveChapterMap);
        _m_lLoadList.Add(pveLevelMap);
        _m_lLoadList.Add(rewardMap);
        _m_lLoadList.Add(aiMap);
        _m_lLoadList.Add(expLevelMap);
        _m_lLoadList.Add(playerNameMap);
        _m_lLoadList.Add(detectorCharacterMap);
        _m_lLoadList.Add(detectorPlayerNameMap);
        // Card-up rows and actor quality rows (queued earlier) must be loaded, since InitGeneral
        // passes them to each actor's initData.
        _m_lLoadList.Add(cardUpTableMap);
        _m_lLoadList.Add(taskMap);

        _m_lLoadList.Add(activityMap);

        _m_lLoadList.Add(loadingTipMap);
        _m_lLoadList.Add(guildLevelMap);
        _m_lLoadList.Add(guildPostMap);
        _m_lLoadList.Add(guildIconMap);

        _m_lLoadList.Add(nationalIconMap);
        _m_lLoadList.Add(customBattleMap);
        
        _m_lLoadList.Add(dungeonDetailMap);

        _m_lLoadList.Add(taskActiveBoxMap);

        _m_lLoadList.Add(functionUnlockMap);

        _m_lLoadList.Add(drawCardMap);
        _m_lLoadList.Add(battleTaskMap);

        _m_lLoadList.Add(equitableArenaMap);

        _m_lLoadList.Add(quickMessageMap);
        _m_lLoadList.Add(quickChatMsgMap);

        _m_lLoadList.Add(localPushMap);
        _m_lLoadList.Add(matchBaseInfoMap);
        _m_lLoadList.Add(battleHonorInfoMap);
        _m_lLoadList.Add(summonInfoMap);

        _m_lLoadList.Add(teamConfigMap);
        _m_lLoadList.Add(growUpProgressMap);
        _m_lLoadList.Add(casualRefMap);
        _m_lLoadList.Add(achieveMap);
        _m_lLoadList.Add(remoteEffectMap);
        _m_lLoadList.Add(startUpAdMap);

        _m_lLoadList.Add(serverGoodsMap);
        _m_lLoadList.Add(versionUpRewardMap);
        _m_lLoadList.Add(playerResMap);
        // The skin property table and the skin table both feed every actor in InitGeneral, so both
        // need to be in this list.
        _m_lLoadList.Add(skinPropertMap);
        _m_lLoadList.Add(skinMap);
        _m_lLoadList.Add(battleRemarkMap);
        _m_lLoadList.Add(controlStateMap);
        _m_lLoadList.Add(tutorialEffectGroupMap);
    }

    //---------------------->Everthings is begin from boot Scene
    public void InitAllRefCore(Action _completeCall)
    {
        // Set before any load begins, so isInited already reads true while tables are still
        // loading or after one has failed.
        _m_bIsInit = true;
        
        // The counter is told the table count and given to each table as its success callback. The
        // delegates registered with regAllDoneDelegate are the work to run once every step is
        // done.
        GarvaFen.ALStepCounter sc = new GarvaFen.ALStepCounter();
        // Read once; this snapshot is both the counter total and the loop bound.
        int maxInitAction = _m_lLoadList.Count;
        // With no queued tables, no init would ever call addDoneStepCount, so the caller's
        // callback runs at once. InitGeneral is skipped on this path, which leaves general and
        // every cached list null.
        if (maxInitAction == 0)
        {
            _completeCall();
            return;
        }
        // The total equals the number of queued tables. For example, with 3 queued tables the
        // third addDoneStepCount call completes the count.
        sc.chgTotalStepCount(maxInitAction);

        // Registered before _completeCall. Keep this order so the caller's callback is not placed
        // ahead of the pass that sets general and the cached lists.
        sc.regAllDoneDelegate(InitGeneral);
        sc.regAllDoneDelegate(_completeCall);

        // Every init is started in one loop without waiting between tables. The counter, not the
        // loop, decides when loading is finished.
        for (int i = 0; i < maxInitAction; i++)
        {
            // Success is reported through sc.addDoneStepCount and failure through _onRefInitFail.
            // The failure handler does not touch the counter, so a table that only reports failure
            // never adds its step, and the registered delegates, InitGeneral included, cannot
            // complete through it.
            _m_lLoadList[i].init(sc.addDoneStepCount, _onRefInitFail);
        }
    }

    //---------------------->数据初始化失败
    protected void _onRefInitFail(Type _class)
    {
        // A null type still produces the message, with the literal "unkown" put in the {0} slot in
        // place of a class name.
        if (_class == null)
        {
            WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("Init Game Res {0} Fail!", "unkown"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"), null);
            return;
        }
        // Formats the failing table's Type via ToString into the translated template and shows it
        // with one translated confirm button and a null button callback. Loading is neither
        // retried nor cancelled here.
        WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("Init Game Res {0} Fail!", _class.ToString()), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"), null);
        return;
    }

    //210114 优化快捷聊天
    private List<WCGQuickMessageRefObj> _m_lAllMessageList;
    /// <summary>
    /// This property and the list properties below return fields assigned only in InitGeneral. Each
    /// is null before that pass and is reassigned if InitGeneral runs again.
    /// </summary>
    public List<WCGQuickMessageRefObj> allMessageList
    {
        get { return this._m_lAllMessageList; }
    }

    //每日活跃宝箱
    private List<WCGTaskActiveBoxRefObj> _m_lActivityBoxRefList;
    public List<WCGTaskActiveBoxRefObj> activityBoxRefList
    {
        get { return this._m_lActivityBoxRefList; }
    }

    private List<WCGTutoriaEdgeRef> _m_lTutorialEdgeList;
    public List<WCGTutoriaEdgeRef> tutorialEdgeList
    {
        get { return _m_lTutorialEdgeList; }
    }

    //自定义 10.25
    private List<WCGCustomBattleRefObj> _m_lCustomBattleList;
    public List<WCGCustomBattleRefObj> customBattleList
    {
        get { return _m_lCustomBattleList; }
    }

    //0519
    private List<WCGLoadingTipRefObj> _m_lLoadingTipRefList;
    public List<WCGLoadingTipRefObj> loadingTipRefList
    {
        get { return _m_lLoadingTipRefList; }
    }

    //0614 随机轻教
    private List<WCGOutCombatTutorialRef> _m_lOutCombatTutorialList;
    public List<WCGOutCombatTutorialRef> outCombatTutorialList
    {
        get { return _m_lOutCombatTutorialList; }
    }

    //0625
    private List<WCGGrowUpProgressRefObj> _m_lGroupUpProgressList;
    public List<WCGGrowUpProgressRefObj> groupUpProgressList
    {
        get { return _m_lGroupUpProgressList; }
    }

    //0705 npc派遣条件要用---------->
    private List<WCGDefenceTypeRefObj> _m_lDefenceRefList;
    public List<WCGDefenceTypeRefObj> defenceRefList
    {
        get { return _m_lDefenceRefList;}
    }

    private List<WCGAttackTypeRefObj> _m_lAtkRefList;
    public List<WCGAttackTypeRefObj> atkRefList
    {
        get { return _m_lAtkRefList; }
    }

    private List<WCGRaceRefObj> _m_lRaceList;
    /// <summary>
    /// Assigned after each race has received initRaceTypeActorList, and built from the same
    /// raceMap.
    /// </summary>
    public List<WCGRaceRefObj> raceList
    {
        get { return _m_lRaceList; }
    }
    //<---------------

    //0727 获取小队配置表
    private List<WCGTeamConfigRefObj> _m_lTeamConfigList;
    public List<WCGTeamConfigRefObj> teamConfigList
    {
        get { return this._m_lTeamConfigList; }
    }

    //0820
    private List<WCGExplevelRefObj> _m_lExpLevelRefList;
    /// <summary>
    /// getPlayerLevelMax scans this list, so that method must not be called before InitGeneral.
    /// </summary>
    public List<WCGExplevelRefObj> expLevelRefList
    {
        get { return this._m_lExpLevelRefList; }
    }

    //0820
    private List<WCGGradesRefObj> _m_lGradesRefList;
    /// <summary>
    /// Also the source for the legend grade id, which is computed right after this list is
    /// assigned.
    /// </summary>
    public List<WCGGradesRefObj> gradesRefList
    {
        get { return this._m_lGradesRefList; }
    }

    //0821
    private long _m_lLegendGradeId;
    
    private List<WCGGuildIconRefObj> _m_lGuildIconList;
    public List<WCGGuildIconRefObj> guildIconList
    {
        get { return this._m_lGuildIconList; }
    }

    private List<WCGNationalIconRefObj> _m_lNationalIconList;
    public List<WCGNationalIconRefObj> nationalIconList
    {
        get { return _m_lNationalIconList; }
    }

    private List<WCGDungeonRefObj> _m_lDungeonRefList;
    public List<WCGDungeonRefObj> dungeonRefList
    {
        get { return this._m_lDungeonRefList; }
    }

    private List<WCGPlayerIconRefObj> _m_lPlayerIconList;
    public List<WCGPlayerIconRefObj> playerIconList
    {
        get { return this._m_lPlayerIconList; }
    }

    private List<WCGSOIconBgkRefObj> _m_lIconBgkList;
    public List<WCGSOIconBgkRefObj> iconBgkList
    {
        get { return this._m_lIconBgkList; }
    }

    private List<WCGVersionUpRewardRefObj> _m_lVersionUpRewardList;
    public List<WCGVersionUpRewardRefObj> VersionUpRewardList
    {
        get { return this._m_lVersionUpRewardList; }
    }

    private List<WCGSkinPropertyRefObj> _m_lSkinPropertyList;
    public List<WCGSkinPropertyRefObj> SkinPropertyList
    {
        get { return _m_lSkinPropertyList; }
    }

    private List<WCGSkinRefObj> _m_lSkinList;
    public List<WCGSkinRefObj> skinList
    {
        get { return _m_lSkinList; }
    }

    //---------------------->12.9
    #region init into general
    void InitGeneral()
    {
        // The shared general entry is always looked up by the fixed id 1000 in generalMap.
        general = generalMap.getRef(1000); //通用refCore id写死了。。1000

        // Initialized at this point, after every queued table, including hitAudioMap, has reported
        // done.
        WCGHitAudioMgr.instance.init();

        // Both skin lists are built once, and the same list objects are handed to every actor
        // instead of being rebuilt per actor.
        List<WCGSkinPropertyRefObj> allSkinPropertyList = skinPropertMap.makeNewAllRefList();
        List<WCGSkinRefObj> allSkinRefList = skinMap.makeNewAllRefList();
        
        // Each actor receives its card-up row, looked up by card_up_id, and its quality row,
        // looked up by the quality value cast to int. It is then given the skin property and skin
        // lists. Null entries are skipped.
        actorMap.dealAllRef((_actorRef) =>
        {
            if (_actorRef == null)
                return;

            _actorRef.initData(cardUpTableMap.getRef(_actorRef.card_up_id), actorQualityMap.getRef((int)_actorRef.quality));
            _actorRef.addSkinPropertyRefInfo(allSkinPropertyList);
            
            _actorRef.addSkinRefInfo(allSkinRefList);
        });

        // Called after the actor pass, so any actor data it reads has already been filled in.
        WCGSingleton<WCGCharacterDetermineMgr>.instance.init();
        // Built after the actor pass, so the races below receive actors that have already had
        // initData and skin data applied.
        List<WCGActorRefObj> allActorList = actorMap.makeNewAllRefList();

        raceMap.dealAllRef((_raceRef) =>
        {
            if (_raceRef == null)
                return;

            // Each race gets the full actor list. getBattleRaceActors later asks the race for its
            // actors of one type.
            _raceRef.initRaceTypeActorList(allActorList);
        });
        
        // From here, tables are flattened into the cached lists behind the properties declared
        // above, using their contents at the moment all loads have reported done.
        _m_lAllMessageList = WCGSingleton<WCGRefCoreMgr>.instance.quickMessageMap.makeNewAllRefList();
        _m_lActivityBoxRefList = WCGSingleton<WCGRefCoreMgr>.instance.taskActiveBoxMap.makeNewAllRefList();
        _m_lTutorialEdgeList = WCGSingleton<WCGRefCoreMgr>.instance.ocTutorialEdgeMap.makeNewAllRefList();
        _m_lCustomBattleList = WCGSingleton<WCGRefCoreMgr>.instance.customBattleMap.makeNewAllRefList();
        _m_lLoadingTipRefList = WCGSingleton<WCGRefCoreMgr>.instance.loadingTipMap.makeNewAllRefList();
        _m_lOutCombatTutorialList = WCGSingleton<WCGRefCoreMgr>.instance.outCombatTutorialMap.makeNewAllRefList();
        _m_lGroupUpProgressList = WCGSingleton<WCGRefCoreMgr>.instance.growUpProgressMap.makeNewAllRefList();
       
        _m_lDefenceRefList = WCGSingleton<WCGRefCoreMgr>.instance.defenceTypeMap.makeNewAllRefList();
        _m_lAtkRefList = WCGSingleton<WCGRefCoreMgr>.instance.attackTypeMap.makeNewAllRefList();
        _m_lRaceList = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.makeNewAllRefList();
        
        _m_lTeamConfigList = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigMap.makeNewAllRefList();
        _m_lExpLevelRefList = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.makeNewAllRefList();
        _m_lGradesRefList = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.makeNewAllRefList();
        // Must follow the assignment of _m_lGradesRefList on the previous line, because
        // _getLegendGradeId scans that field. Moved earlier on the first pass, it would read a
        // null list and throw.
        _m_lLegendGradeId = _getLegendGradeId();

        _m_lGuildIconList = WCGSingleton<WCGRefCoreMgr>.instance.guildIconMap.makeNewAllRefList();
        _m_lNationalIconList = WCGSingleton<WCGRefCoreMgr>.instance.nationalIconMap.makeNewAllRefList();
        _m_lDungeonRefList = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.makeNewAllRefList();
        _m_lPlayerIconList = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.makeNewAllRefList();
        _m_lIconBgkList = WCGSingleton<WCGRefCoreMgr>.instance.iconBgkMap.makeNewAllRefList();
        _m_lVersionUpRewardList = WCGSingleton<WCGRefCoreMgr>.instance.versionUpRewardMap.makeNewAllRefList();
        _m_lSkinPropertyList = WCGSingleton<WCGRefCoreMgr>.instance.skinPropertMap.makeNewAllRefList();
        _m_lSkinList = WCGSingleton<WCGRefCoreMgr>.instance.skinMap.makeNewAllRefList();

        // Hands the uniform table to WCGUniformRefMgr as a list. Both getUniformRef overloads go
        // through that manager, so they rely on this call having run.
        WCGUniformRefMgr.instance.init(uniformMap.makeNewAllRefList()); //12.10 二合一奖励... uniform也要在这里获取需要的值（不知道为什么以前不用。。。）
    }
    #endregion

    #region 获取相应的职业类的角色
    /// <summary>
    /// Returns null when raceMap has no entry for _raceId. Otherwise it returns the race's actors
    /// of the given type, drawn from the list the race received in InitGeneral.
    /// </summary>
    public List<WCGActorRefObj> getBattleRaceActors(long _raceId, EWCGActorType _actorType)
    {
        WCGRaceRefObj _raceRef = raceMap.getRef(_raceId);
        if (_raceRef == null)
            return null;

        return _raceRef.getActorList(_actorType);
    }
    #endregion

    /// <summary>
    /// Forwards to WCGUniformRefMgr, which is filled only at the end of InitGeneral.
    /// </summary>
    public WCGSOUniformRefObj getUniformRef(EWCGItemType _itemType, long _subId)
    {
        return WCGUniformRefMgr.instance.getUniformRef(_itemType, _subId);
    }

    public WCGSOUniformRefObj getUniformRef(EWCGItemType _itemType, EWCGCurrency _currencyType)
    {
        // The currency enum is cast to int and used where the other overload passes a sub id.
        return WCGUniformRefMgr.instance.getUniformRef(_itemType, (int)_currencyType);
    }

    #region player
    /// <summary>
    /// Returns the largest level in the cached exp-level list; for example, rows with levels 1, 2
    /// and 60 give 60. Because the scan starts from 0, an empty list gives 0. Calling this before
    /// InitGeneral throws, because the list is still null.
    /// </summary>
    public int getPlayerLevelMax()
    {
        int _max = 0;

        for (int i = 0; i < _m_lExpLevelRefList.Count; i++)
        {
            if (_m_lExpLevelRefList[i].level > _max)
                _max = _m_lExpLevelRefList[i].level;
        }

        return _max;
    }
    #endregion

    #region player grade
    /// <summary>
    /// Returns the highest grade id among the loaded grades, which InitGeneral caches as the legend
    /// grade; for example, ids 3, 7 and 5 give 7. Starting from 0 means an empty table, or one with
    /// only negative ids, yields 0.
    /// </summary>
    private long _getLegendGradeId()
    {
        long _max = 0;

        for (int i = 0; i < _m_lGradesRefList.Count; i++)
        {
            if (_m_lGradesRefList[i].id > _max)
                _max = _m_lGradesRefList[i].id;
        }

        return _max;
    }

    /// <summary>
    /// An exact match against the cached id. With an empty grades table, or before InitGeneral, the
    /// cached value is 0, so grade id 0 would count as legend.
    /// </summary>
    public bool isLegendGrade(long _gradeId)
    {
        return _gradeId == _m_lLegendGradeId;
    }
    #endregion

    #region 获取排位段位

    /// <summary>
    /// Scans rankingMap.refList in order for the first entry whose inclusive range
    /// ranking..max_ranking contains _rank. For example, rows 1-10 and 11-50 map rank 10 to the
    /// first row and rank 11 to the second, while rank 51 returns null. Overlapping ranges resolve
    /// to the earliest row.
    /// </summary>
    public WCGRankingRefObj getRankRefByRank(int _rank)
    {
        WCGRankingRefObj _match = null;

        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.rankingMap.refList.Count; i++)
        {
            _match = WCGSingleton<WCGRefCoreMgr>.instance.rankingMap.refList[i];
            // A null slot is skipped rather than ending the search.
            if (_match == null)
                continue;

            if (_rank >= _match.ranking && _rank <= _match.max_ranking)
                return _match;
        }

        // Reached when no row covers the rank, including when the list is empty.
        return null;
    }
    #endregion
}
