/*
 * Keeps one race's PVE chapter progress and the pointers used for replay and continue. The
 * constructor turns chapter reference objects into a sorted chapter list and then derives the
 * newest chapter and the one after it from the passed count. A server reply to entering a level
 * sets the current level, and refreshCurChapter then derives the current chapter plus the next
 * level and next chapter. playAgain and playNextLevel read those pointers to request level entry.
 * The newest pointers are separate from the current ones; refreshCurChapter falls back to the
 * newest chapter when given null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Common;

public class WCGPVERaceInfo
{
    /// <summary>
    /// Null reference entries are skipped. The list is sorted with the chapter type's default
    /// ordering, so index order is the play order the other methods rely on.
    /// </summary>
    public WCGPVERaceInfo( long _raceId, List<WCGPVEChapterRefObj> _chapterRefList )
    {
        _m_lRaceId = _raceId;
        _m_lChapterInfoList = new List<WCGPVEChapterInfo>();

        if ( null != _chapterRefList )
        {
            WCGPVEChapterInfo _cChapterInfo = null;
            WCGPVEChapterRefObj _cChapterRefObj = null;
            for ( int i = 0; i < _chapterRefList.Count; i++ )
            {
                _cChapterRefObj = _chapterRefList[i];
                if ( null == _cChapterRefObj )
                {
                    continue;
                }

                _cChapterInfo = new WCGPVEChapterInfo( this, _cChapterRefObj );
                _m_lChapterInfoList.Add( _cChapterInfo );
            }
            _m_lChapterInfoList.Sort();
        }

        // The newest pointers are ready after construction, while the current and next pointers
        // stay null until a level is entered or a chapter is chosen.
        refreshNewest();
    }

    public long                         raceId
    {
        get { return _m_lRaceId; }
    }

    public WCGPVELevelInfo              curPVELevelInfo
    {
        get { return _m_curLevelInfo; }
    }

    public WCGPVELevelInfo              nextPVELevelInfo
    {
        get { return _m_nextLevelInfo; }
    }

    public WCGPVEChapterInfo            curChapterInfo
    {
        get { return _m_curChapterInfo; }
    }

    public WCGPVEChapterInfo            nextChapterInfo
    {
        get { return _m_nextChapterInfo; }
    }

    public WCGPVEChapterInfo            newestChapterInfo
    {
        get { return _m_newestChapterInfo; }
    }

    public WCGPVEChapterInfo            nextNewestChapterInfo
    {
        get { return _m_nextNewestChapterInfo; }
    }

    /// <summary>
    /// The race counts as unlocked when its first chapter in sorted order is unlocked; an empty
    /// list gives false.
    /// </summary>
    public bool isUnlock
    {
        get
        {
            if ( null == _m_lChapterInfoList || _m_lChapterInfoList.Count <= 0 || null == _m_lChapterInfoList[0] )
            {
                return false;
            }
            return _m_lChapterInfoList[0].isChapterUnlock();
        }
    }

    /// <summary>
    /// Each chapter clears its own data before the list is emptied.
    /// </summary>
    public void clear()
    {
        if ( null != _m_lChapterInfoList )
        {
            WCGPVEChapterInfo _cPVEChapterInfo = null;
            for ( int i = 0; i < _m_lChapterInfoList.Count; i++ )
            {
                _cPVEChapterInfo = _m_lChapterInfoList[i];
                if ( null == _cPVEChapterInfo )
                {
                    continue;
                }

                _cPVEChapterInfo.clear();
            }

            _m_lChapterInfoList.Clear();
        }
    }

    /// <summary>
    /// A copy is returned, so callers can add, remove or reorder entries without touching the
    /// internal sorted list.
    /// </summary>
    public List<WCGPVEChapterInfo>      getChapterList()
    {
        var _infoList = new List<WCGPVEChapterInfo>();

        _infoList.AddRange( _m_lChapterInfoList );

        return _infoList;
    }

    /// <summary>
    /// Null entries are skipped; the result is the number of chapters in PASS state, in any
    /// position.
    /// </summary>
    public int                          getPassedChapterCount()
    {
        int _iCount = 0;

        WCGPVEChapterInfo _cChapterInfo = null;
        for ( int i = 0; i < _m_lChapterInfoList.Count; i++ )
        {
            _cChapterInfo = _m_lChapterInfoList[i];
            if ( null == _cChapterInfo )
            {
                continue;
            }

            if ( WCGPVEChaperState.PASS == _cChapterInfo.state )
            {
                _iCount++;
            }
        }

        return _iCount;
    }

    public WCGPVEChapterInfo            getLastChapter()
    {
        if ( null == _m_lChapterInfoList )
        {
            return null;
        }
        int _iCount = _m_lChapterInfoList.Count;
        if ( 0 == _iCount )
        {
            return null;
        }
        return _m_lChapterInfoList[_iCount - 1];
    }

    /// <summary>
    /// The position is found with IndexOf. Returns null when the chapter is not in the list or is
    /// already the last one.
    /// </summary>
    public WCGPVEChapterInfo            getNextChapter( WCGPVEChapterInfo _curChapter )
    {
        if ( null == _curChapter )
        {
            return null;
        }

        int _iCur = _m_lChapterInfoList.IndexOf( _curChapter );
        if ( _iCur < 0 || _iCur + 1 >= _m_lChapterInfoList.Count )
        {
            return null;
        }

        return _m_lChapterInfoList[_iCur + 1];
    }

    /// <summary>
    /// Linear search that returns the first chapter with a matching id, or null.
    /// </summary>
    public WCGPVEChapterInfo            getChaperInfo( long _chapterId )
    {
        WCGPVEChapterInfo _cChapterInfo = null;

        for ( int i = 0; i < _m_lChapterInfoList.Count; i++ )
        {
            _cChapterInfo = _m_lChapterInfoList[i];
            if ( null == _cChapterInfo || _cChapterInfo.chapterId != _chapterId )
            {
                continue;
            }

            return _cChapterInfo;
        }

        return null;
    }

    /// <summary>
    /// Null entries are ignored, so an empty list counts as all passed.
    /// </summary>
    public bool                         isALLPass()
    {
        WCGPVEChapterInfo _cChapterInfo = null;

        for ( int i = 0; i < _m_lChapterInfoList.Count; i++ )
        {
            _cChapterInfo = _m_lChapterInfoList[i];
            if ( null == _cChapterInfo )
            {
                continue;
            }

            if ( _cChapterInfo.state != WCGPVEChaperState.PASS )
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// A chapter counts as new when it can be challenged but none of its levels is passed yet.
    /// </summary>
    public bool                         hasNewChapter()
    {
        if ( null == _m_lChapterInfoList )
        {
            return false;
        }

        WCGPVEChapterInfo _cChapterInfo = null;

        for ( int i = 0; i < _m_lChapterInfoList.Count; i++ )
        {
            _cChapterInfo = _m_lChapterInfoList[i];
            if ( null == _cChapterInfo )
            {
                continue;
            }

            if ( _cChapterInfo.state == WCGPVEChaperState.CHALLENGE && _cChapterInfo.isNoneLevelPass() )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Re-enters the last entered level by id; nothing happens until a level has been entered.
    /// </summary>
    public void                         playAgain()
    {
        if ( null == _m_curLevelInfo )
        {
            return;
        }

        WCGSingleton<WCGPVEInfoMgr>.instance.reqEnterPVELevel( _m_curLevelInfo.levelId );
    }

    /// <summary>
    /// When the current chapter has no following level, the first level of the next chapter is used
    /// and stored as the next level.
    /// </summary>
    public void                         playNextLevel()
    {
        if ( null == _m_nextLevelInfo )
        {
            if ( null == _m_nextChapterInfo )
            {
                return;
            }

            _m_nextLevelInfo = _m_nextChapterInfo.levelInfoList[0];
        }

        WCGSingleton<WCGPVEInfoMgr>.instance.reqEnterPVELevel( _m_nextLevelInfo.levelId );
    }

    public void                         ChgToChaper( long _chapterId )
    {
        if ( 0 == _m_lChapterInfoList.Count )
        {
            return;
        }

        // FindIndex gives -1 for an unknown id. Clamping turns that into 0, so an unknown id
        // selects the first chapter.
        int _index = _m_lChapterInfoList.FindIndex( ( info ) => info.chapterId == _chapterId );

        refreshCurChapter( _m_lChapterInfoList[Mathf.Clamp( _index, 0, _m_lChapterInfoList.Count )] );
    }

    /// <summary>
    /// For each chapter, levels are refreshed first and then the chapter state.
    /// </summary>
    public void                         refreshAllChapter()
    {
        WCGPVEChapterInfo _cChapterinfo = null;
        for ( int i = 0; i < _m_lChapterInfoList.Count; i++ )
        {
            _cChapterinfo = _m_lChapterInfoList[i];
            if ( null == _cChapterinfo )
            {
                continue;
            }

            _cChapterinfo.refreshAllLevel();

            _cChapterinfo.refreshState();
        }
    }

    /// <summary>
    /// Debug text showing the id, a translated name when the race reference exists, the unlock flag
    /// and the battle progress.
    /// </summary>
    public override string ToString()
    {
        var _strRet = "===================";

        _strRet += "raceId: " + _m_lRaceId;
        var _cRaceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef( _m_lRaceId );
        if ( null != _cRaceRef )
        {
            _strRet += "\tRaceName:  " + WCGSingleton<WCGTextTranslate>.instance.getLanguage( _cRaceRef.race_name );
        }

        _strRet += "\tisUnlock:  " + isUnlock;
        _strRet += "\t\tprogress:  " + WCGSingleton<WCGPVEInfoMgr>.instance.getRaceBattleProgress( _m_lRaceId );

        return _strRet;
    }

    private long                        _m_lRaceId;

    private List<WCGPVEChapterInfo>     _m_lChapterInfoList;
    /// <summary>
    /// The chapter the player is currently working on, plus the chapter after it; both are set only
    /// through refreshNewest.
    /// </summary>
    private WCGPVEChapterInfo           _m_newestChapterInfo;
    private WCGPVEChapterInfo           _m_nextNewestChapterInfo;

    /// <summary>
    /// The chapter and level being viewed or last entered; _m_curLevelInfo is assigned only in
    /// onRetEnterPVELevel.
    /// </summary>
    private WCGPVEChapterInfo           _m_curChapterInfo;
    private WCGPVELevelInfo             _m_curLevelInfo;

    private WCGPVEChapterInfo           _m_nextChapterInfo;
    private WCGPVELevelInfo             _m_nextLevelInfo;
    
    /// <summary>
    /// The passed count is used as an index into the sorted list. With 5 chapters and 2 passed,
    /// index 2 is examined. If it is LOCK, the newest chapter is [1] and the next is [2]; otherwise
    /// the newest is [2] and the next is [3].
    /// </summary>
    public void                         refreshNewest()
    {
        if ( null == _m_lChapterInfoList || 0 == _m_lChapterInfoList.Count )
        {
            _setNewestChapter( null );
            _setNextNewestChapter( null );
            return;
        }

        int _iPassedCount = getPassedChapterCount();
        // With nothing passed, the first chapter is the newest, and the second is next when it
        // exists.
        if ( 0 == _iPassedCount ) // first
        {
            _setNewestChapter( _m_lChapterInfoList[_iPassedCount] );
            if ( _m_lChapterInfoList.Count > 1 )
            {
                _setNextNewestChapter( _m_lChapterInfoList[_iPassedCount + 1] );
            }
            else
            {
                _setNextNewestChapter( null );
            }
        }
        else if ( _iPassedCount == _m_lChapterInfoList.Count ) // all pass
        {
            // With every chapter passed, the last one stays newest and there is nothing after it.
            _setNewestChapter( _m_lChapterInfoList[_iPassedCount - 1] );
            _setNextNewestChapter( null );
        }
        else 
        {
            // The first unpassed chapter is still locked, so the last passed one is shown as
            // newest and the locked one as next.
            if (_m_lChapterInfoList[_iPassedCount].state == WCGPVEChaperState.LOCK)
            {
                _setNewestChapter( _m_lChapterInfoList[_iPassedCount - 1] );
                _setNextNewestChapter( _m_lChapterInfoList[_iPassedCount] );
            }
            else
            {
                _setNewestChapter( _m_lChapterInfoList[_iPassedCount] );

                // The next pointer is null when the first unpassed chapter is also the last
                // chapter.
                _setNextNewestChapter( _iPassedCount == _m_lChapterInfoList.Count - 1 ? null : _m_lChapterInfoList[_iPassedCount + 1] );
            }
        }
    }

    /// <summary>
    /// A null target falls back to the newest chapter. A chapter without levels returns early and
    /// leaves the next pointers as they were. With no current level, both next pointers are
    /// cleared.
    /// </summary>
    public void                         refreshCurChapter( WCGPVEChapterInfo _targetChapter )
    {
        _m_curChapterInfo = _targetChapter == null ? _m_newestChapterInfo : _targetChapter;

        if ( null == _m_curChapterInfo || null == _m_curChapterInfo.levelInfoList || _m_curChapterInfo.levelInfoList.Count == 0 )
        {
            return;
        }

        if ( null == _m_curChapterInfo || null == _m_curLevelInfo )
        {
            _m_nextChapterInfo = null;
            _m_nextLevelInfo = null;
            return;
        }

        _m_nextLevelInfo = _m_curChapterInfo.getNextLevelInfo( _m_curLevelInfo );
        
        // Adding 1 to the index gives the following chapter. For example, index 2 of 3 chapters
        // gives 3, which is not below 3, so the next chapter is null.
        int _iCurChapterIndex = _m_lChapterInfoList.IndexOf( _m_curChapterInfo ) + 1;
        _m_nextChapterInfo = _iCurChapterIndex < _m_lChapterInfoList.Count ? _m_lChapterInfoList[_iCurChapterIndex] : null;
    }

    private WCGPVELevelInfo             _getPVELevelInfo( long _chapterId, long _levelId )
    {
        var _cChapterInfo = getChaperInfo( _chapterId );
        if ( null == _cChapterInfo )
        {
            return null;
        }

        return _cChapterInfo.getLevelInfo( _levelId );
    }

    /// <summary>
    /// A reference check keeps the assignment from repeating when the same chapter is set again.
    /// </summary>
    private void                        _setNewestChapter(WCGPVEChapterInfo _newestChapterInfo)
    {
        if (object.ReferenceEquals(_m_newestChapterInfo, _newestChapterInfo) == true)
            return;

        _m_newestChapterInfo = _newestChapterInfo;
    }

    /// <summary>
    /// The remark for PVE_NEW_CHAPTER_LOCK_CLICK is flagged only when the next chapter actually
    /// changes, including a change to null.
    /// </summary>
    private void                        _setNextNewestChapter(WCGPVEChapterInfo _nextNewestChapterInfo)
    {
        if (object.ReferenceEquals(_m_nextNewestChapterInfo, _nextNewestChapterInfo) == true)
            return;

        _m_nextNewestChapterInfo = _nextNewestChapterInfo;
        _AWCGRemarkInfo _pkRemarkObj = WCGSingleton<WCGRemarkSysMgr>.instance.getDataObj(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK);
        if (_pkRemarkObj != null)
        {
            (_pkRemarkObj as PVELockClickRemarkInfo).SetHasNew();
        }
    }

    /// <summary>
    /// Returns false for an unknown chapter id; otherwise it returns the chapter's own result for
    /// recording the taken reward index.
    /// </summary>
    public bool                         onRetChapterRewardTaken( ZALSALIO_PveChapterRewardInfo _data )
    {
        var _cChapterInfo = getChaperInfo( _data.getChapterId() );
        if ( null == _cChapterInfo )
        {
            return false;
        }

        return _cChapterInfo.setTakenRewardIndex( _data.getTakenRewardIndex() );
    }

    /// <summary>
    /// The level is found through its chapter. An unknown pair leaves the current level null and
    /// returns before the current chapter changes.
    /// </summary>
    public void                         onRetEnterPVELevel(long _chapterId, long _levelId)
    {
        _m_curLevelInfo = _getPVELevelInfo(_chapterId, _levelId);
        if ( null == _m_curLevelInfo )
        {
            return;
        }

        // The current chapter is taken from the level's own chapterId, and then the next level and
        // next chapter are derived.
        refreshCurChapter(getChaperInfo(_m_curLevelInfo.chapterId));
    }
}
