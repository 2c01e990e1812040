/*
 * Holds the references for a draggable arms entry on the battle bar. These are the icon, the count
 * text, the graphics grayed at zero count, the production progress and pending-count tips, effect
 * objects, and the objects scaled while dragging.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIMonoBattleGridActorDragItem : _AALBasicUIWndMono {

    public Animation anim;
    public RawImage rImagIcon;
    public Text txtArmsNum;
    public List<MaskableGraphic> armCountZeroGrayList;
    // 生产进度条
    public GameObject produceProcessGo;
    public RectTransform sldProgress;
    public List<RectTransform> pendingProduceTipList;
    public RectTransform pendingProduceTooMuch;

    public GameObject doneProduceSfxGo;

    public GameObject selectSfxGo;

    public List<GameObject> scaleListWhenDrag;
}
