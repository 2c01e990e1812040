/*
 * When a drag begins on dragGo, every object in hideGoList is disabled through ALUGUICommon. Start
 * registers that handler, and a null hideGoList makes the handler do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

// 开始拖拽时隐藏指定对象
public class WCGSpecialDragDeal : MonoBehaviour
{
    public List<GameObject> hideGoList;
    public GameObject dragGo;

    void Start()
    {
        ALUGUICommon.combineBeginDrag(dragGo, new System.Action<Vector2>(dragBeginDeal));
    }

    /// <summary>
    /// The drag position is not used. Only the act of starting a drag matters.
    /// </summary>
    void dragBeginDeal(Vector2 _position)
    {
        if (null == hideGoList)
            return;

        for (int i = 0; i < hideGoList.Count; i++)
        {
            ALUGUICommon.setGameObjDisable(hideGoList[i]);
        }
    }
}
