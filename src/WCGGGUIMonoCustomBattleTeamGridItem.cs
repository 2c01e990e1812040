/*
 * Grid item wrapping a single team member reference.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoCustomBattleTeamGridItem : _TALUGUIMonoGridItem
{
    public WCGGGUIMonoTeamMemberItem teamMember;
}
