/*
 * Declares a mapping from actor type to GameObjects, and the WCGGGUIMonoBattleRecOpItme view that
 * switches its shown objects by actor type. Also declares the bar that holds a tech-tree button
 * and a list of those items, plus static asset path and object name strings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using UnityEngine.EventSystems;




/// <summary>
/// Serializable pairing of an actor type with the objects that are enabled while that type is
/// selected.
/// </summary>
[System.Serializable]
public class WCGGGUIMonoRecOpShowsOfActorInfo {
    //对应的单位类型
    public EWCGActorType actorType;
    //操作时显示内容
    public List<GameObject> enableGo;
}

public class WCGGGUIMonoBattleRecOpItme : _AALBasicUIWndMono {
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
    public List< WCGGGUIMonoRecOpShowsOfActorInfo > recOpShowOfActorList;

    //设置单位类型显示内容
    public void setRecOpShowOfActorTypeInfo( EWCGActorType _type ) {
        // Enables each non-null entry's objects when its actorType equals _type and disables the
        // rest, working in list order. An object listed under two types ends up in the state set
        // by the later entry. The list must be assigned, because its Count is read directly.
        for( int i = 0; i < recOpShowOfActorList.Count; i++ ) {
            if( recOpShowOfActorList[i] == null ) { continue; }
            ALUGUICommon.setGameObjEnable( recOpShowOfActorList[i].enableGo, recOpShowOfActorList[i].actorType == _type );
        }
    }
}

/// <summary>
/// Holds the items as a fixed list; the grid file declares an item type with the same fields for
/// use in a container.
/// </summary>
public class WCGGGUIMonoBattleRecOperationBar : _AALBasicUIWndMono {
    //科技树按钮
    public GameObject technologyTreesBtn;
    //子条目
    public List<WCGGGUIMonoBattleRecOpItme> recOpItemList;
    static public string assetPath {
        get {
            return "gui/battle.unity3d";
        }
    }

    static public string objName {
        get {
            return "win_battle_recoperation_bar";
        }
    }
}
