/*
 * Card upgrade completion window references, plus a table mapping quality to animation name.
 * getQualityAnimName picks the animation name that matches a card's quality.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System.Collections.Generic;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoCardCardUpComplete : _AALBasicUIWndMono {

	public WCGGGUIMonoCardPropertyGrid monoPropertyGrid;
	public Text LevelText;
	public Text nameText;
	public RawImage cardImage;
	public GameObject comfirmBtn;
	public Animation anim;
    // Actor 表现相关//
    public Transform actorBodyPos; 
    public int actor_body_order_in_layer;
    public List<WCGGUICardQualityAnimData> qualityAnimList;

    /// <summary>
    /// Returns the animName of the first non-null entry whose quality matches. A null list or no
    /// match gives string.Empty rather than null, so callers test for an empty name.
    /// </summary>
    public string getQualityAnimName(EWCGQuality _quality) {
        if (qualityAnimList == null) {
            return string.Empty;
        }
        WCGGUICardQualityAnimData tQuaInfo = null;
        for (int i = 0; i < qualityAnimList.Count; ++i) {
            tQuaInfo = qualityAnimList [i];
            if (tQuaInfo == null) {
                continue;
            }
            if (tQuaInfo.quality == _quality) {
                return tQuaInfo.animName;
            }
        }
        return string.Empty;
    }

	public static string assetPath { get { return "gui/game_gui.unity3d"; } }
	public static string objName { get { return "win_card_card_up_complete"; } }
}
