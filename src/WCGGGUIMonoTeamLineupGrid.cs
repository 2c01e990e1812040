/*
 * Container of lineup items, plus a list of can-not-add displays.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoTeamLineupGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoTeamLineupGridItem>
{
    public List<WCGGGUIMonoTeamUnitGridItemCanNotAddShow> canNotAddTextList;
}
