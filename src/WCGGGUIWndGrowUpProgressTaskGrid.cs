/*
 * Displays a grow-up progress node list using a pool of task item wrappers created when the view
 * initialises. SetData reuses wrappers by position, adds one for each extra node, shows and fills
 * each wrapper, and hides the rest. Reset and discard both walk the pool, and discard also drops
 * the list.
 */
using System.Collections.Generic;

public class WCGGGUIWndGrowUpProgressTaskGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoGrowUpProgressTaskItem, WCGGGUIMonoGrowUpProgressTaskGrid, WCGGGUIWndGrowUpProgressTaskItem>
{
    /// <summary>
    /// Pool in node order: wrapper i shows NodeList[i], and entries beyond the node count stay
    /// hidden.
    /// </summary>
    private List<WCGGGUIWndGrowUpProgressTaskItem> _m_wItems;

	public WCGGGUIWndGrowUpProgressTaskGrid(WCGGGUIMonoGrowUpProgressTaskGrid _wnd) : base(_wnd)
	{}

    protected override WCGGGUIWndGrowUpProgressTaskItem _createItemWnd(WCGGGUIMonoGrowUpProgressTaskItem _itemMono) {
        return new WCGGGUIWndGrowUpProgressTaskItem(_itemMono);
    }

    protected override void _onShowWnd(){}
    protected override void _onHideWnd(){}
    /// <summary>
    /// Reset empties the pool but keeps the list object, so the next SetData creates fresh
    /// wrappers.
    /// </summary>
    protected override void _onReset(){
        if (null != _m_wItems) {
            WCGGGUIWndGrowUpProgressTaskItem wnd = null;
            for (int i = 0; i < _m_wItems.Count; ++i) {
                wnd = _m_wItems[i];
                if (null == wnd) {
                    continue;
                }
                wnd.resetWnd();
            }
            _m_wItems.Clear();
        }
    }

    protected override void _onDiscard(){
        if (null != _m_wItems) {
            WCGGGUIWndGrowUpProgressTaskItem wnd = null;
            for (int i = 0; i < _m_wItems.Count; ++i) {
                wnd = _m_wItems[i];
                if (null == wnd) {
                    continue;
                }
                wnd.discard();
            }
            _m_wItems.Clear();
            _m_wItems = null;
        }
    }

    protected override void _onWndInitDone(){
        if (null == wnd) { return; }
        _m_wItems = new List<WCGGGUIWndGrowUpProgressTaskItem>();
    }

    /// <summary>
    /// Example: 4 pooled wrappers and 2 nodes leave wrappers 2 and 3 hidden; with no view, no info
    /// or no node list, nothing changes.
    /// </summary>
    public void SetData(GrowUpProgressInfo _info){
        if (null == wnd || null == _info || null == _info.NodeList) {
            return;
        }
        int index = 0;
        WCGGGUIWndGrowUpProgressTaskItem itemWnd = null;
        for (int i = 0; i < _info.NodeList.Count; ++i) {
            if (i >= _m_wItems.Count) {
                itemWnd = addItemWnd();
                _m_wItems.Add(itemWnd);
            } else {
                itemWnd = _m_wItems[i];
            }
            itemWnd.showWnd();
            itemWnd.SetData(_info.NodeList[i]);
            // index ends equal to the node count, which is where hiding starts.
            ++index;
        }
        for(int i = index; i < _m_wItems.Count; ++i) {
            _m_wItems[i].hideWnd();
        }
    }
}
