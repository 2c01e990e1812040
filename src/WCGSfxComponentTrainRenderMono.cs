/*
 * Clears every listed trail each time the object is enabled, so points left from before the
 * disable are removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGSfxComponentTrainRenderMono : MonoBehaviour
{
    public List<TrailRenderer> trails;

    void OnEnable()
    {
        for (int i = 0; i < trails.Count; ++i)
        {
            trails[i].Clear();
        }
    }
}
