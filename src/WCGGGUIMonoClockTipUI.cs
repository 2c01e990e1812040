/*
 * Clock tip with one root object per relation type. setRelation scales the root that matches to
 * full size and scales the others to zero.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoClockTipUI : _AALBasicUIWndMono {
    // 显示时钟的阵营UI
    [System.Serializable]
    public class WCGGGUIMonoClockTipRelationInfo{
        public EWCGRelationType relation;
        public GameObject rootGo;
        public RectTransform pointVec; // 根节点
    }
    public List<WCGGGUIMonoClockTipRelationInfo> relationList;
    /// <summary>
    /// Walks the list in order, scaling each non-matching root to 0 until the first match, then
    /// stops, so entries after the match keep their current scale. The match is scaled to 1 and
    /// returned; if nothing matches, null is returned. Example: for [A, B, C] with B matching, A
    /// goes to 0, B to 1 and C is left untouched. Entries must be non-null.
    /// </summary>
    public WCGGGUIMonoClockTipRelationInfo setRelation(EWCGRelationType _relation) {
        if (relationList == null) {
            return null;
        }
        WCGGGUIMonoClockTipRelationInfo temp = null;
        for (int i = 0; i < relationList.Count; ++i) {
            if (relationList[i].relation == _relation) {
                temp = relationList [i];
                break;
            } else {
                ALUGUICommon.setUIObjScale(relationList[i].rootGo, 0f);
            } 
        }

        if (temp != null) {
            ALUGUICommon.setUIObjScale (temp.rootGo, 1f);
        }
        return temp;
    }
}
