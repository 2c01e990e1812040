/*
 * Places a range indicator in the world, turns it to face a horizontal direction, and scales its
 * child mesh across X and Z as a multiple of the Z scale read once in Awake.
 */
using UnityEngine;

public class WCGBuildingDefaultRangeMono : _AWCGBasicRangeTagMono {

    public Transform meshIndicator;
    private float _m_fInitRadiusScale;

    public void Awake() {
        if (meshIndicator == null) {
            return;
        }

        this._m_fInitRadiusScale = meshIndicator.localScale.z;
    }

    public override void setPos(Vector3 _pos) {
        this.transform.position = _pos;
    }

    public override void setWidth(float _width) {
        if (null == this.meshIndicator) {
            return;
        }

        Vector3 _newScale = this.meshIndicator.localScale;
        // An initial Z scale of 2 and a width of 3 give X and Z of 6, while Y keeps its current
        // value.
        _newScale.x = _newScale.z = _m_fInitRadiusScale * _width;
        this.meshIndicator.localScale = _newScale;
    }

    public override void setForward(Vector3 _forward) {
        _forward.y = 0f;
        this.transform.rotation = Quaternion.LookRotation(_forward);
    }
}
