/*
 * Shared shop manager fixed to the GIFT shop type, created on first access to instance; all
 * behaviour is inherited from LANRARIACommonShopMgr.
 */
using UnityEngine;

public class LANRARIAGiftShopMgr : LANRARIACommonShopMgr
{
    static LANRARIAGiftShopMgr _g_instance = null;

    public LANRARIAGiftShopMgr(EWCGShopType _shopType)
        :base( _shopType )
    {
    }

    public static LANRARIAGiftShopMgr instance { 
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new LANRARIAGiftShopMgr(EWCGShopType.GIFT);
            }

            return _g_instance;
        }
    }

}
