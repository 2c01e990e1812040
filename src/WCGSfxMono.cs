/*
 * Resets, shows, aims and re-layers an effect object; layer changes reach only the objects listed
 * in childGoList, not the root.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGSfxMono : MonoBehaviour {
    public List<GameObject> childGoList;

    /// <summary>
    /// Deactivates the object, puts scale back to one and world position at the origin, and moves
    /// the children to the ignore layer.
    /// </summary>
    public void resetSfx()
    {
        if (null != gameObject)
        {
            gameObject.SetActive(false);
        }
        transform.localScale = Vector3.one;
        transform.position = Vector3.zero;
        setLayer(WCGResCommon.WCG_C_LAYER_IGNORE);
    }

    public void setEnable()
    {
        if (null != gameObject)
        {
            gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Points the object's forward axis along _direction.
    /// </summary>
    public void setRotation(Vector3 _direction)
    {
        if (null == gameObject)
        {
            return;
        }

        transform.rotation = Quaternion.LookRotation(_direction);

    }

    public void setLayer(int _layer)
    {
        for (int i = 0; i < childGoList.Count; i++) {
            if (null == childGoList[i]) {
                continue;
            }
            childGoList[i].layer = _layer;
        }
    }
}
