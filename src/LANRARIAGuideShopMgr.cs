/*
 * Shared shop manager fixed to the GUIDE shop type, created on first access to instance; all
 * behaviour is inherited from LANRARIACommonShopMgr.
 */
using UnityEngine;

public class LANRARIAGuideShopMgr : LANRARIACommonShopMgr
{
    static LANRARIAGuideShopMgr _g_instance = null;

    public LANRARIAGuideShopMgr(EWCGShopType _shopType)
        :base( _shopType )
    {
    }

    public static LANRARIAGuideShopMgr instance {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new LANRARIAGuideShopMgr(EWCGShopType.GUIDE);
            }

            return _g_instance;
        }
    }
}
