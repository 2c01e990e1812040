/*
 * Declares a container of operation items with an Animator, and a grid item type with the same
 * fields and actor-type switching as WCGGGUIMonoBattleRecOpItme in the bar file.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using UnityEngine.EventSystems;


public class WCGGGUIMonoBattleRecOperationGrid: _TALUGUIMonoContainerWnd< WCGGGUIMonoBattleRecOperationItem > {
    //动画
    public Animator animator;
}

public class WCGGGUIMonoBattleRecOperationItem : _TALUGUIMonoGridItem {
    //取消按钮
    public GameObject cancelButton;
    //确认按钮
    public GameObject ComfirmButton;
    //条目图标
    public Image image;
    //条目图标mask
    public Image sldImage;
    //条目图标图标
    public RawImage ascriptionIcon;
    //条目动画
    public Animator animator;
    //名称
    public Text nameText;
    //描述
    public Text desText;
    //存在时间
    public float exitTime;
    //操作时候显示的对象
    public List<GameObject> onOperationingShowList;
    //非操作时候显示
    public List<GameObject> onNotOperationingShowList;
    //资源消耗显示部分
    public List<WCGGGUIMonoCommonBattleResItem> monoBattleResItemList;
    //根据不同类型归类的需要显示内容
    public List<WCGGGUIMonoRecOpShowsOfActorInfo> recOpShowOfActorList;

    //设置单位类型显示内容
    public void setRecOpShowOfActorTypeInfo( EWCGActorType _type ) {
        // The same pass as the bar item: for each non-null entry, its objects are on only when
        // actorType equals _type, so a _type with no entry disables every listed object. The list
        // must be assigned before this is called.
        for( int i = 0; i < recOpShowOfActorList.Count; i++ ) {
            if( recOpShowOfActorList[i] == null ) { continue; }
            ALUGUICommon.setGameObjEnable( recOpShowOfActorList[i].enableGo, recOpShowOfActorList[i].actorType == _type );
        }
    }


}
