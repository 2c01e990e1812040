/*
 * One upgrade queue slot. It has three GameObject lists for in-progress, idle and pending-purchase
 * looks, a progress slider, an item image and time text. It also has speed-up, detail and purchase
 * buttons, plus price and level texts.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCardUpQueueItem : _TALUGUIMonoGridItem{
    public List<GameObject> onCardUpShouList;
    public List<GameObject> notCradUpShowList;
    public List<GameObject> pendingPurchaseShowList;

    public Slider onCardUpSlider;
    public Image onCardItemImage;
    public GameObject speedUpBtn;
    public Text onCardUpTimeText;
    public GameObject detailBtn;

    public Image resImage;
    public Text priceText;

    public Text levelText;
    public Text nextLevelText;

    public GameObject purchaseQueueBtn;


}
