/*
 * Keeps a list of email row wrappers alongside the base container's rows, in step with
 * LANRARIAEmailMgr. It subscribes to the manager's remove, read and update events when init is
 * done and unsubscribes on discard. initEmailInfo rebuilds every row from the manager's list.
 * Updates either move an existing row or add a new one at the given index, and removals drop the
 * matching row. Each row's selection action comes back to chgSelectShowList, so only the clicked
 * row shows its highlight. Empty and non-empty object groups are switched as the row count
 * changes.
 */
using UnityEngine;


using	System.Collections.Generic;

using GarvaFen;

 

public class WCGGGUIWndEmailGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoEmailItem, WCGGGUIMonoEmailGrid, WCGGGUIWndEmailItem>
{
	/// <summary>
	/// Filled in _createItemWnd, so rows the base makes while the list exists are tracked. The list
	/// is null before init is done and after discard.
	/// </summary>
	private List<WCGGGUIWndEmailItem> _m_wEmailItemList;
	/// <summary>
	/// Shared scratch reference; each method sets it before reading it.
	/// </summary>
	private WCGGGUIWndEmailItem tempEmailItem;

	public WCGGGUIWndEmailGrid(WCGGGUIMonoEmailGrid _containerMono) : base(_containerMono)
	{
	}

	protected override WCGGGUIWndEmailItem _createItemWnd(WCGGGUIMonoEmailItem _itemMono)
	{
		WCGGGUIWndEmailItem item = new WCGGGUIWndEmailItem(_itemMono);
		if (_m_wEmailItemList != null)
			_m_wEmailItemList.Add(item);
		return item;
	}
	protected override void _onShowWnd()
	{
	}
	protected override void _onHideWnd()
	{
	}
	protected override void _onReset()
	{
		if (_m_wEmailItemList != null)
		{
			WCGGGUIWndEmailItem item;
			for (int i = 0; i < _m_wEmailItemList.Count; i++)
			{
				 item = _m_wEmailItemList [i];
				if (item == null)
				{
					continue;
				}
				item.resetWnd ();
			}
		}
	}
	protected override void _onDiscard()
	{
		if (_m_wEmailItemList != null)
		{
			WCGGGUIWndEmailItem item;
			for (int i = 0; i < _m_wEmailItemList.Count; i++)
			{
				item = _m_wEmailItemList [i];
				if (item == null)
				{
					continue;
				}
				item.discard ();

			}
			_m_wEmailItemList.Clear();
			_m_wEmailItemList = null;
		}

		// These must match the subscriptions in _onWndInitDone, or the manager keeps calling into
		// a discarded grid.
		WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction -=deleteEmailItem;
		WCGSingleton<LANRARIAEmailMgr>.instance.EmailReadAction -=changeEmailItemState;
		WCGSingleton<LANRARIAEmailMgr>.instance.UpdateEmailAction -=_UpadateEmail;
	}
	protected override void _onWndInitDone()
	{
		_m_wEmailItemList = new List<WCGGGUIWndEmailItem>();

		WCGSingleton<LANRARIAEmailMgr>.instance.RemoveEmailAction +=deleteEmailItem;
		WCGSingleton<LANRARIAEmailMgr>.instance.EmailReadAction +=changeEmailItemState;
		WCGSingleton<LANRARIAEmailMgr>.instance.UpdateEmailAction +=_UpadateEmail;
	}
	public void changeEmailItemState(long _emailID)
	{
		if (_m_wEmailItemList == null)
		{
			return;
		}
		for (int i = 0; i < _m_wEmailItemList.Count; i++)
		{
			tempEmailItem = _m_wEmailItemList [i];
			if (tempEmailItem == null)
			{
				continue;
			}
			if (tempEmailItem.EmailID == _emailID)
			{
				// Every row with this ID is updated, not only the first one.
				tempEmailItem.setEmailReadShow ();
			}
		}
	}
	public void deleteEmailItem(long _emailID)
	{
		if (_m_wEmailItemList == null||_m_wEmailItemList.Count == 0)
		{
			return;
		}
		for (int i = 0; i < _m_wEmailItemList.Count; i++)
		{
			tempEmailItem = _m_wEmailItemList [i];
			if (tempEmailItem == null)
			{
				continue;
			}
			if (tempEmailItem.EmailID == _emailID)
			{
				// The row leaves this list before the base container drops it. The break means
				// only the first matching row goes, and it also avoids reading past the shortened
				// list.
				_m_wEmailItemList.RemoveAt (i);
				removeItemWnd (tempEmailItem);
				break;
			}
		}
	}

