/*
 * Flips tipGo between UI scale 1 and 0 on each click of clickGo. Awake binds the click and applies
 * scale 0, so the tip starts hidden.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;

public class WCGGGUIMonoCustomShowTip : MonoBehaviour
{
    public GameObject clickGo;
    public GameObject tipGo;

    private bool _m_bIsShow = false;

    private void Awake()
    {
        ALUGUICommon.combineBtnClick(clickGo, _onClick);

        _m_bIsShow = false;
        _refreshTip();
    }

    protected void _onClick(GameObject _go)
    {
        // Each click toggles the state, so two clicks return the tip to its former state.
        _m_bIsShow = !_m_bIsShow;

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
