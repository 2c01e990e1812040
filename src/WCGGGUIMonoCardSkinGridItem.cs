/*
 * One card skin cell with two parallel display sets: itemGo with its texture, icon and quality
 * images, and heroGo with the hero counterparts. It also references select, buy and use buttons,
 * and remaining-time, held, lock, description and in-use markers. It further holds a price view, a
 * hero-not-unlocked object, a selected-state object list and a selectExpandRate float.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIMonoCardSkinGridItem : _TALUGUIMonoGridItem{
    public Text txtName;
    public GameObject itemGo;
    public RawImage texIcon;
    public Image icon;
    public Image quality;
    public GameObject heroGo;
    public RawImage texHeroIcon;
    public Image heroIcon;
    public Image heroQuality;
    public GameObject btnSelect;
    public GameObject goSelect;
    public List<GameObject> goListSelectedShow;
	public float selectExpandRate;
    public GameObject goRemainTime;
    public Text txtRemainTime;
    public GameObject goHasHold;
    public GameObject goLock;
    public GameObject goDesc;
    public Text txtDesc;

    public WCGGGUIMonoCommonBattleResItem monoPrice;
    public GameObject goHeroNoUnlock;

    public GameObject btnBuy;
    public GameObject btnUse;
    public GameObject goUsing;
}
