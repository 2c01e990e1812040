/*
 * Shows a rule window whose title and content are text keys. Entering loads the window; once
 * inited, scrolling is disabled while the window is shown and re-enabled from the show callback.
 * An enter delegate fills in the translated texts. Quitting discards the window.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneRule : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRule>
{
    protected override void _onEnterScene()
    {
        WCGGGUIWndRule.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndRule.instance.discard();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndRule.instance.enableScrollRect(false);
        WCGGGUIWndRule.instance.showWnd(() =>
        {
            WCGGGUIWndRule.instance.enableScrollRect(true);
        });
    }

    public void EnterScene(string _title, string _content)
    {
        // A null or empty title or content logs an error and leaves the scene untouched.
        if (string.IsNullOrEmpty(_title) || string.IsNullOrEmpty(_content))
        {
            UnityEngine.Debug.LogError("点击的规则按钮配置错误");
            return;
        }
        enterScene();
        // Both strings go through getLanguage, so callers pass keys for the translation table, not
        // display text.
        regEnterDelegate(() => 
        {
            WCGGGUIWndRule.instance.refreshWindow(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_title),
                                                  WCGSingleton<WCGTextTranslate>.instance.getLanguage(_content));
        });
    }
}
