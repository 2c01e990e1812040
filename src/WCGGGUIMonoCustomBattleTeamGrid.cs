/*
 * Team container with a title text and objects listed for audience viewing.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoCustomBattleTeamGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCustomBattleTeamGridItem>
{
    public Text txtGridTitle;
    public List<GameObject> audiencerLookShowList;
}
