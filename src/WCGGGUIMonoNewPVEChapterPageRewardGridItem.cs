/*
 * One chapter reward entry: a title text and a task reward grid for its items.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;


public class WCGGGUIMonoNewPVEChapterPageRewardGridItem : _TALUGUIMonoGridItem {

    public WCGGGUIMonoTaskRewardGrid uniformGridMono;

    public Text title;

}
