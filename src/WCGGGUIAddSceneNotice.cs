/*
 * Loads every notice-window object on entry, then shows only the after-notices whose time window
 * holds right now. OpenNotice does the filtering and enters the scene only if at least one notice
 * passes. It hands the list to the window through an init delegate.
 */
using System;
using System.Collections.Generic;

public class WCGGGUIAddSceneNotice : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneNotice>
{
    protected override void _onEnterScene()
    {
        WCGGGUINoticeWndMgr.instance.loadAllObj(setSceneInited);
    }

    protected override void _onQuitScene()
    {

    }

    protected override void _onSceneInited()
    {

    }

    public void OpenNotice()
    {
        // With no after-notices at all, the scene is not touched.
        if (WCGSingleton<NoticeMgr>.instance.afterNoticeCount == 0)
            return;

        List<NoticeInfo> noticeList = new List<NoticeInfo>();
        NoticeInfo info = null;
        for (int index = 0; index < WCGSingleton<NoticeMgr>.instance.afterNoticeCount; index++)
        {
            info = WCGSingleton<NoticeMgr>.instance.getAfterNoticeByIndex(index);
            if (info == null)
                continue;
            // A notice is kept only while beginTime <= now < endTime. A notice whose endTime
            // equals the current time is dropped.
            if(DateTime.Now < info.beginTime || DateTime.Now >= info.endTime)
                continue;
            noticeList.Add(info);
        }
        // If every notice was filtered out, the scene is not entered.
        if (noticeList.Count == 0)
            return;
        if (!isEntered)
        {
            enterScene();
        }

        regInitDelegate(() =>
        {
            WCGGGUIWndNotice.instance.OpenNotice(noticeList);
        });
    }
        
}
