/*
 * Wraps one toggle item of the notice tab list. It holds the notice shown, writes the notice title
 * to the tab label, and forwards selection clicks to clickSelectDelegate with itself as the
 * argument.
 */
using UnityEngine;
using GarvaFen;

/*
 * Desc: Notice Tab Item
 * 
 * */

public class WCGGGUIWndNoticeTabItem : _ATWCGGGUIWndToggleItem<WCGGGUIMonoNoticeTabItem>
{
    NoticeInfo _m_niNotice;

    public System.Action<WCGGGUIWndNoticeTabItem> clickSelectDelegate = null;

    public WCGGGUIWndNoticeTabItem(WCGGGUIMonoNoticeTabItem _wnd) : base(_wnd)
    {
    }

    public NoticeInfo noticeInfo
    {
        get { return _m_niNotice; }
    }

    protected override void _onDiscard()
    {
        base._onDiscard();

        // Clearing the delegate drops the reference to the owning grid's handler.
        _m_niNotice = null;

        clickSelectDelegate = null;
    }

    protected override void _onClickSelectButton(GameObject _go)
    {
        if(clickSelectDelegate != null)
        {
            clickSelectDelegate.Invoke(this);
        }
    }

    //set tab item, show tab name
    public void setTabItem(NoticeInfo _notice)
    {
        // A null notice leaves the previous notice and label unchanged.
        if(_notice == null)
        {
            return;
        }
        _m_niNotice = _notice;

        ALUGUICommon.setLabelTxt(wnd.txtTabName,_notice.title);
    }

}
