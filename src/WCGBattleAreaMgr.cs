/*
 * Splits the map into a grid of square areas, each a WCGBattleAreaInfo holding the actors placed
 * in it through addActor and rmvActor. init must run before any lookup, because it sizes the grid
 * from the map size. A range query turns a centre and a distance into a block of area cells and
 * gathers their actors. Large or negative distances fall back to the battle manager's full actor
 * list, and the private overload then filters the result by relationship. toProtocol and
 * fromProtocol write and restore the actor ids of each area, resolving ids through the battle
 * manager.
 */
using System.Collections.Generic;
using UnityEngine;

using ZALSALIO.p010_BattleOp;

public class WCGBattleAreaMgr
{
    private WCGBattleMgr _m_bmBattleMgr = null;

    private int _m_iAreaSize = 0;
    /// <summary>
    /// Query distances at or beyond this value, in the same scaled units as the query distance,
    /// skip the grid and take every actor. It equals five area widths times WCGVector.CASE_SCALE.
    /// </summary>
    private int _m_iAreaBigJudgeDis = 0;

    private int _m_iMapWidth = 0;
    private int _m_iMapLength = 0;
    private int _m_iAreaXRng = 0;
    private int _m_iAreaZRng = 0;

    /// <summary>
    /// Indexed [areaX, areaZ]; it stays null until init runs.
    /// </summary>
    private WCGBattleAreaInfo[,] _m_arrAreaArr = null;

    public WCGBattleAreaMgr(WCGBattleMgr _battleMgr, int _areaSize)
    {
        _m_bmBattleMgr = _battleMgr;
        _m_iAreaSize = _areaSize;
        _m_iAreaBigJudgeDis = _m_iAreaSize * 5 * WCGVector.CASE_SCALE;

        _m_iMapWidth = 0;
        _m_iMapLength = 0;
        _m_arrAreaArr = null;
    }

    public void init(int _mapWidth, int _mapLength)
    {
        _m_iMapWidth = _mapWidth;
        _m_iMapLength = _mapLength;
        // One extra column covers the partial area at the far edge. With width 100 and area size
        // 10 this gives 11 columns, indices 0 to 10, since map coordinate 100 divides to 10.
        _m_iAreaXRng = (_m_iMapWidth / _m_iAreaSize) + 1;
        _m_iAreaZRng = (_m_iMapLength / _m_iAreaSize) + 1;
        _m_arrAreaArr = new WCGBattleAreaInfo[_m_iAreaXRng, _m_iAreaZRng];
        for (int i = 0; i < _m_iAreaXRng; i++)
        {
            for (int j = 0; j < _m_iAreaZRng; j++)
            {
                _m_arrAreaArr[i, j] = new WCGBattleAreaInfo(i, j);
            }
        }
    }

    /// <summary>
    /// Returns null for coordinates outside the grid, and fromProtocol relies on this to skip
    /// out-of-range entries.
    /// </summary>
    public WCGBattleAreaInfo getAreaInfo(int _x, int _z)
    {
        if (_x < 0 || _z < 0 || _x >= _m_iAreaXRng || _z >= _m_iAreaZRng)
        {
            return null;
        }
        return _m_arrAreaArr[_x, _z];
    }

    /// <summary>
    /// Maps a map coordinate to an area index by integer division, so 25 with area size 10 gives 2.
    /// No bounds check is made.
    /// </summary>
    public int calAreaPos(int _value)
    {
        return _value / _m_iAreaSize;
    }

    public void getActorList(DLMapPos pos, int _distance, List<WCGActorLogic> _recList)
    {
        getActorList(pos.x, pos.z, _distance, _recList);
    }

