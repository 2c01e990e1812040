/*
 * Passes itself to WCGAreaMeshMgr.instance.regAreaMesh in Awake, carrying an area id and the
 * listed mesh filters.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGAreaMeshMono : MonoBehaviour
{
    public int areaId = 0;
    public List<MeshFilter> areaMesh;

    void Awake()
    {
        WCGAreaMeshMgr.instance.regAreaMesh(this);
    }

    void Start()
    {
    }
}
