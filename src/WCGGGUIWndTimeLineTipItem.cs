/*
 * Wraps a timeline tip bar that is sized from the actor's blood length and width. Its slider scale
 * shrinks as the progress value grows.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndTimeLineTipItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTimeLineTipUI>
{
    public WCGGGUIWndTimeLineTipItem( WCGGGUIMonoTimeLineTipUI _wnd )
        : base( _wnd )
    {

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
        if( null == wnd )
        {
            return;
        }

        // Init resets the whole item to a scale of 1.
        setScale( 1.0f );
    }

    public void setTimelineValue( WCGActorLogic _Logic )
    {
        if( wnd == null || _Logic==null )
        {
            return;
        }
        ALUGUICommon.setUIObjScale( wnd.lineRootGo , new Vector2( _Logic.ActorRef.blood_length, _Logic.ActorRef.blood_widgth ) );
    }

    public void refresh( float _process )
    {
        if( null == wnd )
        {
            return;
        }

        // Inverts progress, so 0.3 becomes 0.7; progress above 1 would go negative and is clamped
        // to 0.
        _process = 1.0f - _process;
        if( _process < 0.0f )
        {
            _process = 0.0f;
        }

        ALUGUICommon.setSliderTransScale( wnd.lineSlider, _process );
    }

    public void setScale( float _scale = 1.0f )
    {
        if( wnd == null )
        {
            return;
        }
        ALUGUICommon.setUIObjScale( wnd, _scale );
    }
}
