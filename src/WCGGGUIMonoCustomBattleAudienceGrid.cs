/*
 * Container of audience items with an audience count text and a close button.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 房间对战玩家以及观众显示界面
public class WCGGGUIMonoCustomBattleAudienceGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCustomBattleAudienceItem>
{
    // 观众人数的文字信息框
    public Text audiencePlayerNumText;
    public GameObject closeBtn;
}
