/*
 * Builds the grid of language buttons from the configured language list plus the current language,
 * reusing button windows from earlier refreshes and hiding any left over. Clicking a button closes
 * the language select and settings scenes, stores the chosen language and tells the game the
 * language changed. _onWndInitDone must have run before refreshWidnow, because it creates the list
 * that holds the buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndCommonSelectButtonGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonSelectButton, WCGGGUIMonoCommonSelectButtonGrid, WCGGGUIWndLanguageSelectButton> 
{    
    public  List<WCGGGUIWndLanguageSelectButton>           _m_lItemGroupList;

    //-------------------------------------------------------------------
    public WCGGGUIWndCommonSelectButtonGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono)
    {
        
    }
    protected override WCGGGUIWndLanguageSelectButton _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono)
    {
        return new WCGGGUIWndLanguageSelectButton(_itemMono);
    }
    //-------------------------------------------------------------------
    protected override void _onShowWnd()
    {

    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
    }
    //-------------------------------------------------------------------
    protected override void _onDiscard()
    {
    }
    //-------------------------------------------------------------------
    protected override void _onWndInitDone()
    {
        if (wnd == null)
            return;
        _m_lItemGroupList = new List<WCGGGUIWndLanguageSelectButton>();
    }
    public void refreshWidnow()
    {
        // Copied into a new list so the insert below leaves the configured list unchanged.
        List<EWCGLanguage> langList = new List<EWCGLanguage>(WCGSingleton<WCGRefCoreMgr>.instance.general.show_lang_list);
        EWCGLanguage currentLang = WCGGameSetting.instance.getCurrentLanguage();
        // The current language goes first when the config lacks it, so it always has a button; for
        // example config [A, B] with current C gives [C, A, B].
        if (!langList.Contains(currentLang))
        {
            langList.Insert(0, currentLang);
        }

        WCGGGUIWndLanguageSelectButton itemWnd = null;
        EWCGLanguage lang = EWCGLanguage.NONE;
        int i = 0;
        // j walks the languages while i counts the buttons used; NONE entries are skipped without
        // using a button.
        for (int j = 0; j < langList.Count; j++)
        {
            lang = langList[j];
            if (lang == EWCGLanguage.NONE)
                continue;

            // A new button is made only once every existing one is in use, and its click handler
            // is attached just then, so reused buttons are never subscribed twice.
            if (i >= _m_lItemGroupList.Count)
            {
                itemWnd = addItemWnd();
                // If the container returns no window, that language gets no button and i does not
                // advance.
                if (itemWnd == null)
                    continue;
                _m_lItemGroupList.Add(itemWnd);
                itemWnd.onClickSelectButton += _onClickSelectButton;
            }
            else
            {
                itemWnd = _m_lItemGroupList[i];
            }
            i ++;
            itemWnd.showWnd();
            itemWnd.setItem(lang);
        }

        // Buttons left over from a longer earlier list are hidden, not removed, so a later refresh
        // can reuse them.
        for (int j = i; j < _m_lItemGroupList.Count; j++)
        {
            _m_lItemGroupList[j].hideWnd();
        }
    }
    private void _onClickSelectButton(EWCGLanguage _lang)
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLanguageSelect>.instance.quitScene();
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSettings>.instance.quitScene();
        WCGGameSetting.instance.setCurrentLanguage(_lang);
        WCGSingleton<WCGGame>.instance.onLanguageChanged();
    }
}
