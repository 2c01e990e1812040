/*
 * Window for a card's first unlock, with references grouped by region: close button, title, card
 * display, share controls and quality animation tables. getQualityAnimName chooses
 * heroQualityAnimList for EWCGActorType.HERO and actorQualityAnimList for every other actor type.
 * _getQualityAnimName then returns the animation name of the first entry with the requested
 * quality.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCardFirstUnlock : _AALBasicUIWndMono
{
	#region close
	public GameObject btnClose;
	#endregion
	#region title
	public Text txtTitle;
	#endregion
	#region show card
	public Transform actorBodyPos;
    public int actor_body_order_in_layer;
	public Animation anim;
    /// <summary>
    /// Defaults to 2 seconds. As a public serialized field, a value set on the scene object
    /// replaces this default.
    /// </summary>
    public float delteSoundTime = 2f;
	public float show_card_time;
	public Text txtCardDesc;
	public RawImage raceBg;
	public WCGGGUIMonoNewCommonItem actorCard;
	public Text txtCardLevel;
	#endregion
	#region share
	public Text shareContent;
	public WCGGGUIMonoCommonShare shareBtn;
	#endregion
	#region quality_anim
	public List<Graphic> qualifyColorList;
	public List<WCGGUICardQualityAnimData> actorQualityAnimList;
	public List<WCGGUICardQualityAnimData> heroQualityAnimList;
	#endregion
	#region get func
	public string getQualityAnimName(EWCGActorType _actorType, EWCGQuality _quality)
	{
		if(_actorType == EWCGActorType.HERO)
		{
			return this._getQualityAnimName(this.heroQualityAnimList, _quality);
		}
		return this._getQualityAnimName(this.actorQualityAnimList, _quality);
	}
	/// <summary>
	/// Returns string.Empty when the list is null or has no matching entry, so callers never
	/// receive null from this path. Null entries are skipped. For example, with entries of
	/// qualities A, B, B, a request for B returns the name from the second entry.
	/// </summary>
	string _getQualityAnimName(List<WCGGUICardQualityAnimData> _dataList, EWCGQuality _quality)
	{
		if(_dataList == null)
		{
			return string.Empty;
		}
		WCGGUICardQualityAnimData data = null;
		for(int i=0;i<_dataList.Count;++i)
		{
			data = _dataList[i];
			if(data == null)
			{
				continue;
			}
			if(data.quality == _quality)
			{
				return data.animName;
			}
		}
		return string.Empty;
	}
	
	#endregion
	#region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_card_first_unlock"; }
    }
	#endregion
}
