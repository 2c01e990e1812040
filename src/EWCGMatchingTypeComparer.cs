/*
 * Compares EWCGMatchingType values with == and hashes each by its int cast.
 */
using System.Collections.Generic;

public class EWCGMatchingTypeComparer : IEqualityComparer<EWCGMatchingType>
{
    public bool Equals(EWCGMatchingType x, EWCGMatchingType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGMatchingType obj)
    {
        return (int) obj;
    }
}
