/*
 * Share window holding one item per platform, with static properties returning a constant asset
 * path and object name.
 */
using GarvaFen;
using System.Collections.Generic;

// 分享窗口
public class WCGGGUIMonoCommonShareBar : _AALBasicUIWndMono
{
    public List<WCGGGUIMonoCommonShareBarItem>     sharePlatformList;       // 分享项的平台网格

    public static string assetPath
    {
        get
        {
            return "gui/game_gui.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "win_share_bar";
        }
    }
}
