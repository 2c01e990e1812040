/*
 * Task entry with a description text, a reward grid, and fetch, fetched and go-to objects.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoGrowUpProgressTaskItem : _TALUGUIMonoGridItem
{
    public Text txtDesc;    
    public WCGGGUIMonoTaskRewardGrid monoItemGrid;
    public GameObject goFetch;
    public GameObject goFetched;
    public GameObject goGoTo;
}
