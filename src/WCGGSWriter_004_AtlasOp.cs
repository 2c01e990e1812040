/*
 * Builds outgoing card requests: listing, combining, buying chips, single-card lookup, level
 * upgrades, and upgrade-queue and timer operations. Each static method creates a new message,
 * copies its arguments through setters and returns it, holding no state, so calls can be made in
 * any order.
 */
using OBLANOR.p004_AtlasOp;


public static class WCGGSWriter_004_AtlasOp
{

    /// <summary>
    /// 生成请求卡片一览
    /// </summary>
    /// <returns>请求卡片一览</returns>
    public static OBLANOR.p004_AtlasOp.OBLANOR_004_001_ReqCardList make_001_ReqCardList()
    {
        // The card list request sets no field.
        OBLANOR.p004_AtlasOp.OBLANOR_004_001_ReqCardList p1 = new OBLANOR.p004_AtlasOp.OBLANOR_004_001_ReqCardList();

        return p1;
    }

    /// <summary>
    /// 生成请求卡片合成
    /// </summary>
    /// <returns>请求卡片合成</returns>
    public static OBLANOR.p004_AtlasOp.OBLANOR_004_003_ReqCombineCard make_003_ReqCombineCard(long _cardId)
    {
        OBLANOR.p004_AtlasOp.OBLANOR_004_003_ReqCombineCard p3 = new OBLANOR.p004_AtlasOp.OBLANOR_004_003_ReqCombineCard();

        // The id names the card to combine and is copied unchanged.
        p3.setCardId(_cardId);

        return p3;
    }

    /// <summary>
    /// 生成请求购买卡片碎片
    /// </summary>
    /// <returns>请求购买卡片碎片</returns>
    public static OBLANOR.p004_AtlasOp.OBLANOR_004_004_ReqBuyCardChip make_004_ReqBuyCardChip(long _cardId, int _buyNum, bool _isUseGem)
    {
        OBLANOR.p004_AtlasOp.OBLANOR_004_004_ReqBuyCardChip p4 = new OBLANOR.p004_AtlasOp.OBLANOR_004_004_ReqBuyCardChip();

        // Card id, count and gem flag are all copied unchanged. _buyNum is not checked, so zero or
        // negative counts are passed on as given.
        p4.setCardId(_cardId);
        p4.setBuyNum(_buyNum);
        p4.setIsUseGem(_isUseGem);

        return p4;
    }

    /// <summary>
    /// 生成请求查询单卡信息
    /// </summary>
    /// <returns>请求查询单卡信息</returns>
    public static OBLANOR.p004_AtlasOp.OBLANOR_004_005_ReqGetOneCardInfo make_005_ReqGetOneCardInfo(long _cardId)
    {
        OBLANOR.p004_AtlasOp.OBLANOR_004_005_ReqGetOneCardInfo p5 = new OBLANOR.p004_AtlasOp.OBLANOR_004_005_ReqGetOneCardInfo();

        // Same single-field shape as the combine request.
        p5.setCardId(_cardId);

        return p5;
    }

    /// <summary>
    /// 生成请求卡片升级的协议
    /// </summary>
    /// <param name="_cardId"></param>
    public static OBLANOR.p004_AtlasOp.OBLANOR_004_006_ReqUpgradeCardLevel make_006_ReqUpgradeCardLevel(long _cardId)

    {
        OBLANOR.p004_AtlasOp.OBLANOR_004_006_ReqUpgradeCardLevel p6 = new OBLANOR.p004_AtlasOp.OBLANOR_004_006_ReqUpgradeCardLevel();
        // Only the card id is set; no target level is passed.
        p6.setCardId(_cardId);
        return p6;
    }

    /// <summary>
    /// 生成请求购买升级队列
    /// </summary>
    public static OBLANOR.p004_AtlasOp.OBLANOR_004_007_ReqBuyCardUpQueue make_007_ReqBuyCardUpQueue()
    {
        // The queue purchase carries no card id; no field is set.
        OBLANOR.p004_AtlasOp.OBLANOR_004_007_ReqBuyCardUpQueue p7 = new OBLANOR.p004_AtlasOp.OBLANOR_004_007_ReqBuyCardUpQueue();
        return p7;
    }

    /// <summary>
    /// 生成请求减少升卡时间
    /// </summary>
    /// <param name="_cardId"></param>
    public static OBLANOR.p004_AtlasOp.OBLANOR_004_008_ReqReduceCardUpNeedTime make_008_ReqReduceCardUpNeedTime(long _cardId)
    {
        OBLANOR.p004_AtlasOp.OBLANOR_004_008_ReqReduceCardUpNeedTime p8 = new OBLANOR.p004_AtlasOp.OBLANOR_004_008_ReqReduceCardUpNeedTime();
        // The card id goes through setCardid, with a lower-case d, unlike setCardId in the earlier
        // factories; the check request below uses the same setter.
        p8.setCardid(_cardId);
        return p8;
    }

    /// <summary>
    /// 生成请求查询卡片可升级情况
    /// </summary>
    /// <param name="_cardId"></param>
    public static OBLANOR.p004_AtlasOp.OBLANOR_004_009_ReqCheckCardsCanUpgrade make_009_ReqCheckCardsCanUpgrade(long _cardId)
    {
        OBLANOR.p004_AtlasOp.OBLANOR_004_009_ReqCheckCardsCanUpgrade p9 = new OBLANOR.p004_AtlasOp.OBLANOR_004_009_ReqCheckCardsCanUpgrade();
        p9.setCardid(_cardId);
        return p9;
    }
}
