/*
 * Provides a shared shop manager fixed to the ARENA shop type, created on first access to
 * instance; all shop behaviour is inherited from LANRARIACommonShopMgr.
 */
using UnityEngine;

public class LANRARIAArenaShopMgr : LANRARIACommonShopMgr
{
    static LANRARIAArenaShopMgr _g_instance = null;

    public LANRARIAArenaShopMgr(EWCGShopType _shopType)
        :base( _shopType )
    {
    }

    public static LANRARIAArenaShopMgr instance { 
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new LANRARIAArenaShopMgr(EWCGShopType.ARENA);
            }

            return _g_instance;
        }
    }
}
