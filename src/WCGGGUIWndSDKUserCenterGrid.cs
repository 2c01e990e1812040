/*
 * Rebuilds the user-center list on every refresh: it clears all items, then adds one item per
 * message in the SDK data manager's list.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndSDKUserCenterGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoSDKUserCenterGridItem, WCGGGUIMonoSDKUserCenterGrid, WCGGGUIWndSDKUserCenterGridItem> {
	//下面的为自定义变量和方法

    public WCGGGUIWndSDKUserCenterGrid(WCGGGUIMonoSDKUserCenterGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndSDKUserCenterGridItem _createItemWnd(WCGGGUIMonoSDKUserCenterGridItem _itemMono)
    {
        return new WCGGGUIWndSDKUserCenterGridItem(_itemMono);
    }

    protected override void _onDiscard()
    {
    }

	protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
    }

    /// <summary>
    /// Each row gets its list index, so a click can send that index back to the SDK; a result from
    /// addItemWnd is used without a null check.
    /// </summary>
    public void refreshGrid()
    {
        clearAll();

        WCGGGUIWndSDKUserCenterGridItem item = null;

        List<string> msgList = WCGSingleton<WCGSDKDataMgr>.instance.sdkUserCenterMsgList;

        for(int index=0; index < msgList.Count; index++)
        {
            item =  addItemWnd();
            item.refreshItem(index, msgList[index]);
        }
    }
}
