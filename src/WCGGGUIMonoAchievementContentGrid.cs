/*
 * Grid window of WCGGGUIMonoAchievementContentItem entries, adding no members to its base class.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoAchievementContentGrid : _TALUGUIMonoGridWnd<WCGGGUIMonoAchievementContentItem>
{

}
