/*
 * Singleton access to the language database loader; all loading behaviour comes from
 * WCGLanguageSqliteBase.
 */
using UnityEngine;

public class WCGLanguageSqlite : WCGLanguageSqliteBase
{
    private static WCGLanguageSqlite _g_instance = new WCGLanguageSqlite();

    public static WCGLanguageSqlite instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGLanguageSqlite();
            }
            return _g_instance;
        }
    }
}
