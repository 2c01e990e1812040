/*
 * Container window for WCGGGUIMonoAchievementLeftTabItem entries; it adds nothing to its base
 * class.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoAchievementLeftTabGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoAchievementLeftTabItem>
{
}
