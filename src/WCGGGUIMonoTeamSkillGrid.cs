/*
 * Container of team skill items, tagged with a sign type and holding a soul resource count and its
 * animator.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIMonoTeamSkillGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoTeamSkillGridItem> {

    public EWCGTeamSkillSignType signType;
    public Text soulResCount;
    public Animator soulResAnim;
}
