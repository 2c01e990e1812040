/// <summary>
/// Keeps two records of the player's place in PVE, each holding a race, a chapter and a level: one
/// for the main-menu flow and one for the battle flow. Each entry method fills one record and
/// empties the other, and returning to the main menu empties the battle record. curLocation reads
/// the battle record first and the main record second. The click handlers write to the main record
/// first and the battle record second. discard empties both records.
/// </summary>
public class PveAddSceneLocationMgr: WCGSingleton<PveAddSceneLocationMgr>
{
    PveAddSceneLocation _m_lLocationForMain;
    PveAddSceneLocation _m_lLocationForBattle;

    //------------------------------------------------------------------------------------------------------------------------
    public PveAddSceneLocationMgr()
    {
        _m_lLocationForBattle = new PveAddSceneLocation();
        _m_lLocationForMain = new PveAddSceneLocation();
    }

    //------------------------------------------------------------------------------------------------------------------------
    public PveAddSceneLocation curLocation
    {
        get
        {
            // When the battle record is valid it wins. Otherwise the main record is returned even
            // if it is also empty, so callers still have to check isValid.
            if (_m_lLocationForBattle.isValid)
                return _m_lLocationForBattle;
            return _m_lLocationForMain;
        }
    }


    //------------------------------------------------------------------------------------------------------------------------
    public void onClickChapter(WCGPVEChapterInfo _chapter)
    {
        // The order here is the reverse of curLocation: main is tried first. If neither record is
        // valid, the click is dropped.
        if (_m_lLocationForMain.isValid)
        {
            _m_lLocationForMain.chapter = _chapter;
        }
        else if (_m_lLocationForBattle.isValid)
        {
            _m_lLocationForBattle.chapter = _chapter;
        }
    }


    //------------------------------------------------------------------------------------------------------------------------
    public void onClickLevel(WCGPVELevelInfo _level)
    {
        if (_m_lLocationForMain.isValid)
        {
            _m_lLocationForMain.level = _level;
        }
        else if (_m_lLocationForBattle.isValid)
        {
            _m_lLocationForBattle.level = _level;
        }
    }


    //------------------------------------------------------------------------------------------------------------------------
    public void onEnterChapterFromMain(WCGPVERaceInfo _race, WCGPVEChapterInfo _chapter)
    {
        // With a null race both records are left untouched, and the battle record is not emptied
        // either.
        if (null == _race)
        {
            return ;
        }

        if (null == _chapter)
        {
            // With no chapter given, re-entering the same race keeps the chapter chosen before. A
            // different race jumps to its newestChapterInfo. The level is not reset on this path.
            if (_m_lLocationForMain.race != _race)
            {
                _m_lLocationForMain.race = _race;
                _m_lLocationForMain.chapter = _race.newestChapterInfo;
            }
        }
        else
        {
            _m_lLocationForMain.race = _race;
            _m_lLocationForMain.chapter = _chapter;
        }

        _m_lLocationForBattle.setEmpty();
    }


    //------------------------------------------------------------------------------------------------------------------------
    public void onEnterBattleFromChapter(WCGPVERaceInfo _race, WCGPVEChapterInfo _chapter, WCGPVELevelInfo _level)
    {
        // Values are stored exactly as given, nulls included. No validation happens here.
        _m_lLocationForBattle.race = _race;
        _m_lLocationForBattle.chapter = _chapter;
        _m_lLocationForBattle.level = _level;

        _m_lLocationForMain.setEmpty();
    }


    //------------------------------------------------------------------------------------------------------------------------
    public void onExitAndEnterMain()
    {
        // Entering battle emptied the main record. Copying the battle record back means the player
        // returns to the race and chapter they fought in.
        if (!_m_lLocationForMain.isValid)
        {
            _copy(_m_lLocationForBattle, _m_lLocationForMain);
        }
        // The level is cleared even when the main record was already valid, so the main flow never
        // keeps a selected level.
        _m_lLocationForMain.level = null;

        _m_lLocationForBattle.setEmpty();
    }


    //------------------------------------------------------------------------------------------------------------------------
    private void _copy(PveAddSceneLocation _from, PveAddSceneLocation _to)
    {
        // Both arguments are fields set in the constructor. The guard only returns early if one of
        // them is null.
        if (null == _from || null == _to)
        {
            return ;
        }

        _to.race = _from.race;
        _to.chapter = _from.chapter;
        _to.level = _from.level;
    }


    //------------------------------------------------------------------------------------------------------------------------
    public void discard()
    {
        _m_lLocationForMain.setEmpty();
        _m_lLocationForBattle.setEmpty();
    }
}
