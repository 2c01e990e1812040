/*
 * Describes battle warning popups. Each WCGGGUIMonoBattleWarningItem holds one event's faces,
 * texts and animation, and WCGGGUIMonoBattleWarnings lists one warning template per event type
 * together with its cache parent. The two color methods show only the color group objects whose
 * group ID matches the caster's group or the hit side's group.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

[System.Serializable]
public class WCGGGUIMonoWarningFaceGroupColorInfo : WCGBaseGroupColorInfo{
	public List<GameObject> colorGoList;
}

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleWarningItem : _AALBasicUIWndMono {

	public EWCGEventType eventType;
    public Animation anim;
    public float disableTime;
    public float animDisableTime;
    public float radius;
    // face
    public RawImage insPlayer;
    public RawImage tarPlayer;
    public Image insUnit;
    public Image tarUnit;
    // text
    public Text infoText;
    public Text casterPlayerText;
    public Text beHiterPlayerText;

    // 新增上下
	public List<WCGGGUIMonoWarningFaceGroupColorInfo> casterGroupShow;
	public List<WCGGGUIMonoWarningFaceGroupColorInfo> beHiterGroupShow;

	/// <summary>
	/// Walks every non-null entry and enables its objects when its groupID equals the argument,
	/// disabling them otherwise. After the call only the matching groups are visible, and if none
	/// match all of them are hidden. A null list leaves everything unchanged.
	/// </summary>
	public void setCasterColor(long _groupID) {
		if (casterGroupShow == null) {
			return;
		}
		WCGGGUIMonoWarningFaceGroupColorInfo tInfo;
		for (int i = 0; i < casterGroupShow.Count; ++i) {
			tInfo = casterGroupShow [i];
			if (tInfo == null) {
				continue;
			}
			ALUGUICommon.setGameObjEnable (tInfo.colorGoList, tInfo.groupID == _groupID);
		}
	}

	/// <summary>
	/// Applies the same rule as setCasterColor, but to the hit side's group list.
	/// </summary>
	public void setBeHiterColor(long _groupID) {
		if (beHiterGroupShow == null) {
			return;
		}
		WCGGGUIMonoWarningFaceGroupColorInfo tInfo;
		for (int i = 0; i < beHiterGroupShow.Count; ++i) {
			tInfo = beHiterGroupShow [i];
			if (tInfo == null) {
				continue;
			}
			ALUGUICommon.setGameObjEnable (tInfo.colorGoList, tInfo.groupID == _groupID);
		}
	}
}

[System.Serializable]
public class WCGGGUIMonoWarningItem
{
	public EWCGEventType eventType;
	public WCGGGUIMonoBattleWarningItem battleWarningMono;
    public Transform CacheParent;
}

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleWarnings : _TALUGUIMonoCustomContainerWnd {
	public List<WCGGGUIMonoWarningItem> battleWarningMonoList;

	public static string assetPath { get { return "gui/battle.unity3d"; } }
	public static string objName { get { return "win_battle_warning"; } }
}
