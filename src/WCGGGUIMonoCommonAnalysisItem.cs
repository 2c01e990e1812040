/*
 * Abstract base for analysis grid rows, plus an actor subclass that adds a SumDataItem list. The
 * base holds a name text, show and hide buttons, a player icon, image and raw image, and graphics
 * listed for graying. It also holds object lists for self, camp, player and actor display.
 */
using GarvaFen;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class WCGGGUIMonoCommonActorAnalysisItem : WCGGGUIMonoCommonAnalysisItem
{
    public List<SumDataItem> itemList;
}

public abstract class WCGGGUIMonoCommonAnalysisItem : _TALUGUIMonoGridItem
{
    public Text analysisItemName;

    public GameObject btnShow;
    public GameObject btnHide;

    public WCGGGUIMonoPlayerIcon playerIcon;
    public Image analysisItemImage;
    public RawImage analysisItemRawImage;

    public List<MaskableGraphic> grayImgList;

    public List<GameObject> selfShowList;

    public List<GameObject> selfCampGoList;
    public List<GameObject> enemyCampGoList;

    public List<GameObject> playerShowList;
    public List<GameObject> actorShowList;
}
