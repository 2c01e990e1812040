/*
 * Holds the references a tooltip view fills in: an icon, name and type texts, a list of property
 * items, a talent grid, a description text and two nodes that can be shown or hidden, plus static
 * asset path and object name strings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GarvaFen;


public class WCGGGUIMonoActorToolTip: _AALBasicUIWndMono {
    public Image imgIcon;
    public Text txtName;
    public Text txtType;
    //怪物属性
    public List<WCGGGUIMonoActorPropItem> propList;
    //怪物技能
    public WCGGGUIMonoCardTalentGrid monoTalentGrid;
    public GameObject propNode;
    public GameObject unlockTipNode;
    public Text txtDesc;

    /// <summary>
    /// Returns the same asset path string as most windows in this document; objName is what differs
    /// between them.
    /// </summary>
    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_card_tooltip";
        }
    }
}//WCGGGUIMonoActorToolTip
