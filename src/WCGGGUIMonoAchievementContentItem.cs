/*
 * Fields for one achievement row: name, icon, description, reward grid, progress slider and text,
 * finish time, points, and objects for the not finished, finished but not fetched, and fetched
 * states.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoAchievementContentItem : _TALUGUIMonoGridItem
{
    public Text txtName;
    public Image imgIcon;
    public Text txtDesc;
    public WCGGGUIMonoTaskRewardGrid monoItemGrid;
    public GameObject goNoFinish;
    public Slider imgProcess;
    public Text txtProcess;
    public GameObject goFinishedNotFetch;
    public GameObject goFetched;
    public Text txtFinishTime;
    public Text txtPoint;
}
