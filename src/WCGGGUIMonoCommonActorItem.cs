/*
 * Reusable actor card grid cell. It has select, drag and detail buttons, an arms image, quality
 * and background images, name and id texts, a cost resource list and human cost, and a home level
 * marker. It also holds lineup and disabled markers, a card level text, a new-tag parent and its
 * asset path info, and use-times and chip progress displays. Finally it has combine and
 * no-use-time mark rects.
 */
using GarvaFen;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;


public class WCGGGUIMonoCommonActorItem : _TALUGUIMonoGridItem {
    public GameObject btnSelect;
    public GameObject btnDrag;
    public RawImage imgArms;
    public Image imgQuality;
    public Image imgBg;
    public Text actorName;
    public Text txtID;
    public List<WCGGGUIMonoCommonBattleResItem> costResList;
    public GameObject humancost;
    public Text txtHumancost;
    public GameObject btnDetail;
    public Image imgHomeLv;//专属标识
    public GameObject homeLvGo;
    public GameObject joinLineupGo;
    public GameObject disableGo;
    public Text cardLevelText;
    public Transform newTagParent;
    public WCGCommonAssetPathInfo new_mark_asset_path_info;

    //卡牌集合界面的 卡牌（右边）
    public List<RectTransform> cardCanvansGroupList;
    //卡牌集合界面的 卡牌碎片（右边）
    public List<RectTransform> chipCanvansGroupList;

    public Text txtLeftUseTimes;
    public Slider sldChipProgress;
    public Text txtChipProgress;
    public RectTransform rectCanCombineMark;
    public RectTransform rectNoUseTimeCardMark;
}
