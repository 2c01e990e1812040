/*
 * Grid pathfinding over a _IDLBasicMapData. findPath first tries a straight walkable line, and
 * otherwise runs a best-first search over the four neighbouring cells. The search keeps an open
 * list sorted by f and a map from position tag to node. All working state is static and shared:
 * nodes come from _m_astartNodeCache and go back in _resetTemp at the start of the next search.
 * Result objects come from _m_astartResCache, and callers hand them back through pushbackAstarRes.
 * Because of this sharing, one search must finish before another starts, and nodes from one search
 * stay live until the next call.
 */
using System.Collections.Generic;

public class DLAStar
{
    public DLAStar()
    {
    }

    /// <summary>
    /// Reset temp data
    /// </summary>
    protected static void _resetTemp()
    {
        // Every node taken from the cache during the last search is in this list, whether it was
        // queued or not, so the whole batch goes back before the map and open list are cleared.
        for (int index = 0; index < _m_tempDealAllNodeList.Count; ++index)
        {
            _m_astartNodeCache.pushBackCacheItem(_m_tempDealAllNodeList[index]);
        }
        _m_tempDealAllNodeList.Clear();
        _m_tempDealNodeList.clear();
        _m_tempNodeMap.Clear();
    }


    public static DLAStarRes popAstarRes()
    {
        if (_m_astartResCache == null)
        {
            return null;
        }
        return _m_astartResCache.popItem();
    }


    /// <summary>
    /// Returns a result from findPath or getLinePath to the shared cache; a null argument is
    /// ignored.
    /// </summary>
    public static void pushbackAstarRes(DLAStarRes _astarRes)
    {
        if (_astarRes == null)
        {
            return;
        }
        _m_astartResCache.pushBackCacheItem(_astarRes);
    }

    /// <summary>
    /// Builds a straight-line result from a pooled result object, with no walkability check.
    /// </summary>
    public static DLAStarRes getLinePath(DLMapPos _startPoint, DLMapPos _endPoint, WCGFloatValue _reachDis)
    {
        DLAStarRes result = _m_astartResCache.popItem();
        DLPathLineCheckCommonFun.getLinePath(_startPoint, _endPoint, result, _reachDis);
        return result;
    }

