/*
 * Grid item for one reward: a count text, a picture and a name.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoCommonRewardItem : _TALUGUIMonoGridItem
{
    public Text rewardNumText;
    public RawImage rewardPic;
    public Text rewardName;
}