    public void getActorList(int _x, int _z, int _distance, List<WCGActorLogic> _recList)
    {
        // A negative distance is treated like an unbounded one and also takes the full-list path.
        if (_distance >= _m_iAreaBigJudgeDis || _distance < 0)
        {
            _m_bmBattleMgr.GetActorList(_recList);
            return;
        }

        if (_recList == null)
        {
            return;
        }
        // Cleared here because the getActorList of each area appends rather than replaces.
        _recList.Clear();

        // around converts the scaled distance back to map units and adds one, so a partial unit is
        // still covered.
        int around = (_distance / WCGVector.CASE_SCALE) + 1;
        int xBegin = _x - around;
        if (xBegin < 0)
        {
            xBegin = 0;
        }
        // Clamping before dividing keeps the indices inside the grid, since width - 1 divides to
        // at most the last column. For example, _x 25, around 7 and area size 10 give the map
        // range 18..32 and the area columns 1..3.
        xBegin = xBegin / _m_iAreaSize;
        int xEnd = _x + around;
        if (xEnd >= _m_iMapWidth)
        {
            xEnd = _m_iMapWidth - 1;
        }
        xEnd = xEnd / _m_iAreaSize;
        int zBegin = _z - around < 0 ? 0 : _z - around;
        if (zBegin < 0)
        {
            zBegin = 0;
        }
        zBegin = zBegin / _m_iAreaSize;
        int zEnd = _z + around;
        if (zEnd >= _m_iMapLength)
        {
            zEnd = _m_iMapLength - 1;
        }
        zEnd = zEnd / _m_iAreaSize;

        // Whole cells are gathered, so actors up to about one area width beyond _distance can be
        // included.
        for (int i = xBegin; i <= xEnd; i++)
        {
            for (int j = zBegin; j <= zEnd; j++)
            {
                _m_arrAreaArr[i, j].getActorList(_recList);
            }
        }
    }

    //===============================================static============================================
    public void getStaticActorLogics(WCGActorLogic _caster, WCGActorLogic _relationActor, DLMapPos _centerPos, int _distance, int _relationShip, List<WCGActorLogic> _recList)
    {
        // The SELF relation adds only the caster, with no range test and without clearing _recList
        // first.
        if (_relationShip == WCGResCommon.WCG_C_RELATION_SELF)
        {
            _recList.Add(_caster);
            return;
        }
        getActorList(_relationActor, _centerPos, _distance, _relationShip, _recList);
    }

    private void getActorList(WCGActorLogic _relationActor, DLMapPos _centerPos, int _distance, int _relationShip, List<WCGActorLogic> _recList)
    {
        if (_recList == null)
        {
            return;
        }
        _recList.Clear();
        // Candidates go into a pooled list from the battle manager, and the finally block returns
        // it even if the relationship test throws.
        List<WCGActorLogic> actorList = _m_bmBattleMgr.popNewActorList();
        try
        {
            getActorList(_centerPos, _distance, actorList);
            WCGActorLogic curActor = null;
            for (int i = 0; i < actorList.Count; i++)
            {
                curActor = actorList[i];
                if (WCGBattleCommon.IsRelationship(_relationActor, curActor, _relationShip))
                {
                    _recList.Add(curActor);
                }
            }
        }
        finally
        {
            _m_bmBattleMgr.pushBackActorList(actorList);
        }
    }


    /// <summary>
    /// The returned list is taken from the battle manager's pool and is not handed back to the pool
    /// here.
    /// </summary>
    public List<WCGActorLogic> popActorList(DLMapPos pos, int _distance)
    {
        List<WCGActorLogic> _recList = _m_bmBattleMgr.popNewActorList();

        getActorList(pos, _distance, _recList);

        return _recList;
    }



    //==================================protocol=====================================
    public void toProtocol(List<ZALSALIO_010_002_Iner_MapField> _recList)
    {
        if (_recList == null)
        {
            return;
        }
        _recList.Clear();
        // These ranges are recomputed from the map size and match the grid built by init.
        int xRng = (_m_iMapWidth / _m_iAreaSize) + 1;
        int zRng = (_m_iMapLength / _m_iAreaSize) + 1;
        for (int i = 0; i < xRng; i++)
        {
            for (int j = 0; j < zRng; j++)
            {
                // Empty areas yield null and are left out, so the list holds only occupied areas.
                ZALSALIO_010_002_Iner_MapField field = _m_arrAreaArr[i, j].toProtocol();
                if (field == null)
                {
                    continue;
                }
                _recList.Add(field);
            }
        }
    }