    /// <summary>
    /// find a route, where map have ignoreCollide filter and line walkable check
    /// </summary>
    public static DLAStarRes findPath(DLMapPos _beginPos, DLMapPos _endPos, _IDLBasicMapData _map, int _maxSearchDis, WCGFloatValue _reachDis, int _weight, EWCGMoveType _moveType, bool _ignoreCollide, int _judgeLineWalkCount)
    {
        _m_pCalStartPos.set(_beginPos);
        // h is stored as a squared distance, so the reach distance is squared here for the early
        // stop in the search loop.
        WCGFloatValue checkDis = _reachDis.pow2();
        // A max search distance of zero or less means no step limit; otherwise nodes more than
        // this many steps from the start are never queued.
        int factDis = _maxSearchDis;
        if (_maxSearchDis <= 0)
        {
            factDis = int.MaxValue;
        }
        DLAStarRes result = _m_astartResCache.popItem();
        int curX = _m_pCalStartPos.x;
        int curZ = _m_pCalStartPos.z;
        // This must run before any node is opened; otherwise stale tags left from the previous
        // search would make _openNode update old nodes instead of creating new ones.
        _resetTemp();
        DLAStarNode chkTmpNode = null;
        //try use line walkable route
        if (DLPathLineCheckCommonFun.lineWalkable(_m_pCalStartPos, _endPos, _map, _reachDis, _weight, _moveType, _ignoreCollide, _judgeLineWalkCount))
        {
            result.pathFound = true;
            DLPathLineCheckCommonFun.getLinePath(_m_pCalStartPos, _endPos, result, _reachDis);
            return result;
        }
        //init
        _openNode(curX, curZ, _map.getPointHeight(_m_pCalStartPos), null, _endPos, _m_tempNodeMap, _m_tempDealNodeList, factDis);
        DLAStarNode curNode = _getDealNode(_m_tempDealNodeList);
        // chkTmpNode tracks the node with the smallest h seen. If the open list runs dry without
        // reaching the goal, the path still leads to the closest cell reached.
        chkTmpNode = curNode;
        int newX = 0;
        int newZ = 0;
        while (curNode != null)
        {
            if (curNode.h < chkTmpNode.h)
            {
                chkTmpNode = curNode;
            }
            // The search stops on the exact end cell or on any cell within reach. For example, a
            // cell one step off in both x and z has h 2, and a cell two steps off in x has h 4;
            // each is compared against the squared reach.
            if ((_endPos.x == curNode.mapPosX && _endPos.z == curNode.mapPosZ) || curNode.h <= checkDis.iV)
            {
                chkTmpNode = curNode;
                result.pathFound = true;
                break;
            }
            curX = curNode.mapPosX;
            curZ = curNode.mapPosZ;

            // The four axis neighbours are tried in the order +z, +x, -z, -x. Walkability is
            // tested from the current node's height, while each new node stores the height of its
            // own cell.
            newX = curX;
            newZ = curZ + 1;
            if (_map.walkable(newX, newZ, curNode.height, _weight, _moveType, _ignoreCollide))
            {
                _openNode(newX, newZ, _map.getPointHeight(newX, newZ), curNode, _endPos, _m_tempNodeMap, _m_tempDealNodeList, factDis);
            }

            newX = curX + 1;
            newZ = curZ;
            if (_map.walkable(newX, newZ, curNode.height, _weight, _moveType, _ignoreCollide))
            {
                _openNode(newX, newZ, _map.getPointHeight(newX, newZ), curNode, _endPos, _m_tempNodeMap, _m_tempDealNodeList, factDis);
            }

            newX = curX;
            newZ = curZ - 1;
            if (_map.walkable(newX, newZ, curNode.height, _weight, _moveType, _ignoreCollide))
            {
                _openNode(newX, newZ, _map.getPointHeight(newX, newZ), curNode, _endPos, _m_tempNodeMap, _m_tempDealNodeList, factDis);
            }

            newX = curX - 1;
            newZ = curZ;
            if (_map.walkable(newX, newZ, curNode.height, _weight, _moveType, _ignoreCollide))
            {
                _openNode(newX, newZ, _map.getPointHeight(newX, newZ), curNode, _endPos, _m_tempNodeMap, _m_tempDealNodeList, factDis);
            }

            curNode = _getDealNode(_m_tempDealNodeList);
        }
        //insert to result, chkTmpNode must
        DLAStarNode insertNode = chkTmpNode;
        // Walks the parent links from the chosen node back to the start node, whose parent is
        // null, adding one result point per cell. The start node has g 0, so it is always queued
        // and chkTmpNode is never null here.
        do
        {
            result.insertNewResPoint(insertNode.mapPosX, insertNode.mapPosZ);
            insertNode = insertNode.parentNode;
        }
        while (insertNode != null);
        return result;
    }

    protected static void _openNode(int _curX, int _curZ, short _height, DLAStarNode _parentNode, DLMapPos _destination, Dictionary<int, DLAStarNode> _nodeMap, DLAStarNodeListNode.DLAStarNodeListInfo _dealNodeList, int _maxSearchDis)
    {
        // The tag packs x into the high 16 bits and ORs z into the low bits; it is the same key
        // that positionTag holds.
        int tag = DLAStarCommonFun.mergeShortNum(_curX, _curZ);
        DLAStarNode node = null;
        // An existing node is only improved through _updateNode; a new node is drawn from the
        // cache with a g one more than its parent's.
        if (_nodeMap.TryGetValue(tag, out node))
        {
            //Node already in map except dealnode
            _updateNode(node, _parentNode, _dealNodeList);
        }
        else
        {
            //cannot find Node in map, create new Node
            node = _m_astartNodeCache.popItem();
                node.setNodeInfo(_curX, _curZ, _height, _parentNode, _destination);
                // The node is recorded before the distance check, so even an unqueued node returns
                // to the cache on the next reset. Such a node is not put in the map, so the same
                // cell may be created again from another parent.
                _m_tempDealAllNodeList.Add(node);
            if (node.g <= _maxSearchDis)
            {
                _insertNewNode(node, _dealNodeList);
                _nodeMap.Add(node.positionTag, node);
            }
        }
    }

