/*
 * Compares EWCGLiveCompetitionType values with == and hashes each by its int cast, so equal values
 * share a hash.
 */
using System.Collections.Generic;

public class EWCGLiveCompetitionTypeComparer : IEqualityComparer<EWCGLiveCompetitionType>
{
    public bool Equals(EWCGLiveCompetitionType x, EWCGLiveCompetitionType y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGLiveCompetitionType obj)
    {
        return (int) obj;
    }
}
