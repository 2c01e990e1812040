/*
 * Shows one battle event as a clickable link entry: a player image, caster and target labels, and
 * an info line filled from a cached text template. Once _onWndInitDone has wrapped whichever image
 * components exist and captured the template, a caller picks one of the show methods. Each show
 * method sets a player image, then _setPosAndText stores the event position, formats the text and
 * shows the entry. A click projects the screen centre onto the horizontal plane through that
 * position, hands the resulting offset to the battle camera and asks the hyper-link bar to remove
 * this entry.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleHyperLinkItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleHyperLinkItem> {
    private Plane                       _m_pPlane;
    private WCGGuiWndTexture            _m_wInsPlayerImageWnd;
    private WCGGuiWndTexture            _m_wTarPlayerImageWnd;
    private WCGGuiWndSprite             _m_wInsUnitImageWnd;
    private WCGGuiWndSprite             _m_wTarUnitImageWnd;
    /// <summary>
    /// World position of the current event, set by each show call and read by the click handler to
    /// build the plane and the camera offset.
    /// </summary>
    private Vector3                     _m_vGoVector;
    /// <summary>
    /// The info label's text as it was at init, kept because the label itself is overwritten with
    /// each formatted result.
    /// </summary>
    private string                      _m_sTempStr;
    public WCGGGUIWndBattleHyperLinkItem(WCGGGUIMonoBattleHyperLinkItem _wnd) : base(_wnd) { }
    public  EWCGEventType eventType {
        get { return wnd.eventType; }
    }
    public  Vector3       eventPos {
        get { return _m_vGoVector; }
    }
    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    /// <summary>
    /// Releases the textures but keeps the wrappers, so the entry can be filled again; _onDiscard
    /// below also drops the wrappers.
    /// </summary>
    protected override void _onReset() {
        if(null != _m_wInsPlayerImageWnd) {
            _m_wInsPlayerImageWnd.discardTexture();
        }
        if(null != _m_wTarPlayerImageWnd) {
            _m_wTarPlayerImageWnd.discardTexture();
        }
        if(null != _m_wInsUnitImageWnd) {
            _m_wInsUnitImageWnd.discardTexture();
        }
        if(null != _m_wTarUnitImageWnd) {
            _m_wTarUnitImageWnd.discardTexture();
        }
    }
    protected override void _onDiscard() {
        if(null != _m_wInsPlayerImageWnd) {
            _m_wInsPlayerImageWnd.discard();
        }
        _m_wInsPlayerImageWnd  = null;
        if(null != _m_wTarPlayerImageWnd) {
            _m_wTarPlayerImageWnd.discard();
        }
        _m_wTarPlayerImageWnd  = null;
        if(null != _m_wInsUnitImageWnd) {
            _m_wInsUnitImageWnd.discard();
        }
        _m_wInsUnitImageWnd    = null;
        if(null != _m_wTarUnitImageWnd) {
            _m_wTarUnitImageWnd.discard();
        }
        _m_wTarUnitImageWnd    = null;
    }
    protected override void _onWndInitDone() {
        if(null == wnd) {
            return;
        }
        // A wrapper is created only when its component is assigned, which is why the setters and
        // the reset and discard paths test each one for null.
        if(null != wnd.insPlayer) {
            _m_wInsPlayerImageWnd = new WCGGuiWndTexture     (wnd.insPlayer);
        }
        if(null != wnd.tarPlayer) {
            _m_wTarPlayerImageWnd = new WCGGuiWndTexture     (wnd.tarPlayer);
        }
        if(null != wnd.insUnit) {
            _m_wInsUnitImageWnd   = new WCGGuiWndSprite      (wnd.insUnit  );
        }
        if(null != wnd.tarUnit) {
            _m_wTarUnitImageWnd   = new WCGGuiWndSprite      (wnd.tarUnit  );
        }
        if(null != wnd.infoText) {
            _m_sTempStr  = wnd.infoText.text;
        }
        ALUGUICommon.combineBtnClick(wnd.HyperLinkBtn, _OnBtnClick);
    }
    /// <summary>
    /// Only this variant fills the target player image; the other four show methods fill the
    /// instigator image instead.
    /// </summary>
    public void attackedShow(WCGGTextureIndex _index, string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr) {
        _setTarPlayerImg(_index);
        _setPosAndText(_goVector, _str, _casterPlayerStr, _beHiterPlayerStr);
    }
    public void importantAttackedShow(WCGGTextureIndex _index, string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr) {
        _setInsPlayerImg(_index);
        _setPosAndText(_goVector, _str, _casterPlayerStr, _beHiterPlayerStr);
    }
    public void mineralOccupiedShow(WCGGTextureIndex _index, string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr) {
        _setInsPlayerImg(_index);
        _setPosAndText(_goVector, _str, _casterPlayerStr, _beHiterPlayerStr);
    }
    public void mineralBuildedShow(WCGGTextureIndex _index, string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr) {
        _setInsPlayerImg(_index);
        _setPosAndText(_goVector, _str, _casterPlayerStr, _beHiterPlayerStr);
    }
    public void viewEnemy(WCGGTextureIndex _index, string[] _str, Vector3 _goVector, string _casterPlayerStr, string _beHiterPlayerStr) {
        _setInsPlayerImg(_index);
        _setPosAndText(_goVector, _str, _casterPlayerStr, _beHiterPlayerStr);
    }

    private void _setInsPlayerImg(WCGGTextureIndex _spriteIndex) {
        if(null != _m_wInsPlayerImageWnd) {
            _m_wInsPlayerImageWnd.setTexture(_spriteIndex);
        }
    }
    private void _setTarPlayerImg(WCGGTextureIndex _spriteIndex) {
        if(null != _m_wTarPlayerImageWnd) {
            _m_wTarPlayerImageWnd.setTexture(_spriteIndex);
        }
    }
    private void _setInsUnitImage(WCGGSpriteIndex _spriteIndex) {
        if(null != _m_wInsUnitImageWnd) {
            _m_wInsUnitImageWnd.setTexture(_spriteIndex);
        }
    }
    private void _setTarunitImage(WCGGSpriteIndex _spriteIndex) {
        if(null != _m_wTarUnitImageWnd) {
            _m_wTarUnitImageWnd.setTexture(_spriteIndex);
        }
    }

    private void _setPosAndText(Vector3 _goVector, string[] _str, string _casterPlayerStr, string _beHiterPlayerStr) {
        _m_vGoVector = _goVector;
        if(null != wnd && null != wnd.infoText) {
            // Restoring the template first matters: with template "{0} hit {1}" and _str {"A","B"}
            // the label becomes "A hit B", and formatting that result again would find no
            // placeholders, so the next event's names would never appear.
            wnd.infoText.text = _m_sTempStr;
            // The string array supplies the format arguments, one element per placeholder index;
            // string.Format throws FormatException if the template uses an index beyond the array.
            wnd.infoText.text = string.Format(wnd.infoText.text, _str);
        }
        ALUGUICommon.setLabelTxt(wnd.casterPlayerText, _casterPlayerStr);
        ALUGUICommon.setLabelTxt(wnd.beHiterPlayerText, _beHiterPlayerStr);
        showWnd();
    }
    private void _OnBtnClick(GameObject _go) {
        // An upward normal makes this the horizontal plane at the event's height, so the
        // screen-centre hit and the event point share Y and the offset has zero Y. Example: centre
        // hit (10, 0, 20) and event (4, 0, 5) give MoveDelta((6, 0, 15)). The plane must be set
        // before GetPos runs, since GetPos raycasts against it.
        _m_pPlane = new Plane(Vector3.up, _m_vGoVector);
        WCGSingleton<WCGBattleCameraControl>.instance.MoveDelta(GetPos(new Vector2(Screen.width / 2f, Screen.height / 2f)) -_m_vGoVector);
        WCGGGUIWndBattleHyperLinkBar.instance.removeWnd(this);
    }
    /// <summary>
    /// Projects a screen point onto _m_pPlane. The plane is set by the click handler to the
    /// horizontal plane through the event position.
    /// </summary>
    private Vector3 GetPos(Vector2 _screenPos) {
        var ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
        float enter;
        // enter receives the distance along the ray to the plane, and GetPoint turns that distance
        // into the world position returned.
        _m_pPlane.Raycast(ray, out enter);
        Vector3 worldpos = ray.GetPoint(enter);
        return worldpos;
    }
}
