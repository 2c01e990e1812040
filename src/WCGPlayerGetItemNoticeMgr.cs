/*
 * Gathers items the player gained into one pending gain message and shows them as a single popup.
 * Each addNotice appends to the pending item and transform lists, overwrites the gain source with
 * its own, and queues a WCGNoticeDealer_GetItem with WCGUINoticeMgr. showNotice hands the pending
 * message to a GUI queue node, registers the done callback with the get-item scene, and starts a
 * fresh message for later gains.
 */
using Common;
using ZALSALIO;
using ZALSALIO.p003_NormalOp;

public class WCGPlayerGetItemNoticeMgr {
    #region property

    ZALSALIO_003_052_OnGainItemList _m_lGetItemNoticeInfoList;
    EWCGGameEvent _m_eGetItemSource;
    #endregion
    #region method

    public WCGPlayerGetItemNoticeMgr() {
        _m_lGetItemNoticeInfoList = new ZALSALIO_003_052_OnGainItemList();
    }

    public void addNotice(long _uniformId, int _num, EWCGGameEvent _sourceType) {
        ZALSALIO_UniformItemChg _info = new ZALSALIO_UniformItemChg();
        _info.setUniformId(_uniformId);
        _info.setCount(_num);
        // The source kept is whichever addNotice ran last; items gathered earlier are shown under
        // it too.
        _m_eGetItemSource = _sourceType;
        _m_lGetItemNoticeInfoList.getItemList().Add(_info);
        WCGSingleton<WCGUINoticeMgr>.instance.addDealer(new WCGNoticeDealer_GetItem());
    }

    public void addNotice(ZALSALIO_003_052_OnGainItemList _info) {
        _m_lGetItemNoticeInfoList.getItemList().AddRange(_info.getItemList());
        _m_lGetItemNoticeInfoList.getTransformList().AddRange(_info.getTransformList());
        _m_eGetItemSource = (EWCGGameEvent)_info.getGetItemSource();
        WCGSingleton<WCGUINoticeMgr>.instance.addDealer(new WCGNoticeDealer_GetItem());
    }

    public void addNotice(ZALSALIO_003_053_OnGainBoxItemList _info) {
        _m_lGetItemNoticeInfoList.getItemList().AddRange(_info.getItemList());
        _m_lGetItemNoticeInfoList.getTransformList().AddRange(_info.getTransformList());
        _m_eGetItemSource = (EWCGGameEvent)_info.getGetItemSource();
        WCGSingleton<WCGUINoticeMgr>.instance.addDealer(new WCGNoticeDealer_GetItem());
    }

    public void showNotice(System.Action _doneAction) {
        // With nothing gathered, the done callback runs at once and no popup is queued.
        if (_m_lGetItemNoticeInfoList.getItemList().Count <= 0 && _m_lGetItemNoticeInfoList.getTransformList().Count <= 0) {
            if (_doneAction != null) {
                _doneAction();
            }
            return;
        }
        // The popup node keeps this list (its window is filled once loaded); the next gains
        // gather in a new one.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGetItemNode(_m_lGetItemNoticeInfoList, _m_eGetItemSource));
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGetItem>.instance.regQuitDelegate(_doneAction);

        // The new list must be assigned before clearData, which empties whatever list the field
        // holds at that point; in the reverse order the list just given to the popup node would be
        // emptied.
        _m_lGetItemNoticeInfoList = new ZALSALIO_003_052_OnGainItemList();
        clearData();
    }

    public void clearData() {
        _m_lGetItemNoticeInfoList.getItemList().Clear();
        _m_lGetItemNoticeInfoList.getTransformList().Clear();
        _m_eGetItemSource = EWCGGameEvent.NONE;
    }
    #endregion
}
