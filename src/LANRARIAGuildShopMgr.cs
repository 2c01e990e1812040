/*
 * Shared shop manager fixed to the GUILD shop type, created on first access to instance; all
 * behaviour is inherited from LANRARIACommonShopMgr.
 */
using UnityEngine;

public class LANRARIAGuildShopMgr : LANRARIACommonShopMgr
{
    static LANRARIAGuildShopMgr _g_instance = null;

    public LANRARIAGuildShopMgr(EWCGShopType _shopType)
        :base( _shopType )
    {
    }

    public static LANRARIAGuildShopMgr instance {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new LANRARIAGuildShopMgr(EWCGShopType.GUILD);
            }

            return _g_instance;
        }
    }
}
