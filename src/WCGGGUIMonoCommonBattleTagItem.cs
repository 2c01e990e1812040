/*
 * Holds public references for one UI item: a select button, an icon, a level text, an image, a
 * node and two lists of objects.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoCommonBattleTagItem : _AALBasicUIWndMono
{
    public GameObject btnSelect;
        public RawImage rImgIcon;
        public List<GameObject> imgFarmers;
        public List<GameObject> imgFarmersTipUp;
        public Text txtLv;
        public Image imgHp;
        public GameObject nodeTipUp;
}