    public void fromProtocol(List<ZALSALIO_010_002_Iner_MapField> _list)
    {
        if (_list == null)
        {
            return;
        }

        int xRng = (_m_iMapWidth / _m_iAreaSize) + 1;
        int zRng = (_m_iMapLength / _m_iAreaSize) + 1;
        // Every area is emptied first, so areas missing from _list end up with no actors.
        for (int i = 0; i < xRng; i++)
        {
            for (int j = 0; j < zRng; j++)
            {
                _m_arrAreaArr[i, j].clearActor();
            }
        }

        WCGBattleAreaInfo areaInfo = null;
        for (int i = 0; i < _list.Count; i++)
        {
            // Entries naming an area outside the grid get null here and are skipped.
            areaInfo = getAreaInfo(_list[i].getX(), _list[i].getZ());
            if (areaInfo == null)
            {
                continue;
            }
            areaInfo.fromProtocol(this._m_bmBattleMgr, _list[i]);
        }
    }

    /// <summary>
    /// One grid cell: its indices and the actors currently assigned to it.
    /// </summary>
    public class WCGBattleAreaInfo
    {
        private int _m_iAreaX;
        private int _m_iAreaZ;

        private List<WCGActorLogic> _m_lAreaActorList;


        public WCGBattleAreaInfo(int _x, int _z)
        {
            _m_iAreaX = _x;
            _m_iAreaZ = _z;
            _m_lAreaActorList = new List<WCGActorLogic>();
        }

        public int areaX
        {
            get { return _m_iAreaX; }
        }

        public int areaZ
        {
            get { return _m_iAreaZ; }
        }

        /// <summary>
        /// There is no duplicate check, so adding the same actor twice lists it twice.
        /// </summary>
        public void addActor(WCGActorLogic _actor)
        {
            _m_lAreaActorList.Add(_actor);
        }

        public void rmvActor(WCGActorLogic _actor)
        {
            // List.Remove drops only the first matching entry.
            _m_lAreaActorList.Remove(_actor);
        }

        public void getActorList(List<WCGActorLogic> _recList)
        {
            if (_recList == null)
            {
                return;
            }
            // Appends without clearing, so several cells can be gathered into one list.
            _recList.AddRange(_m_lAreaActorList);
        }

        public void clearActor()
        {
            _m_lAreaActorList.Clear();
        }


        public ZALSALIO_010_002_Iner_MapField toProtocol()
        {
            if (_m_lAreaActorList == null || _m_lAreaActorList.Count <= 0)
            {
                return null;
            }
            ZALSALIO_010_002_Iner_MapField ret = new ZALSALIO_010_002_Iner_MapField();
            ret.setX(_m_iAreaX);
            ret.setZ(_m_iAreaZ);
            for (int i = 0; i < _m_lAreaActorList.Count; i++)
            {
                // The actor's Sid is narrowed to int for the protocol.
                ret.getActorIdList().Add((int)_m_lAreaActorList[i].Sid);
            }
            return ret;
        }


        public void fromProtocol(WCGBattleMgr _battleMgr, ZALSALIO_010_002_Iner_MapField _data)
        {
            if (_data == null)
            {
                return;
            }
            WCGActorLogic actor = null;
            // Replaces the contents of the cell. Each resolved actor is also told through
            // PosMechine.initProtocolArea that it belongs to this cell, and ids that do not
            // resolve are logged and skipped.
            _m_lAreaActorList.Clear();
            for (int i = 0; i < _data.getActorIdList().Count; i++)
            {
                actor = _battleMgr.GetActor(_data.getActorIdList()[i]);
                if (actor == null)
                {
                    Debug.LogError("Get Actor: " + _data.getActorIdList()[i] + " faile!!!");
                    continue;
                }
                actor.PosMechine.initProtocolArea(this);
                _m_lAreaActorList.Add(actor);
            }
        }
    }
}
