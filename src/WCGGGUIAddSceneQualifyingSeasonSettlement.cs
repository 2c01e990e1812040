
/// <summary>
/// Plays the season settlement for a given result. The result is stored for readers of
/// seasonResult, the settlement window is loaded and shown on entry, and the settlement show is
/// started either immediately or from an enter delegate. Passing null quits the scene. Quitting
/// discards the window and clears the stored result.
/// </summary>
public class WCGGGUIAddSceneQualifyingSeasonSettlement : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneQualifyingSeasonSettlement>
{
    private WCGSeasonResult _m_srSeasonResult;

    public WCGSeasonResult seasonResult
    {
        get { return _m_srSeasonResult; }
    }

    protected override void _onEnterScene()
    {
        WCGGGUIWndQualifyingSettlement.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndQualifyingSettlement.instance.discard();
        _m_srSeasonResult = null;
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndQualifyingSettlement.instance.showWnd();
    }

    public void EnterSeasonSettlement(WCGSeasonResult _result)
    {
        // The result is stored before the null check, and quitScene then clears it again through
        // _onQuitScene.
        _m_srSeasonResult = _result;
        if(_m_srSeasonResult == null)
        {
            quitScene();
            return;
        }

        if (isEntered)
        {
            WCGGGUIWndQualifyingSettlement.instance.startSeasonSettlementShow(_result);
        }
        else
        {
            enterScene();
            // The captured result is used here, not the field, so a later call with a different
            // result does not change what this deferred show plays.
            regEnterDelegate(() => 
            { 
                WCGGGUIWndQualifyingSettlement.instance.startSeasonSettlementShow(_result);
            });
        }
    }

}
