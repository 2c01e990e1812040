/*
 * Level reward container and its item type. Each item holds count, name, icon, quality and
 * card-chip references, plus an animator with a play time.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoPVELevelRewardGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoPVELevelRewardItem>
{
}

public class WCGGGUIMonoPVELevelRewardItem : _TALUGUIMonoGridItem
{
	public Text txtNum;
	public RawImage texIcon;
    public Image icon;
	public Image quality;
	public Text txtName;
	public Animator anim;
	public float animTime;
	
	public GameObject goCardChip;
}
