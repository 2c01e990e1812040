/*
 * Singleton that holds the fog material and the set of fog meshes drawn with it. setFogTexture
 * gives the material its mask texture, and setMapInfo gives it the map origin and inverse size. A
 * mesh that registers after setFogMat gets the material on its renderer; one that registers
 * earlier is stored but keeps its material. reset strips the material from each stored mesh and
 * empties the set.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGFogMeshMgr
{
    private static WCGFogMeshMgr _g_instance = new WCGFogMeshMgr();

    /// <summary>
    /// Because this is a HashSet, registering the same mesh twice stores it once.
    /// </summary>
    private HashSet<WCGFogMeshMono> _m_lFogMeshList;
    private Material _m_mFogMat;

    protected WCGFogMeshMgr()
    {
        _m_lFogMeshList = new HashSet<WCGFogMeshMono>();
        _m_mFogMat = null;
    }

    public static WCGFogMeshMgr instance
    {
        get
        {
            if(_g_instance == null)
            {
                _g_instance = new WCGFogMeshMgr();
            }

            return _g_instance;
        }
    }

    public void setFogMat(Material _mat)
    {
        _m_mFogMat = _mat;
    }

    public void setFogTexture(Texture2D _tex)
    {
        if (null == _m_mFogMat)
        {
            return;
        }

        _m_mFogMat.SetTexture("_MainTex", _tex);
    }

    /// <summary>
    /// Example: width 200 and length 100 give _TillingX 0.005 and _TillingY 0.01. A zero width or
    /// length gives infinity, not an exception, because the division is in float.
    /// </summary>
    public void setMapInfo(int _width, int _length, int _minX, int _minY)
    {
        if (null == _m_mFogMat)
        {
            return;
        }

        _m_mFogMat.SetFloat("_MinX", _minX);
        _m_mFogMat.SetFloat("_MinY", _minY);
        _m_mFogMat.SetFloat("_TillingX", 1.0f / _width);
        _m_mFogMat.SetFloat("_TillingY", 1.0f / _length);
    }

    public void RegFogMesh(WCGFogMeshMono _mesh)
    {
        if (_mesh == null)
        {
            return;
        }

        _m_lFogMeshList.Add(_mesh);

        if (null != _m_mFogMat)
        {
            MeshRenderer mr = _mesh.GetComponent<MeshRenderer>();
            if (null != mr)
            {
                mr.material = _m_mFogMat;
            }
        }
    }

    public void UnRegFogMesh(WCGFogMeshMono _mesh)
    {
        if (_mesh == null)
        {
            return;
        }

        // The renderer's material is cleared even if the mesh was never in the set.
        _m_lFogMeshList.Remove(_mesh);

        MeshRenderer mr = _mesh.GetComponent<MeshRenderer>();
        if (null != mr)
        {
            mr.material = null;
        }
    }

    public void reset()
    {
        if (null == _m_lFogMeshList)
        {
            return;
        }

        foreach (WCGFogMeshMono _fogMesh in _m_lFogMeshList)
        {
            // Destroyed components compare equal to null under Unity's equality, so they are
            // skipped here.
            if (_fogMesh == null)
            {
                continue;
            }

            MeshRenderer mr = _fogMesh.GetComponent<MeshRenderer>();
            if (null != mr)
            {
                mr.material = null;
            }
        }
        _m_lFogMeshList.Clear();
    }
}