    /// <summary>
    /// Does nothing unless the new parent gives a strictly smaller g. Then a queued node is moved
    /// to its new f position, with a fresh insert used when reSortNode reports failure, and a
    /// processed node is marked undealt and queued again.
    /// </summary>
    protected static void _updateNode(DLAStarNode _node, DLAStarNode _newParentNode, DLAStarNodeListNode.DLAStarNodeListInfo _dealNodeList)
    {
        if (_node.tryChgParentNode(_newParentNode))
        {
            if (!_node.dealed)
            {
                // this node not dealed, re-sort
                if (!_dealNodeList.reSortNode(_node))
                {
                    _insertNewNode(_node, _dealNodeList);
                }
            }
            else
            {
                //set undeal
                _node.setUndeal();
                _insertNewNode(_node, _dealNodeList);
            }
        }
    }

    protected static void _reSortNode(DLAStarNode _node, DLAStarNodeListNode.DLAStarNodeListInfo _dealNodeList)
    {
        //new sort should much faster, because not make a large f-val change
        DLAStarNodeListNode curListNode = _dealNodeList.lastNode;
        DLAStarNode tmp = null;
        while (curListNode != null)
        {
            tmp = curListNode.nodeValue;
            if (tmp.f <= _node.f)
            {
                curListNode.addNext(_node);
                break;
            }
            curListNode = curListNode.preNode;
        }
        if (curListNode == null)
        {
            _dealNodeList.addFirst(_node);
        }
    }

    /// <summary>
    /// Keeps the open list in ascending f order. Scanning from the tail, the node goes after the
    /// last entry whose f is less than or equal to its own, so ties keep their arrival order and
    /// the smallest f sits first.
    /// </summary>
    protected static void _insertNewNode(DLAStarNode _node, DLAStarNodeListNode.DLAStarNodeListInfo _dealNodeList)
    {
        DLAStarNodeListNode curListNode = _dealNodeList.lastNode;
        DLAStarNode tmp = null;
        while (curListNode != null)
        {
            tmp = curListNode.nodeValue;
	        if (tmp.f <= _node.f)
            {
                curListNode.addNext(_node);
                break;
            }
            curListNode = curListNode.preNode;
        }
        if (curListNode == null)
        {
            _dealNodeList.addFirst(_node);
        }
    }

    /// <summary>
    /// Removes and returns the lowest-f node, or null when the list is empty, which ends the search
    /// loop.
    /// </summary>
    protected static DLAStarNode _getDealNode(DLAStarNodeListNode.DLAStarNodeListInfo _dealNodeList)
    {
        if (_dealNodeList.isEmpty)
        {
            return null;
        }
        return _dealNodeList.popFirst();
    }

    private static DLAStarNodeCache _m_astartNodeCache = new DLAStarNodeCache();
    private static DLAStarResCache _m_astartResCache = new DLAStarResCache();
    private static Dictionary<int, DLAStarNode> _m_tempNodeMap = new Dictionary<int, DLAStarNode>();
    private static DLAStarNodeListNode.DLAStarNodeListInfo _m_tempDealNodeList = new DLAStarNodeListNode.DLAStarNodeListInfo();
    private static List<DLAStarNode> _m_tempDealAllNodeList = new List<DLAStarNode>();
    private static DLMapPos _m_pCalStartPos = new DLMapPos();
}
