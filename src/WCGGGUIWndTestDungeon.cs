/*
 * Test dungeon window on the addition layer, held as a singleton. Once its mono window loads, it
 * wraps each listed dungeon item and each AI battle entry in controller objects. Its close button
 * quits the test dungeon addition scene, as does selecting a dungeon item while that scene is
 * entered. Reset empties the wrapper lists, while discard also drops them.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class WCGGGUIWndTestDungeon : _AWCGGGUIBasicWnd<WCGGGUIMonoTestDungeon>
{

    private List<WCGGGUIWndTestDungeonItem> _m_lDungeonItemList = null;
    private WCGGGUIWndDungeonFightAIItem _m_wDungeonFightAIItem = null;
    /// <summary>
    /// Filled in _onWndInitDone; _m_wDungeonFightAIItem only holds the last entry created there.
    /// </summary>
    private List<WCGGGUIWndDungeonFightAIItem> _m_lDungeonFightAIList = null;

    /*Singleton Config-Para*/
    private static WCGGGUIWndTestDungeon _g_instance = new WCGGGUIWndTestDungeon();
    protected WCGGGUIWndTestDungeon() : base(GarvaFen.EALUIWndLayer.ADDITION) { }
    /*Singleton Config-Func*/
    public static WCGGGUIWndTestDungeon instance { get { if (_g_instance == null) { _g_instance = new WCGGGUIWndTestDungeon(); } return _g_instance; } }

    protected override string _monoAssetPath { get { return WCGGGUIMonoTestDungeon.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoTestDungeon.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        // empty
    }

    protected override void _onHideWnd()
    {
        // empty
    }

    /// <summary>
    /// Reset keeps the lists for reuse, while _onDiscard below also sets them to null, so init must
    /// rebuild them.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_lDungeonItemList)
        {
            _m_lDungeonItemList.Clear();
        }

        if (null != _m_lDungeonFightAIList)
        {
            _m_lDungeonFightAIList.Clear();
        }

    }

    protected override void _onDiscard()
    {
        if (null != _m_lDungeonItemList)
        {
            _m_lDungeonItemList.Clear();
        }
        _m_lDungeonItemList = null;

        if (null != _m_lDungeonFightAIList)
        {
            _m_lDungeonFightAIList.Clear();
        }
        _m_lDungeonFightAIList = null;

    }

    protected override void _onWndInitDone()
    {
        // Nothing is built if the mono window is absent, leaving both lists null.
        if (null == wnd)
        {
            return;
        }

        _m_lDungeonItemList = new List<WCGGGUIWndTestDungeonItem>();
        if (null != wnd.dungeonItemList)
        {
            foreach (WCGGGUIMonoBaseDungeonItem _item in wnd.dungeonItemList)
            {
                // Null slots in the window's item list are skipped.
                if (null == _item)
                {
                    continue;
                }

                _m_lDungeonItemList.Add(new WCGGGUIWndTestDungeonItem(_item));
            }
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);

        _m_lDungeonFightAIList = new List<WCGGGUIWndDungeonFightAIItem>();
        if (null != wnd.testAIbattleDungeonMonoList)
        {
            foreach (WCGGGUIMonoTestDungeon.testAIbattleDungeonItem mlist in wnd.testAIbattleDungeonMonoList)
            {
                if (mlist == null)
                {
                    continue;
                }

                // Entries without a dungeon item are skipped; the rest are initialised with their
                // group ID and AI info list before being kept.
                if (mlist.dungeonItem != null)
                {
                    _m_wDungeonFightAIItem = new WCGGGUIWndDungeonFightAIItem(mlist.dungeonItem);

                    _m_wDungeonFightAIItem.init(mlist.selfGroupID, mlist.aiInfoList);
                    _m_lDungeonFightAIList.Add(_m_wDungeonFightAIItem);
                }
            }
        }
    }


    private void _onClickCloseBtn(GameObject _go)
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTestDungeon>.instance.quitScene();
    }


    /// ///////
    // nested class
    /// ///////

    public class WCGGGUIWndTestDungeonItem : _ATWCGGGUIWndDungeonItem<WCGGGUIMonoBaseDungeonItem>
    {

        public WCGGGUIWndTestDungeonItem(WCGGGUIMonoBaseDungeonItem _wnd)
            : base(_wnd)
        { ;}

        public override void _onClickSelectButton(GameObject _go)
        {
            base._onClickSelectButton(_go);
            // Quits only when the test dungeon scene is entered, after the base selection
            // handling.
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTestDungeon>.instance.isEntered)
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTestDungeon>.instance.quitScene();
        }
    }
}
