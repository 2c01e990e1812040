/*
 * Registers with WCGFogMeshMgr in Start and moves its GameObject to layer 30.
 */
using UnityEngine;

public class WCGFogMeshMono : MonoBehaviour
{
    void Start()
    {
        WCGFogMeshMgr.instance.RegFogMesh(this);
        this.gameObject.layer = 30;
    }
}
