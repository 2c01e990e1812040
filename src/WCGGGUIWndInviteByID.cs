/*
 * Singleton popup that asks for a player ID to invite into a given slot. setInviteSlotID stores
 * the slot beforehand; confirming parses the typed text and hands the ID and slot to
 * clickDelegate. Both the confirm and close buttons then end the popup by force-closing the latest
 * WCGGGUIAddQueueInviteNode in the GUI queue manager.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndInviteByID : _AWCGGGUIBasicWnd<WCGGGUIMonoInviteByID>
{
     public WCGGGUIWndInviteByID() 
         : base(EALUIWndLayer.ADDITION)
     {
         _m_dClickDelegate = null;
     }

     /// <summary>
     /// The static initializer already sets _g_instance, so the null branch is only a fallback.
     /// </summary>
     public static WCGGGUIWndInviteByID instance
     {
         get
         {
             if (_g_instance == null)
             {
                 _g_instance = new WCGGGUIWndInviteByID();
             }

             return _g_instance;
         }
     }

     protected override string _monoAssetPath
     {
         get { return WCGGGUIMonoInviteByID.assetPath; }
     }

     protected override string _monoObjName
     {
         get { return WCGGGUIMonoInviteByID.objName; }
     }

     protected override GarvaFen.ALResourceCore _resourceCore
     {
         get { return WCGGameResCore.instance; }
     }

     public System.Action<long, int> clickDelegate
     {
         get { return _m_dClickDelegate; }
         set { _m_dClickDelegate = value; }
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
         _m_dClickDelegate = null;
     }

     protected override void _onWndInitDone()
     {
         if (null == wnd)
         {
             return;
         }

        ALUGUICommon.combineBtnClick(wnd.btnConfirm, _onClickConfirmButton);

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
     }

    private void _onClickClose(GameObject _go)
    {
        _quiteDeal();
    }

    /// <summary>
    /// The typed ID is parsed with long.TryParse, and the window closes after the delegate runs.
    /// </summary>
    public void _onClickConfirmButton(GameObject _go)
    {
        // Text that is not a valid long, such as 12a, skips the delegate, and the slot passed is 0
        // if setInviteSlotID was never called.
        long id;
        if (_m_dClickDelegate != null && long.TryParse(wnd.IDText.text, out id))
        {
            _m_dClickDelegate(id, _m_iSlotID);
        }

        _quiteDeal();
    }

    private void _quiteDeal()
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGGUIAddQueueInviteNode));
    }

    public void setInviteSlotID(int _slotID)
    {
        _m_iSlotID = _slotID;
    }

    static WCGGGUIWndInviteByID _g_instance = new WCGGGUIWndInviteByID();

    /// <summary>
    /// Slot index passed back with the ID; it stays set across openings until setInviteSlotID
    /// changes it.
    /// </summary>
    private int _m_iSlotID;

    private System.Action<long, int> _m_dClickDelegate;
}
