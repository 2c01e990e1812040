/*
 * Extends the web view with play and refresh buttons and with extra URL schemes taken from the
 * inspector list, all set up in _onSubAwake. The view is drawn on the main fullCanvas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using GarvaFen;

public class WCGGGUIMonoCustomWebView : UniWebView
{
    public GameObject PlayBtn;
    public GameObject RefreshBtn;

    public List<string> UrlScheme = new List<string>();
    public string CurPageUrl { get { return Url; } }

    public override void _onSubAwake()
    {
        AddUrlScheme();

        ALUGUICommon.combineBtnClick(PlayBtn, _onPlayBtnClick);
        ALUGUICommon.combineBtnClick(RefreshBtn, _onRefreshBtnClick);
    }

    public override Canvas _getCanvas()
    {
        return _AALMonoMain.instance.fullCanvas;
    }

    private void AddUrlScheme()
    {
        // A null list is skipped.
        if (UrlScheme != null)
        {
            for (int i = 0; i < UrlScheme.Count; i++)
            {
                AddUrlScheme(UrlScheme[i]);
            }
        }
    }

    private void _onPlayBtnClick(GameObject _go)
    {
        // Play loads urlOnStart again, while refresh reloads the current page.
        Load(urlOnStart, false);
    }

    private void _onRefreshBtnClick(GameObject _go)
    {
        Reload();
    }
}
