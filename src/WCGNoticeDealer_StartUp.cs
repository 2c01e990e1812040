/*
 * Ordinary-queue notice dealer that refreshes every startup ad, passing setDealerDone so the queue
 * moves on afterwards. It can show only in certain UI views, and it lets priority notices run
 * alongside it.
 */
using GarvaFen;

public class WCGNoticeDealer_StartUp : _AWCGUINoticeDealer
{
    //public properties - 
    public override bool canCurShow
    {
        get
        {
            // The manager leaves a dealer whose canCurShow is false in its list and picks a later
            // one, so this dealer waits until the current scene has the DEFAULT view type.
            var _curScene = ALSceneCore.instance.getCurScene(EALSceneDealType.UI) as _AWCGBasicUIScene;
            return _curScene.viewType == EWCGUIViewType.DEFAULT;
        }
    }
    public override bool canPlayPriority { get { return true; } }
    public override bool isPriorityDealer { get { return false; } }
    //public methods - 
    public override void showNotice()
    {
        WCGSingleton<WCGStartUpAdMgr>.instance.refreshAllAD(setDealerDone);
    }
    //------------------------------------------------------------------------------------------------------------------------------
    public WCGNoticeDealer_StartUp()
    {

    }
    //------------------------------------------------------------------------------------------------------------------------------
    protected override void _onDealerDone()
    {

    }
}