    private void _UpadateEmail(int _index,LANRARIAEmailInfo _info )
    {

        if (_m_wEmailItemList == null)
        {
            return;
        }
        for (int i = 0; i < _m_wEmailItemList.Count; i++)
        {
             tempEmailItem = _m_wEmailItemList[i];
            if (tempEmailItem == null)
            {
                continue;
            }
            // An existing row with the same ID is only moved. SetSiblingIndex(0) makes it first
            // under its parent.
            if (tempEmailItem.EmailID == _info.EmailID&&tempEmailItem.wnd!= null )
            {
                tempEmailItem.wnd.transform.SetSiblingIndex(_index);
                return;
     
            }
        }

        // No row matched, so a new one is built. The empty and non-empty groups are refreshed
        // before the row is placed at the index.
        tempEmailItem=addEmailItem(_info);

        if(tempEmailItem==null||tempEmailItem.wnd==null )
        {
            return;
        }

        _chgEmailHaveShow();
        tempEmailItem.wnd.transform.SetSiblingIndex(_index);

    }

	/// <summary>
	/// Returns null for null info or when no row could be made. The caller subscribes the grid's
	/// selection handler to each new row.
	/// </summary>
	public WCGGGUIWndEmailItem addEmailItem(LANRARIAEmailInfo _emailInfo)
	{
		if (_emailInfo == null)
		{
			return null;
		}
        tempEmailItem= addItemWnd();
		// When addItemWnd yields null, no row is added.
		if(tempEmailItem==null)
		{
			_m_wEmailItemList.Remove(tempEmailItem);
			removeItemWnd(tempEmailItem);
			return null;
		}
        tempEmailItem.initItem (_emailInfo);
		// Adding the grid's handler to the row's selection action means a click on any row updates
		// the highlight on all rows.
		tempEmailItem.SelectShowAction += chgSelectShowList;
		return tempEmailItem;
	}
	public void initEmailInfo()
	{
		// The base rows and this wrapper list are both cleared, so no stale wrapper stays behind
		// when the rows are rebuilt.
		clearAll ();
		if (_m_wEmailItemList != null)
			_m_wEmailItemList.Clear ();

		List<LANRARIAEmailInfo> _emailInfoList=WCGSingleton<LANRARIAEmailMgr>.instance.EmailInfo;
		if(_emailInfoList==null)
		{return;}
		for(int i=0;i<_emailInfoList.Count;i++)
		{
			addEmailItem (_emailInfoList [i]);
		}
		_chgEmailHaveShow ();
		// After a full rebuild the "not opened" groups follow the row count, whether or not an
		// email is open.
		chgUnReadShow (true);
	}
	private void _chgEmailHaveShow()
	{
		// A null list counts as having no email.
		bool haveEmail=_m_wEmailItemList==null ?  false : _m_wEmailItemList.Count>0;
		ALUGUICommon.setGameObjEnable (wnd.noEmailShowGOList,!haveEmail);
		ALUGUICommon.setGameObjEnable (wnd.haveEmailShowGOList,haveEmail);
		// The "not opened" groups show only while the main email window has no current email.
		chgUnReadShow (WCGGGUIWndEmail.instance.CurEmailInfo==null);
	}
	public void chgUnReadShow(bool _noRead)
	{
		if(wnd==null)
		{return;}
		// True shows one of the two "not opened" groups, chosen by whether any row exists; false
		// hides both.
		if (_noRead) 
			{
			bool haveEmail=_m_wEmailItemList==null ?  false : _m_wEmailItemList.Count>0;
				ALUGUICommon.setGameObjEnable (wnd.noEmailNotOpenShowGOList,!haveEmail);
				ALUGUICommon.setGameObjEnable (wnd.haveEmailNotOpenShowGOList,haveEmail);
			}
		else 
		{
			ALUGUICommon.setGameObjEnable (wnd.noEmailNotOpenShowGOList,false);
			ALUGUICommon.setGameObjEnable (wnd.haveEmailNotOpenShowGOList, false);
		}
	}
	public void chgSelectShowList(long _emailID)
	{
		if (_m_wEmailItemList != null)
		{
			WCGGGUIWndEmailItem item;
			for (int i = 0; i < _m_wEmailItemList.Count; i++)
			{
				item = _m_wEmailItemList [i];
				if (item == null)
				{
					continue;
				}
				// Each row compares the ID itself, so an ID that no row holds clears every
				// highlight.
				item.selectShowDeal (_emailID);
			}
		}
	}
}
