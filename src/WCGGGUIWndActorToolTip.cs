/*
 * Shows a tooltip for an actor or building: icon, translated name, type, one row per configured
 * property, and either a talent grid or an introduction text. setActorDetail and setBuildingDetail
 * both start with setDetailbase, which fills the shared parts and rebuilds the summed property
 * values. After that they differ only in which nodes are visible and what goes under them.
 * Property rows and the talent grid are wrapped once when the window finishes init, and are reset
 * or discarded with the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndActorToolTip : _AWCGGGUIBasicWnd<WCGGGUIMonoActorToolTip>
{
    private         WCGActorRefObj                      _m_actorRef         = null;

    private         WCGGGUIWndCardTalentGrid            _m_wTalentSubWnd    = null;
    private         List<WCGGGUIWndActorPropItem>       _m_lPropList        = null;
    private         WCGGuiWndSprite                     _m_wIconWnd         = null;

    private         WCGPropertyContainer                _m_basicProperty    = null;

    private static  WCGGGUIWndActorToolTip              _g_instance         = new WCGGGUIWndActorToolTip();

    /// <summary>
    /// Scratch reference reused by every loop over the property rows; it holds no state between
    /// calls.
    /// </summary>
    private         WCGGGUIWndActorPropItem             tmpWnd              = null;

    protected WCGGGUIWndActorToolTip()
        :base(GarvaFen.EALUIWndLayer.ADDITION)
    {

    }

    public static WCGGGUIWndActorToolTip        instance
    {
        get 
        { 
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndActorToolTip();
            }
            return _g_instance;
        }
    }

    protected override string   _monoAssetPath
    {
        get
        { 
            return WCGGGUIMonoActorToolTip.assetPath; 
        }
    }

    protected override string _monoObjName
    {
        get
        { 
            return WCGGGUIMonoActorToolTip.objName; 
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        
    }

    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// Only resets the sub-windows and releases the icon texture; _onDiscard also discards the rows
    /// and drops the references.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discardTexture();
        }
        if (null != _m_wTalentSubWnd)
        {
            _m_wTalentSubWnd.resetWnd();
        }
        // Null rows are skipped in each loop over _m_lPropList, though init only adds newly built
        // wrappers.
        if (null != _m_lPropList) 
        {
            tmpWnd = null;
            for (int i = 0; i < _m_lPropList.Count; ++i)
            {
                tmpWnd = _m_lPropList[i];
                if (null == tmpWnd)
                {
                    continue;
                }
                tmpWnd.resetWnd();
            }
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.discardTexture();
        }
        _m_wIconWnd = null;
        if (null != _m_wTalentSubWnd)
        {
            _m_wTalentSubWnd.resetWnd();
        }
        _m_wTalentSubWnd = null;
        if (null != _m_lPropList)
        {
            tmpWnd = null;
            for (int i = 0; i < _m_lPropList.Count; ++i)
            {
                tmpWnd = _m_lPropList[i];
                if (null == tmpWnd)
                {
                    continue;
                }
                tmpWnd.discard();
            }
        }
        _m_lPropList.Clear();
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoTalentGrid)
        {
            // The talent grid is built in its card tooltip mode.
            _m_wTalentSubWnd = new WCGGGUIWndCardTalentGrid(wnd.monoTalentGrid, EWCGGUIActorTalentUIType.CARD_TOOLTIP);
        }
        if (null != wnd.imgIcon)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.imgIcon);
        }
        if (null == _m_lPropList)
        {
            _m_lPropList = new List<WCGGGUIWndActorPropItem>();
        }
        if (null != wnd.propList)
        {
            WCGGGUIMonoActorPropItem mono = null;
            for (int i = 0; i < wnd.propList.Count; ++i)
            {
                mono = wnd.propList[i];
                if (null == mono)
                {
                    continue;
                }
                _m_lPropList.Add(new WCGGGUIWndActorPropItem(mono));
            }
        }
    }

    /// <summary>
    /// Returns without changes for a null actor. Otherwise it fills the shared parts, then shows
    /// the talent grid when the level info exists and its main_city_skill_list_show is non-empty.
    /// </summary>
    public void setActorDetail(WCGActorRefObj _actorRef, int _level, WCGActorLogic _condition) 
    {
        if (null == _actorRef)
        {
            return;
        }
        // Only setActorDetail records the actor; setBuildingDetail leaves _m_actorRef unchanged.
        _m_actorRef = _actorRef;
        setDetailbase(_m_actorRef, _level);
        // The level info may be missing; the introduction text is shown in that case.
        WCGActorLevel actorActive = _actorRef.GetLevelInfo(_level);
        // Both branches show the property node and hide the unlock tip; the branch only picks
        // between the talent grid and the plain introduction text.
        if (null != actorActive && actorActive.main_city_skill_list_show.Count>0)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.propNode, true);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.unlockTipNode, false);
            if (null != _m_wTalentSubWnd)
            {
                _m_wTalentSubWnd.showWnd();
                _m_wTalentSubWnd.setItemsList(_actorRef,actorActive, _level, _condition);
            }
        }
        else
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.unlockTipNode, false);
            GarvaFen.ALUGUICommon.setGameObjEnable(wnd.propNode, true);            
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_actorRef.introduce));
        }
    }

    public void setBuildingDetail(WCGActorRefObj _actorRef, int _level)
    {
        if (null == _actorRef)
        {
            return;
        }

        // Buildings show the unlock tip instead of the property node and always use the
        // introduction text.
        setDetailbase(_actorRef, _level);

        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.unlockTipNode, true);
        GarvaFen.ALUGUICommon.setGameObjEnable(wnd.propNode, false);
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_actorRef.introduce));
    }
    private void setDetailbase(WCGActorRefObj _actorRef, int _level)
    {
        if (null == _actorRef)
        {
            return;
        }

        if (null != _m_wIconWnd)
        {
            _m_wIconWnd.setTexture(_actorRef.small_icon);
        }

        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_actorRef.name));
        WCGRaceRefObj rrace = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_actorRef.raceId);
        // The type label is written only when the actor's race reference exists; otherwise it
        // keeps its previous text.
        if (null != rrace)
        {
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtType, _actorRef.getActorTypeName());
        }

        WCGActorLevel nextLevelRef = _actorRef.GetLevelInfo(_level);

        WCGCardUpRefObj cardLevelRef = _actorRef.getCardUpLevelRef(_level);

        // A new container is built on each call, so values from an earlier actor never carry over.
        // It sums the base property, the level's addition if that level exists, and the card
        // upgrade addition if that exists.
        _m_basicProperty = new WCGPropertyContainer();
        _m_basicProperty.addModifier(_actorRef.property);
        if (null != nextLevelRef)
        {
            _m_basicProperty.addModifier(nextLevelRef.addition_property);
        }
        if (null != cardLevelRef)
        {
            _m_basicProperty.addModifier(cardLevelRef.addition_property);
        }

        tmpWnd = null;
        for (int i = 0; i < _m_lPropList.Count; ++i)
        {
            tmpWnd = _m_lPropList[i];
            if (null == tmpWnd)
            {
                continue;
            }
            // Each row reads the summed value for its own prop and receives it divided by 100; a
            // row whose result is zero or less hides itself.
            tmpWnd.setPropertyItem(_actorRef, _m_basicProperty.getValue(tmpWnd.wnd.prop) / 100L);
        }
    }
}
