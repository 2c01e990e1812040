/*
 * Shows a queue of upgraded cards. EnterScene stores the list and enters the scene, which loads
 * the queue window and passes it the stored list once initialized.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIAddSceneCardUp : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardUp>
{
    private List<WCGCardInfo> _m_lCardUpQueuelist;

    protected override void _onEnterScene()
    {
        WCGGGUIWndCardUpQueue.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndCardUpQueue.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndCardUpQueue.instance.init(_m_lCardUpQueuelist);
    }

    public void EnterScene(List<WCGCardInfo> _list)
    {
        // This must be assigned before enterScene, because _onSceneInited reads this field.
        _m_lCardUpQueuelist = _list;

        enterScene();
    }
}
