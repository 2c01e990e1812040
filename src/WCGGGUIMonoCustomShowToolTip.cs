/*
 * Shows tipGo at UI scale 1 only while pressBtnGo is held down and sets scale 0 on release. Awake
 * binds the press handler and starts at 0.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;

public class WCGGGUIMonoCustomShowToolTip : MonoBehaviour
{
    public GameObject pressBtnGo;
    public GameObject tipGo;

    private bool _m_bIsShow = false;

    private void Awake()
    {
        ALUGUICommon.combineBtnPress(pressBtnGo, _onPressButton);

        _m_bIsShow = false;
        _refreshTip();
    }

    protected void _onPressButton(bool _isDown, PointerEventData _pointerEventData)
    {
        // The state follows the pointer's down flag rather than toggling, so every press and
        // release pair ends hidden.
        _m_bIsShow = _isDown;

        _refreshTip();
    }

    protected void _refreshTip()
    {
        if(_m_bIsShow)
        {
            ALUGUICommon.setUIObjScale(tipGo, 1f);
        }
        else
        {
            ALUGUICommon.setUIObjScale(tipGo, 0f);
        }
    }
}
