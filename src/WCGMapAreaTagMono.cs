/*
 * Tags a map object with an area id and, in Awake, registers itself with the assist object the
 * manager returns for that id.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGMapAreaTagMono : MonoBehaviour {
    public int areaId;

    [Tooltip("直接在mono中设置是否起效")]
    public bool isAreaEnableTag;

    public List<GameObject> onSkillViewDisable;

    /// <summary>
    /// WCGAreaAssistOpMgr.instance must already exist when this runs, since the lookup goes through
    /// it.
    /// </summary>
    void Awake() {
        WCGAreaAssistOpObj t_mono_obj = WCGAreaAssistOpMgr.instance.getAreaAssistOpObj(areaId);
        // When no assist object exists for this areaId, the tag stays unregistered and no error is
        // raised.
        if (t_mono_obj == null) {
            return;
        }
        t_mono_obj.regGo(this);
    }

    // Use this for initialization
    void Start () {

	}
}
