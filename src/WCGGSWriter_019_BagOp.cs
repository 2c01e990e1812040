/*
 * Builds bag-item request objects from OBLANOR.p019_BagItemOp; make_019_003_ReqBagUseItem is the
 * only factory that carries a list.
 */
using System.Collections.Generic;




using OBLANOR.p019_BagItemOp;
using Common;

public static class WCGGSWriter_019_BagOp
{

    
    public static OBLANOR_019_001_ReqBagItemList make_019_001_ReqBagItemList()
    {
        OBLANOR_019_001_ReqBagItemList retS = new OBLANOR_019_001_ReqBagItemList();
        return retS;
    }


    /// <summary>
    /// _sellCount goes to setItemCount, the same setter the use-item request uses for its count.
    /// </summary>
    public static OBLANOR_019_002_ReqBagSellItem make_019_002_ReqBagSellItem(long _itemId, long _sellCount)
    {
        OBLANOR_019_002_ReqBagSellItem retS = new OBLANOR_019_002_ReqBagSellItem();
        retS.setItemId( _itemId);
        retS.setItemCount( _sellCount );
        return retS;
    }


    public static OBLANOR_019_003_ReqBagUseItem make_019_003_ReqBagUseItem(long _itemId, long _count, List<int> _selectedIdxList)
    {
        OBLANOR_019_003_ReqBagUseItem retS = new OBLANOR_019_003_ReqBagUseItem();
        retS.setItemId( _itemId );
        retS.setItemCount( _count );
        // A null index list is allowed and adds nothing. Otherwise the indexes are appended in
        // list order and duplicates are kept; for example, [2, 0] adds 2 and then 0.
        if( _selectedIdxList != null )
        {
            for( int i=0;i<_selectedIdxList.Count; ++i )
            {
                retS.addSelectedIdx( _selectedIdxList[ i ] );
            }
        }
        return retS;
    }


    public static OBLANOR_019_006_ReqLastLeftBagTime make_019_006_ReqLastLeftBagTime()
    {
        OBLANOR_019_006_ReqLastLeftBagTime retS = new OBLANOR_019_006_ReqLastLeftBagTime();
        return retS;
    }

}
