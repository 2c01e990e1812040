/*
 * Holds public references for a panel: two texts, two button objects, a raw image and a nested
 * item grid component.
 */
using UnityEngine;
using UnityEngine.UI;


public class WCGGGUIMonoPVEFightLevelDetail : GarvaFen._AALBasicUIWndMono {
    public Text levelNameText;
        public Text levelDetailIntorduce;
        public GameObject comfirmBtn;
        public GameObject closeBtn;
        public RawImage levelDetailTexture;
        public WCGGGUIMonoCommonItemGrid pveLevelRewardGridMono;
}
