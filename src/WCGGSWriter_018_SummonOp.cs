/*
 * Builds summon-slot request objects from OBLANOR.p018_SummonOp. Most of them identify a slot by
 * an int position, and each returns a new request without sending it.
 */
using OBLANOR.p018_SummonOp;
using Common;

public static class WCGGSWriter_018_SummonOp
{

    
    public static OBLANOR_018_001_ReqSummonList make_001_ReqSummonList()
    {
        OBLANOR_018_001_ReqSummonList retS = new OBLANOR_018_001_ReqSummonList();
        return retS;
    }


    public static OBLANOR_018_002_ReqUnlockSummon make_002_ReqUnlockSummon(int _pos)
    {
        OBLANOR_018_002_ReqUnlockSummon retS = new OBLANOR_018_002_ReqUnlockSummon();
        retS.setPos( _pos );
        return retS;
    }


    /// <summary>
    /// _diamond is written as the cost diamond count, so the caller supplies that amount; it is not
    /// computed or checked here.
    /// </summary>
    public static OBLANOR_018_003_ReqAkeyOpenSummon make_003_ReqAkeyOpenSummon(int _pos, int _diamond)
    {
        OBLANOR_018_003_ReqAkeyOpenSummon retS = new OBLANOR_018_003_ReqAkeyOpenSummon();
        retS.setPos( _pos );
        retS.setCostDiamondCount(_diamond);

		return retS;
    }


    public static OBLANOR_018_004_ReqOpenSummon make_004_ReqOpenSummon(int _pos)
    {
        OBLANOR_018_004_ReqOpenSummon retS = new OBLANOR_018_004_ReqOpenSummon();
        retS.setPos( _pos );
        return retS;
    }


    /// <summary>
    /// The speed-up item count is fixed at 1 whatever the arguments, so a request built here names
    /// exactly one speed-up item.
    /// </summary>
    public static OBLANOR_018_006_ReqSpeedUpSummon make_006_ReqSpeedUpSummon(int _pos, long _itemId)
    {
        OBLANOR_018_006_ReqSpeedUpSummon retS = new OBLANOR_018_006_ReqSpeedUpSummon();
        retS.setPos(_pos);
        retS.setSpeedUpItemId(_itemId);
        retS.setSpeedUpItemCount(1);
        return retS;
    }


    /// <summary>
    /// Two positions are sent: _unlockPos through setUnlockPos and _pausePos through setPausePos.
    /// </summary>
    public static OBLANOR_018_007_ReqChgUnlockSummon make_007_ReqChgUnlock(int _unlockPos, int _pausePos)
    {
        OBLANOR_018_007_ReqChgUnlockSummon retS = new OBLANOR_018_007_ReqChgUnlockSummon();
        retS.setUnlockPos(_unlockPos);
        retS.setPausePos(_pausePos);
        return retS;
    }


    public static OBLANOR_018_008_ReqRefreshSummon make_008_ReqRefreshSummon()
    {
        OBLANOR_018_008_ReqRefreshSummon retS = new OBLANOR_018_008_ReqRefreshSummon();
        return retS;
    }

}
