/*
 * Holds public references for one UI item: an event type, a button object, two floats, two raw
 * images, two images and three text fields.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleHyperLinkItem : _AALBasicUIWndMono

{
    public EWCGEventType eventType;
        public GameObject HyperLinkBtn;
        public float disableTime;
        public float radius;
        public RawImage insPlayer;
        public RawImage tarPlayer;
        public Image insUnit;
        public Image tarUnit;
        public Text infoText;
        public Text casterPlayerText;
        public Text beHiterPlayerText;
}
