using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// A table read in its order as well as by ref id: refList holds its rows as the data set lists
/// them.
/// </summary>
public class WCGBaseListRefCore<T> : WCGBaseMapRefCore<T> where T : class, _IALBasicRefObj
{
    public WCGBaseListRefCore(ALResourceCore _resCore, string _assetPath, string _objName)
        : base(_resCore, _assetPath, _objName)
    {
    }

    public List<T> refList
    {
        get { return _m_lRefList; }
    }

    /// <summary>
    /// The first row in table order that _match accepts, or null when none does.
    /// </summary>
    public T getRef(System.Predicate<T> _match)
    {
        return _m_lRefList.Find(_match);
    }
}
