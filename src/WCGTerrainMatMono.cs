/*
 * In Start, gives each non-null shared material on this renderer the shadow texture and alpha from
 * WCGShadowRenderMgr.
 */
using UnityEngine;

public class WCGTerrainMatMono : MonoBehaviour
{
    void Start()
    {
        Renderer r = this.GetComponent<Renderer>();
        if (null == r)
        {
            return;
        }

        for (int i = 0; i < r.sharedMaterials.Length; ++i)
        {
            if (null == r.sharedMaterials[i])
            {
                continue;
            }

            // The values are read once here, and because these are shared materials, every
            // renderer using them receives the same values.
            r.sharedMaterials[i].SetTexture("_ShadowPic", WCGShadowRenderMgr.instance.shadowRenderTexture);
            r.sharedMaterials[i].SetFloat("_ShadowAlpha", WCGShadowRenderMgr.instance.shadowAlpha);
        }
    }
}
