/*
 * Replaces a null head icon or icon background, passed by ref, with the current player's default
 * from the player manager; a non-null value is left as it is.
 */
using UnityEngine;

public class WCGHeadUtility
{
    public static void checkIcon(ref WCGGTextureIndex _icon)
    {
        if (_icon == null)
        {
            _icon = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.defaultIcon;
        }
    }

    public static void checkIconBgk(ref WCGIconBgk _iconBgk)
    {
        if (_iconBgk == null)
        {
            _iconBgk = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.defaultIconBgk;
        }
    }

    public static void checkIconAndBgk(ref WCGGTextureIndex _icon, ref WCGIconBgk _iconBgk)
    {
        checkIcon(ref _icon);
        checkIconBgk(ref _iconBgk);
    }
}
