/*
 * One race-setting slot in the grid: initItem shows the actor's arms icon texture and stores its
 * card info, and a click queues a card-info window for that card.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndRaceSettingItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoRaceSettingItem>
{
    public WCGGGUIWndRaceSettingItem(WCGGGUIMonoRaceSettingItem _wnd)
        : base(_wnd)
    {

        _m_dCardInfo = null;
    }

    private WCGCardInfo _m_dCardInfo;
    public WCGCardInfo cardInfo
    {
        get { return _m_dCardInfo; }
    }
    private WCGGuiWndTexture _m_wtTexArmsWnd;//兵种

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Reset releases only the texture and keeps the wrapper for reuse; discard disposes of the
    /// wrapper itself.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wtTexArmsWnd != null)
        {
            _m_wtTexArmsWnd.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wtTexArmsWnd != null)
        {
            _m_wtTexArmsWnd.discard();
        }
        _m_wtTexArmsWnd = null;
    }

    protected override void _onWndInitDone()
    {
        if(wnd == null){

            return;
        }
        if (null != wnd.imgArms)
        {
            _m_wtTexArmsWnd = new WCGGuiWndTexture(wnd.imgArms);
        }

        ALUGUICommon.combineBtnClick(wnd.btnClick, onBtnClick);
    }

    /// <summary>
    /// A null info or an actor ID missing from the actor table leaves the previous card info and
    /// texture unchanged. Otherwise the card info comes from the card manager for the same ID, and
    /// the texture from the table row's icon.
    /// </summary>
    public void initItem(WCGSimpleActorInfo _actorInfo)
    {
        if(_actorInfo == null){

            return;
        }
        WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorInfo.actorID);
        if (actorRef == null)
        {
            return;
        }
        _m_dCardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_actorInfo.actorID);
        if (_m_wtTexArmsWnd != null)
        {
            _m_wtTexArmsWnd.setTexture(actorRef.icon);
        }
    }

    /// <summary>
    /// Queues the card-info window with the current card info, which is null for a blank slot.
    /// </summary>
    public void onBtnClick(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCardInfoNode(_m_dCardInfo));
    }
}
