/*
 * Registers its handlers once with the shared WCGSubPrefabMgr and then reacts when that manager
 * calls them. Each condition or remote effect window that activates gets one tracking record in a
 * list. The record is found again by comparing window references, and is discarded and dropped
 * when the window goes inactive. The tap and auto effect handlers keep no state. They check
 * conditions through WCGTutorialConditionDeal and pass the battle logic time to the effect
 * manager.
 */
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 配置文件的动作: answers the prefab parts that carry their behaviour as data, through
/// WCGSubPrefabMgr: condition prefabs (load each sub prefab whose condition holds, up to their
/// count), remote effect prefabs (load their sub prefabs), tutorial effect buttons (run the
/// effects on a tap when the click condition holds, else show the notice) and auto effect buttons
/// (run, on showing, the effects of each entry whose condition holds, up to maxCount entries).
/// </summary>
public class WCGGSubPrefabActionMgr
{
    /// <summary>
    /// Guards Init so the six setters are called only on the first call; later calls return at
    /// once.
    /// </summary>
    private bool _m_bInited = false;

    /// <summary>
    /// Holds one record per activated condition window, never two for the same window, removed on
    /// inactivation.
    /// </summary>
    private List<WCGSubPrefabConditionWndSubInfo> _m_lConditionList = new List<WCGSubPrefabConditionWndSubInfo>();
    /// <summary>
    /// Follows the same rule for remote effect windows, but their records are filled once on
    /// activation and never refreshed.
    /// </summary>
    private List<WCGSubPrefabRemoteEffectWndSubInfo> _m_lRemoteEffectList = new List<WCGSubPrefabRemoteEffectWndSubInfo>();

    public void Init()
    {
        if (_m_bInited)
        {
            return;
        }

        // The explicit System.Action casts give each method group a delegate of a named window
        // type, which picks the setter overload or type argument it goes to.
        WCGSingleton<WCGSubPrefabMgr>.instance.SetWndActivatedEvent((System.Action<WCGGGUIMonoConditionPrefab>)_onConditionPrefabActivated);
        WCGSingleton<WCGSubPrefabMgr>.instance.SetWndInactivatedEvent((System.Action<WCGGGUIMonoConditionPrefab>)_onConditionPrefabInactivated);
        WCGSingleton<WCGSubPrefabMgr>.instance.SetWndActivatedEvent((System.Action<WCGGGUIMonoRemoteEffectPrefab>)_onRemoteEffectActivated);
        WCGSingleton<WCGSubPrefabMgr>.instance.SetWndInactivatedEvent((System.Action<WCGGGUIMonoRemoteEffectPrefab>)_onRemoteEffectInactivated);
        WCGSingleton<WCGSubPrefabMgr>.instance.SetDealEffectAction(_dealEffect);
        WCGSingleton<WCGSubPrefabMgr>.instance.SetDealAutoEffectAction(_dealAutoEffect);

        _m_bInited = true;
    }

    /// <summary>
    /// Checks the conditions of every condition prefab in view again (the player's state changed).
    /// </summary>
    public void refreshAllConditionPrefab()
    {
        for (int i = 0; i < _m_lConditionList.Count; i++)
        {
            _m_lConditionList[i].refreshAll();
        }
    }

    //====================================================================================================
    private void _onConditionPrefabActivated(WCGGGUIMonoConditionPrefab _wnd)
    {
        for (int i = 0; i < _m_lConditionList.Count; i++)
        {
            // A window already tracked is refreshed in place rather than given a second record.
            if (_m_lConditionList[i].wnd == _wnd)
            {
                _m_lConditionList[i].refreshAll();
                return;
            }
        }

        WCGSubPrefabConditionWndSubInfo subInfo = new WCGSubPrefabConditionWndSubInfo(_wnd);
        _m_lConditionList.Add(subInfo);
        // A new record is refreshed right after being added, so its conditions are checked on
        // first show.
        subInfo.refreshAll();
    }

