/*
 * One share platform entry: its platform type, a share button and an enable node used as a cover.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 分享窗口
public class WCGGGUIMonoCommonShareBarItem : _AALBasicUIWndMono
{
    public GameObject                   enableGo;                // 启用该项的节点，用来做遮盖
    public EWCGAppSharePlatformType     sharePlatformType;       // 分享项的平台
    public GameObject                   shareBtn;                // 分享的按钮
}
