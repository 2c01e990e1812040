/*
 * Shows an item detail panel for a uniform id under a parent supplied by the caller. showScene
 * stores the parent, the id and the hide callback in fields. It then either enters the scene and
 * defers refreshItemDetail until initialization, or refreshes at once. refreshItemDetail reads the
 * fields, so a later showScene call replaces the values a pending deferred refresh will use.
 */
using System;
using UnityEngine;

public class WCGGGUIAddSceneCommonItemDetail : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCommonItemDetail>
{
    private RectTransform _m_rtParent;
    private long _m_uniformId;
    private System.Action _m_acOnClickHide;

    protected override void _onEnterScene()
    {
        WCGGGUIWndCommonItemDetail.instance.load();
        // Unlike the other scenes, the completion callback is registered after the load starts,
        // through regLoadDoneDelegate.
        WCGGGUIWndCommonItemDetail.instance.regLoadDoneDelegate(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndCommonItemDetail.instance.discard();
    }

    protected override void _onSceneInited()
    {
    }

    public void showScene(RectTransform _parent, long _uniformId, System.Action _acOnClickHide)
    {
        // These are stored first so both the immediate path and the deferred path see this call's
        // values.
        _m_rtParent = _parent;
        _m_uniformId = _uniformId;
        _m_acOnClickHide = _acOnClickHide;
        if (!isEntered)
        {
            enterScene();
            regInitDelegate(refreshItemDetail);
        }
        else
        {
            refreshItemDetail();
        }
    }

    protected void refreshItemDetail()
    {
        WCGGGUIWndCommonItemDetail.instance.SetData(_m_rtParent, _m_uniformId, _m_acOnClickHide);
    }
}
