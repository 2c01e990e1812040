/*
 * Container of out-audience items with an audience count text.
 */
using UnityEngine.UI;
using GarvaFen;
using UnityEngine;

public class WCGGGUIMonoCustomBattleOutAudienceGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCustomBattleOutAudienceItem>
{
    // 观众人数的文字信息框
    public Text audiencePlayerNumText;
}
