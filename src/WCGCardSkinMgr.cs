/*
 * Singleton that keeps the client's list of card skins, built from server replies and polled every
 * frame. Init asks the server for the full list, and RetAllSkinInfoList replaces the local list
 * with the reply. A frame task rechecks each entry's remaining time and sends an update request
 * when the entry reports canSendUpdate. OnUpdateSkinInfo merges each update reply into the list,
 * adds skins it doesn't know, and raises AcSkinStateChg. Lookups scan the list linearly and return
 * the first match.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using GS2GC;
using ZALSALIO.p025_SkinOp;



public class WCGCardSkinMgr : WCGSingleton<WCGCardSkinMgr> {

  /// <summary>
  /// This is the remaining-time threshold in OnUpdateSkinInfo. An update whose remaining time is
  /// above -2 makes a previously unusable skin count as new.
  /// </summary>
  public const float can_not_use_time = -2;


  
  /// <summary>
  /// Entries may be null. Every loop over this list skips null entries.
  /// </summary>
  private List<WCGCardSkinInfo> _m_lCardSkinInfoList = new List<WCGCardSkinInfo>();
  
  
  /// <summary>
  /// This callback is invoked once per OnUpdateSkinInfo call, with the merged entry.
  /// </summary>
  private Action<WCGCardSkinInfo> _m_acSkinStateChg;

  // 定时器任务相关
  private WCGMonoTaskFrameCall _m_ftFrameTask;


  /// <summary>
  /// 事件相关
  /// </summary>
  public Action<WCGCardSkinInfo> AcSkinStateChg {
    get { return _m_acSkinStateChg; }
    set { _m_acSkinStateChg = value; }
  }


  /// <summary>
  /// 构造函数
  /// </summary>
  public WCGCardSkinMgr() {

    _m_lCardSkinInfoList = new List<WCGCardSkinInfo>();
    // The frame task starts in the constructor, so polling runs as soon as the singleton exists,
    // even before the list is filled.
    _initUpdateTask();
  }



  /// <summary>
  /// 定时器任务相关
  /// </summary>
  private void _discardUpdateTask() {

    if (_m_ftFrameTask != null) {
      // The old task is discarded before a new one is made, so only one frame task polls the list.
      _m_ftFrameTask.discard();
    }
    _m_ftFrameTask = null;
  }

  private void _initUpdateTask() {

    _discardUpdateTask();
    _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
  }

  private void _onTimerUpdate()
  {
    int loop = 0;
    WCGCardSkinInfo cur_skin_info = null;

    if (_m_lCardSkinInfoList == null ) {
      return;
    }

    for (loop = 0; loop < _m_lCardSkinInfoList.Count; loop++) {

      cur_skin_info = _m_lCardSkinInfoList[loop];

      if (cur_skin_info == null ) {
        continue;
      }

      // The remaining time is rechecked before the flag is read, so canSendUpdate reflects this
      // frame's check.
      cur_skin_info.checkRemainTime();
      if (cur_skin_info.canSendUpdate) {
        reqUpdateSkinInfo(cur_skin_info);
      }

      continue;
    }
  }


  
  /// <summary>
  /// 功能函数
  /// </summary>
  public void Init() {
    // 请求皮肤信息列表
    WCGGSClientListener.sendMsgByLog(WCGGSWriter_025_SkinOp.make_001_ReqAllSkinInfoList());
  }

  public void RetAllSkinInfoList(ZALSALIO_025_001_RetAllSkinInfoList _msg) {

    // The reply replaces the whole list. Skins missing from the reply are dropped, and null
    // entries in the reply are skipped.
    _m_lCardSkinInfoList.Clear();

    List<Common.ZALSALIO_Skininfo> tmpInfoList = _msg.getAllSkinInfos();

    WCGCardSkinInfo cur_skinInfo = null;

    for (int i=0;i<tmpInfoList.Count;i++) {
      if (tmpInfoList[i] == null ) {
        continue;
      }

      cur_skinInfo = new WCGCardSkinInfo(tmpInfoList[i]);
      _m_lCardSkinInfoList.Add(cur_skinInfo);
    }
  }


  public void reqUpdateSkinInfo(WCGCardSkinInfo _cardSkinInfo) {
    if (_cardSkinInfo == null ) {
      return;
    }

    // The skin id identifies the request; the first argument is always 0 here.
    WCGGSClientListener.sendMsgByLog(WCGGSWriter_025_SkinOp.make_003_ReqUpdateSkinInfo(0, _cardSkinInfo.SkinId));
  }


  // 使用、购买皮肤
  public void RetUsingSkin(ZALSALIO_025_002_RetSetUsingSkin _msg) {
    if (_msg.getErrorCode() != 0) {
      // A failed use request is only logged, and no tip is shown.
      Debug.LogError("Skin Error !!!");
      return;
    }

    // The success tip is shown only when the error code is 0.
    WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*tip_ues_success"));
  }
  public void RetBuySkin(ZALSALIO_025_004_RetBuySkin _msg) {
    // A buy reply only logs failures and does nothing on success.
    if (_msg.getErrorCode() != 0) {
      Debug.LogError("Skin Error !!!");
      return;
    }
  }

  public WCGCardSkinInfo OnUpdateSkinInfo(ZALSALIO_025_003_RetUpdateSkinInfo _msg, out bool _isNewSkin) {

    Common.ZALSALIO_Skininfo skinInfo = _msg.getSkinInfo();
    if (skinInfo == null ) {
      _isNewSkin = false;
      return null;
    }

    // An existing entry is looked up by skin id to decide between adding and merging.
    WCGCardSkinInfo ret = _getSkinInfo(skinInfo.getSkinId());

    if (ret == null ) {
      ret = new WCGCardSkinInfo(skinInfo);
      if (_m_lCardSkinInfoList == null ) {
        _m_lCardSkinInfoList = new List<WCGCardSkinInfo>();
      }

      _m_lCardSkinInfoList.Add(ret);
      // A skin not already in the list is appended and always reported as new.
      _isNewSkin = true;
    } else {
      _isNewSkin = false;

      // For example, an entry with canUse false and a reply remaining time of -1 gives -1 > -2, so
      // _isNewSkin becomes true. With -2 it stays false.
      if (!ret.canUse  && skinInfo.getRemaniningTime() > can_not_use_time) {
        // 原本不能使用,设置更新后,可以使用了
        _isNewSkin = true;
      }

      // The existing object is updated in place, so other holders of it see the new data.
      ret.SetData(skinInfo);
    }

    // The callback fires for both new and merged entries.
    if (_m_acSkinStateChg != null) {
      _m_acSkinStateChg(ret);
    }

    return ret;
  }

  private WCGCardSkinInfo _getSkinInfo(long _skinId) {

    if (_m_lCardSkinInfoList == null) {
      return null;
    }

    for (int i=0; i<_m_lCardSkinInfoList.Count; i++) {
      // The first non-null entry with a matching SkinId wins.
      if (_m_lCardSkinInfoList[i] != null && _m_lCardSkinInfoList[i].SkinId == _skinId ) {
        return _m_lCardSkinInfoList[i];
      }
    }

    return null;
  }


  /// <summary>
  /// This searches the reference table from WCGRefCoreMgr, not the owned skin list, and returns the
  /// first entry whose detal_id matches.
  /// </summary>
  public WCGSkinRefObj getSkinRefByDetailsId(long _detailsId) {
    List<WCGSkinRefObj> tmplist = WCGSingleton<WCGRefCoreMgr>.instance.skinList;
    for (int i=0;i<tmplist.Count;i++) {
      if (tmplist[i].detal_id == _detailsId ) {
        return tmplist[i];
      }
    }

    return null;
  }


  // 是否已经购买
  public bool HasHold(long _skinId) {
    WCGCardSkinInfo cur_skin_info = _getSkinInfo(_skinId);

    // A skin counts as held only if it is in the list and canUse is true.
    return (cur_skin_info != null && cur_skin_info.canUse);
  }

  // 是否正在使用
  public bool IsUsing(long _skinId) {
    WCGCardSkinInfo cur_skin_info = _getSkinInfo(_skinId);

    return (cur_skin_info != null && cur_skin_info.IsUsing);
  }

  // 剩余时间
  public float GetRemainTime(long _skinId) {
    WCGCardSkinInfo cur_skin_info = _getSkinInfo(_skinId);
    if (cur_skin_info != null ) {
      // This runs checkRemainTime and returns its value. An unknown skin gives 0.
      return cur_skin_info.checkRemainTime();
    }

    return 0;
  }


  public long getSkinByActor(Int64 _actorId) {
    if (_m_lCardSkinInfoList == null ) {
      return 0;
    }

    WCGCardSkinInfo cur_skin_info = null;

    for (int i=0;i< _m_lCardSkinInfoList.Count; i++ ) {
      cur_skin_info = _m_lCardSkinInfoList[i];

      // Only an entry for this actor that is currently in use counts, and the first such entry is
      // returned.
      if (cur_skin_info == null || cur_skin_info.actorID != _actorId || !cur_skin_info.IsUsing) {
        continue;
      }

      return cur_skin_info.SkinId;
    }

    // This returns 0 when no skin for the actor is in use.
    return 0;
  }


  public WCGSkinRefObj getSkinRefByActor(Int64 _actorId) {
    if (_m_lCardSkinInfoList == null ) {
      return null;
    }

    WCGCardSkinInfo cur_skin_info = null;

    for (int i=0;i< _m_lCardSkinInfoList.Count; i++ ) {
      cur_skin_info = _m_lCardSkinInfoList[i];

      if (cur_skin_info == null || cur_skin_info.actorID != _actorId || !cur_skin_info.IsUsing) {
        continue;
      }

      return cur_skin_info.SkinRef;
    }

    return null;
  }


  public WCGSkinRefObj getSkinRefBySkinPropertyID(Int64 _propertyID) {
    if (_m_lCardSkinInfoList == null ) {
      return null;
    }

    WCGCardSkinInfo cur_skin_info = null;

    for (int i=0;i< _m_lCardSkinInfoList.Count; i++ ) {
      cur_skin_info = _m_lCardSkinInfoList[i];

      // This matches on property id alone, whether or not the skin is in use.
      if (cur_skin_info == null || cur_skin_info.skinPropertyID != _propertyID) {
        continue;
      }

      return cur_skin_info.SkinRef;
    }

    return null;
  }
}
