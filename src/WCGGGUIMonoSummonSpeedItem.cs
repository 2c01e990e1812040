/*
 * Summon speed-up row: an item id, an item view, a time text, a use button and a no-item mask.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoSummonSpeedItem : _AALBasicUIWndMono
{
    public long itemUniformId;
    public WCGGGUIMonoCommonItem monoItem;
    public Text txtSpeedTime;
    public GameObject btnUse;
    public GameObject goNoItemMask;
}
