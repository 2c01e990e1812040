/*
 * Skill release tip with one view per relation. Each view holds an animation, a vertical rolling
 * bar, a skill icon, countdown text and object lists per rolling type. setRelation hides the stop
 * tag and returns the view for a relation. chgShowWithRollingType shows only the objects of one
 * rolling type, and reset hides all of them.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoSkillReleaseTipUI : _AALBasicUIWndMono {
    // 一个大类型下面还有小类型
    [System.Serializable]
    public class WCGGGUIMonoSkillReleaseShowRollingTypeInfo {
        public EWCGSkillRollingTimeType rollingType;
        public List<GameObject> goShowList;
    }

    // 技能释放时候需要显示的阵营区别UI
    [System.Serializable]
    public class WCGGGUIMonoSkillReleaseShowRelationInfo{
        public EWCGRelationType relation;
        public Animation anim;
        public RectTransform rollingSld; // 上下方向的伸缩
        public Image skillImage; // 技能图标
        public Text rollingCountDownTimeText; // 读条时间
        public List<WCGGGUIMonoSkillReleaseShowRollingTypeInfo> rollingTypeInfoList;
        /// <summary>
        /// Scales each non-null entry's objects to 1 when its rolling type matches and to 0
        /// otherwise, so only the matching type stays visible. A null list is left alone.
        /// </summary>
        public void chgShowWithRollingType(EWCGSkillRollingTimeType _rollingType) {
            if (rollingTypeInfoList == null) {
                return;
            }
            WCGGGUIMonoSkillReleaseShowRollingTypeInfo tInfo;
            for (int i = 0; i < rollingTypeInfoList.Count; ++i) {
                tInfo = rollingTypeInfoList [i];
                if (tInfo == null) {
                    continue;
                }
                ALUGUICommon.setUIObjScale (tInfo.goShowList, tInfo.rollingType == _rollingType ? 1f : 0f);
            }
        }

        /// <summary>
        /// Scales every non-null entry's objects to 0, hiding all rolling types at once.
        /// </summary>
        public void reset() {
            if (rollingTypeInfoList == null) {
                return;
            }
            WCGGGUIMonoSkillReleaseShowRollingTypeInfo tInfo;
            for (int i = 0; i < rollingTypeInfoList.Count; ++i) {
                tInfo = rollingTypeInfoList [i];
                if (tInfo == null) {
                    continue;
                }
                ALUGUICommon.setUIObjScale (tInfo.goShowList, 0f);
            }   
        }
    }
    // 点击大招被打断了
    public GameObject stopTagGo;
    public List<WCGGGUIMonoSkillReleaseShowRelationInfo> relationList;

    /// <summary>
    /// Returns the view for a relation without scaling any view, so showing it is left to the
    /// caller.
    /// </summary>
    public WCGGGUIMonoSkillReleaseShowRelationInfo setRelation(EWCGRelationType _relation) {
        // 以下在界面右上角显示的ICON和读条,是当前界面的阵营,而显示哪一个地方,则是根据效果的目标的阵营.

        if (relationList == null) {
            return null;
        }

        // 仅在战斗界面,任何阵营的技能都按展示
        ALUGUICommon.setUIObjScale(stopTagGo, 0f);

        WCGGGUIMonoSkillReleaseShowRelationInfo temp = null;
        // The loop has no break, so when relations are duplicated the last match is returned. Null
        // entries are skipped, and no match gives null.
        for (int i = 0; i < relationList.Count; ++i) {
            if (relationList[i] == null) {
                continue;
            }
            if (relationList [i].relation == _relation) {
                temp = relationList [i]; // 显示
            } 
        }

        return temp;
    }
}
