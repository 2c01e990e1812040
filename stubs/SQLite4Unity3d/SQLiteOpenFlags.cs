// Stand-in for SQLite4Unity3d (SQLite4Unity3d.SQLiteOpenFlags): how a database file is opened; the
// values are SQLite's own open flags.
using System;

namespace SQLite4Unity3d
{
    [Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = 1,
    }
}
