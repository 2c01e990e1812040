/*
 * Eight IEqualityComparer implementations, one per enum type. Each compares values with == and
 * hashes them by their integer value, so it can be handed to a Dictionary or HashSet keyed by that
 * enum. All eight share the same two-method body and differ only in the enum they take.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using GarvaFen;

public class EWCGCustomMatchTypeComparer : IEqualityComparer<EWCGCustomMatchType>
{
    public bool Equals(EWCGCustomMatchType x, EWCGCustomMatchType y)
    {
        return x == y;
    }

    /// <summary>
    /// Equal values give equal hashes because the hash is the underlying integer; two members
    /// declared with the same integer act as one key.
    /// </summary>
    public int GetHashCode(EWCGCustomMatchType obj)
    {
        return (int)obj;
    }
}


public class EWCGEffectRangeTypeComparer : IEqualityComparer<EWCGEffectRangeType>
{
    public bool Equals(EWCGEffectRangeType x, EWCGEffectRangeType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGEffectRangeType obj)
    {
        return (int)obj;
    }
}

public class EWCGFlyGoTypeComparer : IEqualityComparer<EWCGFlyGoType>
{
    public bool Equals(EWCGFlyGoType x, EWCGFlyGoType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGFlyGoType obj)
    {
        return (int)obj;
    }
}


public class EWCGMiniMapIconTypeComparer : IEqualityComparer<EWCGMiniMapIconType>
{
    public bool Equals(EWCGMiniMapIconType x, EWCGMiniMapIconType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGMiniMapIconType obj)
    {
        return (int)obj;
    }
}


public class EWCGEventTypeComparer : IEqualityComparer<EWCGEventType>
{
    public bool Equals(EWCGEventType x, EWCGEventType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGEventType obj)
    {
        return (int)obj;
    }
}

public class EWCGOperationGridTypeComparer : IEqualityComparer<EWCGOperationGridType>
{
    public bool Equals(EWCGOperationGridType x, EWCGOperationGridType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGOperationGridType obj)
    {
        return (int)obj;
    }
}


public class EWCGBloodBarTypeComparer : IEqualityComparer<EWCGBloodBarType>
{
    public bool Equals(EWCGBloodBarType x, EWCGBloodBarType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGBloodBarType obj)
    {
        return (int)obj;
    }
}


public class EWCGMiniMapNoticeTypeComparer : IEqualityComparer<EWCGMiniMapNoticeType>
{
    public bool Equals(EWCGMiniMapNoticeType x, EWCGMiniMapNoticeType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGMiniMapNoticeType obj)
    {
        return (int)obj;
    }
}
