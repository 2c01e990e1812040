/*
 * Bit flags for table creation; AllImplicit equals ImplicitPK | ImplicitIndex, that is 1 | 2 = 3.
 */
using System;

namespace SQLite4Unity3d
{
    [Flags]
    public enum CreateFlags
    {
        None = 0,
        ImplicitPK = 1,
        ImplicitIndex = 2,
        AllImplicit = 3,
        AutoIncPK = 4,
    }
}
