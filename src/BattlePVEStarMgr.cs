using System;
using System.Collections.Generic;

/// <summary>
/// The stars won in the running PVE battle: each battle task reached adds the star of its goal
/// index once; starNum is what the level is committed with. init starts a new battle, clear ends
/// it.
/// </summary>
public class BattlePVEStarMgr
{
    private List<int> _m_lTaskStarIndexList = new List<int>();

    /// <summary>
    /// Told the goal index of each star added.
    /// </summary>
    public Action<int> onPveTaskAddStarAction;

    /// <summary>
    /// The goal indexes whose star is won.
    /// </summary>
    public List<int> taskStarIndexList
    {
        get { return _m_lTaskStarIndexList; }
    }

    public int starNum
    {
        get { return _m_lTaskStarIndexList.Count; }
    }

    public void init()
    {
        _m_lTaskStarIndexList.Clear();
    }

    /// <summary>
    /// A star already won is not added again.
    /// </summary>
    public void addStar(int _starIndex)
    {
        if (_m_lTaskStarIndexList.Contains(_starIndex))
        {
            return;
        }

        _m_lTaskStarIndexList.Add(_starIndex);
        if (null != onPveTaskAddStarAction)
        {
            onPveTaskAddStarAction(_starIndex);
        }
    }

    public void clear()
    {
        _m_lTaskStarIndexList.Clear();
        onPveTaskAddStarAction = null;
    }
}
