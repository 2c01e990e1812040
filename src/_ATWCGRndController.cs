using System;
using System.Collections.Generic;

/// <summary>
/// A group of items of which one is drawn at a time. Items in chanceList are drawn by their
/// rndChance out of 10000; noChanceList holds the items without a chance, and the first of them
/// is the fall-back when no chance item is drawn. With neither, defaultValue is given.
/// </summary>
[Serializable]
public abstract class _ATWCGRndController<T> where T : _IWCGRndItem
{
    public List<T> chanceList = new List<T>();
    public List<T> noChanceList = new List<T>();

    public abstract T defaultValue { get; }

    /// <summary>
    /// Draws once from _mgr at _timeline when chanceList holds items. With chances 3000 and 2000, a
    /// draw below 3000 gives the first, 3000 to 4999 the second, and 5000 or more the fall-back.
    /// </summary>
    public T getRndItem(_IWCGRndMaker _mgr, long _timeline)
    {
        if (null != chanceList && chanceList.Count > 0)
        {
            int rnd = _mgr.Random(10000, _timeline);
            int sum = 0;
            for (int i = 0; i < chanceList.Count; i++)
            {
                sum += chanceList[i].rndChance;
                if (rnd < sum)
                {
                    return chanceList[i];
                }
            }
        }

        if (null != noChanceList && noChanceList.Count > 0)
        {
            return noChanceList[0];
        }

        return defaultValue;
    }
}
