/*
 * Compares EWCGTeamSkillClass values with == and hashes each by its int cast.
 */
using System.Collections.Generic;

public class EWCGTeamSkillClassComparer : IEqualityComparer<EWCGTeamSkillClass>
{
    public bool Equals(EWCGTeamSkillClass x, EWCGTeamSkillClass y)
    {
        return x == y;
    }

    public int GetHashCode(EWCGTeamSkillClass obj)
    {
        return (int)obj;
    }
}
