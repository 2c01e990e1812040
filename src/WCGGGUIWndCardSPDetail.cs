/*
 * Holds a single detail popup on the addition layer that shows a special-type description for an
 * actor. showWnd fills the description text from the reference looked up by actor id, then shows
 * the window. setWndPos converts a screen point into the window's local space and moves the panel
 * 200 units up. The close button rolls back the UI queue, with a throttle on repeated clicks.
 */
using UnityEngine;

public class WCGGGUIWndCardSPDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoCardSPDetail>
{
    /// <summary>
    /// Created eagerly; the getter recreates the instance only if this field has been cleared.
    /// </summary>
    private static WCGGGUIWndCardSPDetail _g_instance = new WCGGGUIWndCardSPDetail();

    public static WCGGGUIWndCardSPDetail instance
    {
        get
      {
          if (WCGGGUIWndCardSPDetail._g_instance == null)
          {
              WCGGGUIWndCardSPDetail._g_instance = new WCGGGUIWndCardSPDetail();
          }
          return WCGGGUIWndCardSPDetail._g_instance;
      }
    }

    protected WCGGGUIWndCardSPDetail()
        : base(GarvaFen.EALUIWndLayer.ADDITION)
    {


    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoCardSPDetail.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoCardSPDetail.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }


    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }




    public void showWnd(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty)
    {
        // Content is filled before the base show call.
        _setCardSPDetail(_actorRef, _panelProperty);
        base.showWnd();
    }

    public void setWndPos(Vector2 _screenPos)
    {
        if (wnd == null)
        {
            return;
        }
        Vector2 pos;
        // Maps the screen point into the local space of the window's own RectTransform and then
        // offsets it 200 units upward.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.gameObject.GetComponent<RectTransform>(), _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out pos);
        pos.Set(pos.x,pos.y+200f);
        GarvaFen.ALUGUICommon.setUIPos(wnd.wndRect,pos);
    }

    private void _setCardSPDetail(WCGActorRefObj _actorRef, ActorPanelProperty _panelProperty)
    {
        if (_actorRef == null || _panelProperty == null)
        {
            resetWnd();
            return;
        }
        
        // Looked up by actor id; the panel property is only null-checked and does not affect the
        // text.
        WCGSPTypeRefObj spRef = WCGSingleton<WCGRefCoreMgr>.instance.spTypeMap.getRef(_actorRef.id);
        if (spRef != null)
        {
            // When no reference exists, the description text keeps whatever it showed before.
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(spRef.desc, spRef.desc_args_list.ToArray()));
        }
        
    }

    /// <summary>
    /// Whole seconds of real time before which further close clicks are ignored.
    /// </summary>
    long nextClickTime = 0;
    private void _onClickCloseBtn(GameObject _go)
    {
        // Both sides are truncated to whole seconds: a click at 12.3s passes and sets 13, so the
        // next accepted click comes at 14.0s or later, between 1 and 2 seconds afterwards.
        if ((long)Time.realtimeSinceStartup > nextClickTime)
        {
            nextClickTime = (long)Time.realtimeSinceStartup + 1;
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
    }
}
