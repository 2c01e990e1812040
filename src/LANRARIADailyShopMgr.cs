/*
 * Shared manager for the DAILY shop type, created on first access. It also copies the shop's
 * CountdownTime into a local push object; that value is absolute on the realtimeSinceStartup
 * clock, or 0 when there is no countdown.
 */
using UnityEngine;

public class LANRARIADailyShopMgr : LANRARIACommonShopMgr
{
    static LANRARIADailyShopMgr _g_instance = null;

    public LANRARIADailyShopMgr(EWCGShopType _shopType)
        :base( _shopType )
    {
    }

    public static LANRARIADailyShopMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new LANRARIADailyShopMgr(EWCGShopType.DAILY);
            }

            return _g_instance;
        }
    }

    public void FillPushDataByDailyShopRefresh( WCGLocalPushObj _pushObj )
    {
        if (_pushObj == null) { return; }

        _pushObj.SetPushTime( CountdownTime );
    }
}
