/*
 * Base set of references shared by the soldier, hero and building slots in the battle grid:
 * animator, icon, cost list, frame, gray graphics, removal animation time and drag trigger rates.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBattleGridItem : _AALBasicUIWndMono {
	public Animator anim;
    public Animation actorAnim;
	public GameObject btnSelect;
	public RawImage rImagIcon;
	public List<WCGGGUIMonoCommonBattleResItem> costResList; 
	public Image imgFrame;
	public GameObject dragOpGo;
	public List<MaskableGraphic> grayImgList;
	public float removeAniTime;
	public float dragTriggerWidthRate = 0.1f;
	public float dragTriggerHeightRate = 0.1f;
	public GameObject cancelSelectBtn;
	public Image imgHomeLv; // grid展示上[等级]的显示,创建兵,英雄,建筑的时候都需要
	public GameObject homeLvGo; // grid 展示上,[老巢等级]显示物体. 公共的
	public List<GameObject> dragHideList; // 拖拽整个gui control的时候,需要隐藏掉的参数列表
	/// <summary>
	/// This field has no initializer, so it is zero unless set in the Inspector.
	/// </summary>
	public float minScaleWhenDrag;
    public RectTransform dragOpRectTs;
}
