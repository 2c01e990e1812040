/*
 * Pools friend chat item windows under one parent transform. Creation clones the template, puts it
 * at the parent's origin with unit scale, wraps it and shows it. Reset re-parents the window
 * transform, zeroes its local position and calls resetWnd. Discard calls the window's own discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGFriendChatUICache : _AALUICacheController<WCGGGUIWndFriendChatItem, WCGGGUIMonoFriendChatItem>
{
    private Transform _m_tParentTrans = null;

	public WCGFriendChatUICache(Transform _trans, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        if (null != _trans)
        {
            _m_tParentTrans = _trans;
        }
    }

    override protected WCGGGUIWndFriendChatItem _createItem(WCGGGUIMonoFriendChatItem _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoFriendChatItem chatItem = GameObject.Instantiate(_template);
        if (null == chatItem)
        {
            return null;
        }

        chatItem.transform.SetParent(_m_tParentTrans);
        chatItem.transform.localPosition = Vector3.zero;
        chatItem.transform.localScale = Vector3.one;

        WCGGGUIWndFriendChatItem wnd = new WCGGGUIWndFriendChatItem(chatItem);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(chatItem);
            return null;
        }

        wnd.showWnd();
        return wnd;
	    }

	    override protected string _warningTxt
	    {
		    get
		    {
			    return "WCGFriendChatUICache";
		    }
	    }

	    override protected void _discardItem(WCGGGUIWndFriendChatItem _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoFriendChatItem _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndFriendChatItem _item)
	    {
            // The wnd check guards the transform access below; an item whose window reference is
            // null gets no reset at all.
            if (_item != null && null != _item.wnd)
		    {
                // Re-parenting on reset brings back items moved under another transform while in
                // use. Unlike creation, reset leaves scale untouched.
                _item.wnd.transform.SetParent(_m_tParentTrans);
                _item.wnd.transform.localPosition = Vector3.zero;
			    _item.resetWnd();
		    }
	    }

	    override protected void _discard()
	    {
	    }
}
