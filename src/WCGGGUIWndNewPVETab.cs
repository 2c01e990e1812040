/*
 * Drives one chapter tab in the PVE chapter list. init stores the chapter and shows its name and
 * lock icon, and refresh re-reads the lock state from the same stored object. A click either shows
 * a locked tip or forwards the tab to clickDelegate. The selected highlight is switched separately
 * through setToggleState and starts off.
 */
using UnityEngine;

using System;

/*
 * @brief  : 新版 PVE Tab
 * */
public class WCGGGUIWndNewPVETab : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoNewPVETab>
{
    ///common
    public System.Action<WCGGGUIWndNewPVETab> clickDelegate;


    ///local
    public WCGPVEChapterInfo chapterInfo;
    //==========================    
    public WCGGGUIWndNewPVETab(WCGGGUIMonoNewPVETab _wnd)
    : base (_wnd)
    {

    }

    //callback func
    //////////////////////////////////////////////////////////////////////////
    protected override void _onDiscard()
    {
        clickDelegate = null;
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
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.clickBtn, _onTabClick);

        // Tabs start unselected until setToggleState(true) is called.
        setToggleState(false);

    }


    //////////////////////////////////////////////////////////////////////////
    //Click Call back
    //////////////////////////////////////////////////////////////////////////

    private void _onTabClick(GameObject _btn)
    {
        if (chapterInfo == null)
        {
            return;
        }

        // Locked chapters never reach the delegate; the player sees only the centre tip.
        if (chapterInfo.state == WCGPVEChaperState.LOCK)
        {
            string strChaperLocked = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pve_chapter_locked");
            WCGGGUIWndCenterTips.instance.showTextInfo(strChaperLocked);
            return;
        }

        if (clickDelegate != null)
        {
            clickDelegate(this);
        }

    }

    //////////////////////////////////////////////////////////////////////////

    public void init(WCGPVEChapterInfo _chapterInfo)
    {
        if (_chapterInfo == null)
        {
            return;
        }

        // Kept by reference, so a later state change on this object shows up when refresh is
        // called.
        chapterInfo = _chapterInfo;
        //update lock state
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.lockGO, (chapterInfo.state == WCGPVEChaperState.LOCK));
        //update tab name
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.tabName, _chapterInfo.name);


    }

    public void refresh()
    {
        if (chapterInfo == null)
        {
            return;
        }

        //update lock state
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.lockGO, (chapterInfo.state == WCGPVEChaperState.LOCK));

    }

    public void setToggleState(bool _isSelected)
    {        
        // Only the highlight object changes; the lock icon and chapterInfo are untouched.
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.selectGO, _isSelected);
    }
}
