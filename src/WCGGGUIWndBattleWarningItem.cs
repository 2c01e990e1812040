/*
 * Drives one battle warning notice made of two player head textures, two unit sprites, an info
 * label and a show/stop animation. _onWndInitDone wraps whichever image slots the mono has and
 * saves the info label's starting text as a format template. Each warningShow overload fills the
 * images it has data for. setInfo then formats the template with the given strings, records the
 * event position, sets the two player name labels and plays the show animation. _onReset only
 * releases loaded textures so the item can be reused, while _onDiscard also drops the wrappers.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleWarningItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleWarningItem> {

    /// <summary>
    /// Each wrapper exists only when the matching mono slot was assigned, and every setter skips a
    /// missing one.
    /// </summary>
    private WCGGuiWndTexture _m_wInsPlayerImageWnd = null;
    private WCGGuiWndTexture _m_wTarPlayerImageWnd = null;
    private WCGGuiWndSprite _m_wInsUnitImageWnd = null;
    private WCGGuiWndSprite _m_wTarUnitImageWnd = null;
    /// <summary>
    /// Position of the last shown event, exposed as eventPos for the container's proximity checks.
    /// </summary>
    private Vector3 _m_vGoVector;
    /// <summary>
    /// Info label text captured at init and reused as the format template on every setInfo.
    /// </summary>
    private string _m_sTempStr = null;
    public WCGGGUIWndBattleWarningItem(WCGGGUIMonoBattleWarningItem _wnd) : base(_wnd) { }
    public EWCGEventType eventType {
        get { return wnd.eventType; }
    }

    public Vector3 eventPos {
        get { return _m_vGoVector; }
    }
    protected override void _onShowWnd()
    {
    }    
    protected override void _onHideWnd()
    {
    }
	/// <summary>
	/// Releases textures but keeps the wrappers, so the item can be shown again after a reset.
	/// </summary>
	protected override void _onReset() {
        if (null != _m_wInsPlayerImageWnd) {
            _m_wInsPlayerImageWnd.discardTexture();
        }
        if (null != _m_wTarPlayerImageWnd) {
            _m_wTarPlayerImageWnd.discardTexture();
        }
        if (null != _m_wInsUnitImageWnd) {
            _m_wInsUnitImageWnd.discardTexture();
        }
        if (null != _m_wTarUnitImageWnd) {
            _m_wTarUnitImageWnd.discardTexture();
        }
    }    
    protected override void _onDiscard() {
        if (null != _m_wInsPlayerImageWnd) {
            _m_wInsPlayerImageWnd.discard();
        }
        _m_wInsPlayerImageWnd = null;
        if (null != _m_wTarPlayerImageWnd) {
            _m_wTarPlayerImageWnd.discard();
        }
        _m_wTarPlayerImageWnd = null;

        if (null != _m_wInsUnitImageWnd) {
            _m_wInsUnitImageWnd.discard();
        }
        _m_wInsUnitImageWnd = null;

        if (null != _m_wTarUnitImageWnd) {
            _m_wTarUnitImageWnd.discard();
        }
        _m_wTarUnitImageWnd = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd) {
            return;
        }

        // Image wrappers are built only here; before this runs, every image setter does nothing
        // and setInfo has no template.
        if (null != wnd.insPlayer) {
            _m_wInsPlayerImageWnd = new WCGGuiWndTexture(wnd.insPlayer);
        }
        if (null != wnd.tarPlayer) {
            _m_wTarPlayerImageWnd = new WCGGuiWndTexture(wnd.tarPlayer);
        }

        if (null != wnd.insUnit) {
            _m_wInsUnitImageWnd = new WCGGuiWndSprite(wnd.insUnit);
        }
        if (null != wnd.tarUnit) {
            _m_wTarUnitImageWnd = new WCGGuiWndSprite(wnd.tarUnit);
        }
        if (null != wnd.infoText) {
            _m_sTempStr = wnd.infoText.text;
        }
    }
    public void hideWarning() {
        if (null == wnd) {
            return;
        }
        if (null != wnd.anim) {
            // PlayMode.StopAll stops any other clip on the Animation first, so stop and show cut
            // each other off.
            wnd.anim.Play("stop",PlayMode.StopAll);
        }
    }

    public void showWarning() {
        if (null == wnd) {
            return;
        }
        if (null != wnd.anim) {
            wnd.anim.Play("show", PlayMode.StopAll);
        }
    }
    /// <summary>
    /// The caster's unit image uses the operation's icon and falls back to the caster actor's
    /// small_icon only when no operation is given. A missing team or player leaves the head image
    /// unchanged.
    /// </summary>
    public void warningShow(long _casterGroupID, long _beHiterGroupID, WCGActorLogic _insTar, WCGActorLogic _tarActor, string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr, WCGActorOperation _operation) {
        if (null != _insTar) {
            if (null != _insTar.BelongTeam && null != _insTar.BelongTeam.Player) {
                setInsPlayerImg(_insTar.BelongTeam.Player.playerHeadPic);
            }
            if (null != _operation) {
                setInsUnitImage(_operation.icon);
            } else if (null != _insTar.ActorRef) {
                setInsUnitImage(_insTar.ActorRef.small_icon);
            }
        }
        if (null != _tarActor) {

            if (null != _tarActor.BelongTeam && null != _tarActor.BelongTeam.Player) {
                setTarPlayerImg(_tarActor.BelongTeam.Player.playerHeadPic);
            }

            if (null != _tarActor.ActorRef) {
                setTarunitImage(_tarActor.ActorRef.small_icon);
            }
        }

        setInfo(_str, _goVector, _casterPlayerStr, _beHiterPlayerStr);

    }

    /// <summary>
    /// Same as the overload with an operation, except that the caster's unit image always comes
    /// from the actor's small_icon.
    /// </summary>
    public void warningShow(long _casterGroupID, long _beHiterGroupID, WCGActorLogic _insTar, WCGActorLogic _tarActor, string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr) {
        if (null != _insTar) {
            if (null!=_insTar.BelongTeam && null != _insTar.BelongTeam.Player) {
                setInsPlayerImg(_insTar.BelongTeam.Player.playerHeadPic);
            }
            if ( null != _insTar.ActorRef) {
                setInsUnitImage(_insTar.ActorRef.small_icon);
            }
        }
        if (null != _tarActor) {

            if (null!=_tarActor.BelongTeam &&null != _tarActor.BelongTeam.Player) {
                setTarPlayerImg(_tarActor.BelongTeam.Player.playerHeadPic);
            }

            if (null != _tarActor.ActorRef) {
                setTarunitImage(_tarActor.ActorRef.small_icon);
            }
        }

        setInfo(_str, _goVector, _casterPlayerStr, _beHiterPlayerStr);

    }

    /// <summary>
    /// Sets only the caster's images, from ready indexes. The target head and unit images are not
    /// touched and keep what they last held.
    /// </summary>
    public void warningShow(long _casterGroupID, long _beHiterGroupID, WCGGTextureIndex _casterPlayerIndex, WCGGSpriteIndex _casterActorIcon, string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr) {
        setInsPlayerImg(_casterPlayerIndex);
        setInsUnitImage(_casterActorIcon);

        setInfo(_str, _goVector, _casterPlayerStr, _beHiterPlayerStr);

    }
    private void setInsPlayerImg(WCGGTextureIndex _spriteIndex) {
        if (null != _m_wInsPlayerImageWnd) {
            _m_wInsPlayerImageWnd.setTexture(_spriteIndex);
        }
    }
    private void setTarPlayerImg(WCGGTextureIndex _spriteIndex) {
        if (null != _m_wTarPlayerImageWnd) {
            _m_wTarPlayerImageWnd.setTexture(_spriteIndex);
        }
    } 
    private void setInsUnitImage(WCGGSpriteIndex _spriteIndex) {
        if (null != _m_wInsUnitImageWnd) {
            _m_wInsUnitImageWnd.setTexture(_spriteIndex);
        }
    }


    private void setTarunitImage(WCGGSpriteIndex _spriteIndex) {
        if (null != _m_wTarUnitImageWnd) {
            _m_wTarUnitImageWnd.setTexture(_spriteIndex);
        }
    }

    /// <summary>
    /// Puts the template back before formatting, because the formatted result overwrites
    /// infoText.text; without it a second call would format the previous message. Example: template
    /// "{2} ready" with _str {"", "", "Scout", "", ""} gives "Scout ready". string.Format throws if
    /// _str is null or shorter than the highest placeholder index plus one, and null entries format
    /// as empty.
    /// </summary>
    private void setInfo(string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr) {
        if (null != wnd && null != wnd.infoText) {
            wnd.infoText.text = _m_sTempStr;
            ALUGUICommon.setLabelTxt(wnd.infoText,string.Format( wnd.infoText.text, _str));
        }

        // Stored even when there is no info label, so eventPos always reflects the latest showing.
        _m_vGoVector = _goVector;
        ALUGUICommon.setLabelTxt(wnd.casterPlayerText, _casterPlayerStr);
        ALUGUICommon.setLabelTxt(wnd.beHiterPlayerText, _beHiterPlayerStr);


        // Plays the show animation and then shows the window, on every warningShow.
        showWarning();
        showWnd();
    }

}
