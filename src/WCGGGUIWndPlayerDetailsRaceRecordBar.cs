/*
 * Shows record counts and win rates by battle type, for the local player or for another player.
 * _onWndInitDone wraps each prefab record item once. showSelfInfo and showOtherInfo then walk
 * those wrappers; each asks its source for the record matching the item's battle statistic type
 * and passes it to the item to render. A show call made before initialisation finds an empty list
 * and changes nothing.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndPlayerDetailsRaceRecordBar : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoPlayerDetailsRaceRecordBar>
{
    #region Member
    /// <summary>
    /// Path and object name passed to the constructor and returned to the base class, which uses
    /// them to load the prefab.
    /// </summary>
    private string                                                          _m_sAssetPath;
    private string                                                          _m_sObjNmae;

    // 战斗类型的列表
    private List<WCGGGUIWndPlayerDetailsRaceRecordItem>                     _m_lItemList = new List<WCGGGUIWndPlayerDetailsRaceRecordItem>();
    #endregion

    #region Property
    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }
    protected override string _monoObjName
    {
        get { return _m_sObjNmae; }
    }
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }
    protected override Texture _defaultReplaceTexture
    {
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }
    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return WCGGGUITextureCacheMgr.instance; }
    }
    #endregion

    #region Method
    public WCGGGUIWndPlayerDetailsRaceRecordBar(string _assetPath, string _objName, Transform _parent)
        : base(_parent)
    {
        _m_sAssetPath                                                       = _assetPath;
        _m_sObjNmae                                                         = _objName;
    }

    protected override void _onDiscard() 
    { 
        
    }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onShowWnd() { }
    /// <summary>
    /// Returns without wrapping anything when the mono is missing; otherwise builds one wrapper per
    /// prefab item, in prefab order.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        WCGGGUIWndPlayerDetailsRaceRecordItem  item                         = null;
        for (int i = 0; i < wnd.raceItemList.Count; ++i)
        {
            item           = new WCGGGUIWndPlayerDetailsRaceRecordItem(wnd.raceItemList[i]);
            _m_lItemList.Add(item);
        }
    }

    /// <summary>
    /// Each item asks the player record manager for its own battle statistic type; a null record is
    /// shown as zero games.
    /// </summary>
    public void showSelfInfo()
    {
        for (int i = 0; i < _m_lItemList.Count; ++i)
        {
            EBattleStastic stasticType                                      = _m_lItemList[i].raceType;
            WCGPlayerRankRecordData playerRecordData                        = WCGSingleton<WCGPlayerRecordMgr>.instance.getPlayerRankRecordData(stasticType);
            _m_lItemList[i].setItem(playerRecordData);
        }
    }
    /// <summary>
    /// Same as showSelfInfo, but the records are read from the given player's info.
    /// </summary>
    public void showOtherInfo(OtherPlayerInfo _otherInfo)
    {
        for (int i = 0; i < _m_lItemList.Count; ++i)
        {
            EBattleStastic stasticType                              = _m_lItemList[i].raceType;
            WCGPlayerRankRecordData playerRecordData                = _otherInfo.getPlayerRankRecordData(stasticType);
            _m_lItemList[i].setItem(playerRecordData);
        }
    }
    #endregion
}
