using UnityEngine;

/// <summary>
/// One star in the grade row; only plays a named animator state.
/// </summary>
public class WCGGGUIWndGradeStar : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGradeStar>
{
    public WCGGGUIWndGradeStar(WCGGGUIMonoGradeStar _wnd) : base(_wnd)
    { /*NOTHING TO DO NOW*/}

    protected override void _onShowWnd()
    {
        //NOTHING TODO NOW.
    }

    protected override void _onHideWnd()
    {
        //NOTHING TODO NOW.
    }

    protected override void _onReset()
    {
        //NOTHING TODO NOW.
    }

    protected override void _onDiscard()
    {
        //NOTHING TODO NOW.
    }

    protected override void _onWndInitDone()
    {
        //NOTHING TODO NOW.
        if (null == wnd)
        {
            return;
        }
    }

    /// <summary>
    /// Plays the state directly, with no trigger or transition.
    /// </summary>
    public void play(string _animName)
    {
        if (wnd == null || wnd.anim == null)
        {
            return;
        }
        wnd.anim.Play(_animName);
    }
}