    private void _onConditionPrefabInactivated(WCGGGUIMonoConditionPrefab _wnd)
    {
        for (int i = 0; i < _m_lConditionList.Count; i++)
        {
            if (_m_lConditionList[i].wnd == _wnd)
            {
                // The record is discarded before removal. Returning at once avoids reading indices
                // that RemoveAt has just shifted.
                _m_lConditionList[i].discard();
                _m_lConditionList.RemoveAt(i);
                return;
            }
        }
    }

    private void _onRemoteEffectActivated(WCGGGUIMonoRemoteEffectPrefab _wnd)
    {
        for (int i = 0; i < _m_lRemoteEffectList.Count; i++)
        {
            // A window already tracked is left as it is, so its sub windows are not added twice.
            if (_m_lRemoteEffectList[i].wnd == _wnd)
            {
                return;
            }
        }

        // The record is added before the null check, so a window with no load list is still
        // tracked and later discarded.
        WCGSubPrefabRemoteEffectWndSubInfo subInfo = new WCGSubPrefabRemoteEffectWndSubInfo(_wnd);
        _m_lRemoteEffectList.Add(subInfo);
        if (null == _wnd.loadInfoList)
        {
            return;
        }
        for (int i = 0; i < _wnd.loadInfoList.Count; i++)
        {
            // Null entries and entries with no parentObj are skipped; the rest are added in list
            // order.
            if (null == _wnd.loadInfoList[i] || null == _wnd.loadInfoList[i].parentObj)
            {
                continue;
            }
            subInfo.addSubWnd(_wnd.loadInfoList[i]);
        }
    }

    private void _onRemoteEffectInactivated(WCGGGUIMonoRemoteEffectPrefab _wnd)
    {
        for (int i = 0; i < _m_lRemoteEffectList.Count; i++)
        {
            if (_m_lRemoteEffectList[i].wnd == _wnd)
            {
                _m_lRemoteEffectList[i].discard();
                _m_lRemoteEffectList.RemoveAt(i);
                return;
            }
        }
    }

    //====================================================================================================
    private void _dealEffect(WCGGUIMonoTutorialEffectBtn _btn)
    {
        // A failing click condition shows the translated notice and runs no effect. A null or
        // empty noticeTxt shows nothing.
        if (!WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_btn.clickCondition))
        {
            if (!string.IsNullOrEmpty(_btn.noticeTxt))
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_btn.noticeTxt));
            }
            return;
        }

        // The effect list is checked only after the condition passes, so a button with no effects
        // still shows its notice when the condition fails.
        if (null == _btn.tutorialEffectList)
        {
            return;
        }
        WCGTutorialEffectDealMgr.instance.dealTutorialEffect(_btn.tutorialEffectList, null, _curLogicTime());
    }

    private void _dealAutoEffect(WCGGUIMonoAutoTutorialEffectBtn _btn)
    {
        if (null == _btn.autoTutorialEffectList)
        {
            return;
        }

        // leftCount goes down only when an entry's effects run, so skipped entries cost nothing.
        // Example: with maxCount 2 and entries pass, fail, pass, pass, the first and third run,
        // and the loop returns before the fourth.
        int leftCount = _btn.maxCount;
        for (int i = 0; i < _btn.autoTutorialEffectList.Count; i++)
        {
            // maxCount 0 or less means no limit.
            if (_btn.maxCount > 0 && leftCount <= 0)
            {
                return;
            }

            WCGGGUIAutoTutorialEffectInfo effectInfo = _btn.autoTutorialEffectList[i];
            if (null == effectInfo || null == effectInfo.tutorialEffectList)
            {
                continue;
            }
            if (!WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(effectInfo.condition))
            {
                continue;
            }

            WCGTutorialEffectDealMgr.instance.dealTutorialEffect(effectInfo.tutorialEffectList, null, _curLogicTime());
            leftCount--;
        }
    }

    /// <summary>
    /// The battle's logic time, 0 outside a battle.
    /// </summary>
    private long _curLogicTime()
    {
        return null != _AWCGGStageBattle.instance ? _AWCGGStageBattle.instance.BattleMgr._nextLogicTimeMS : 0;
    }
}
