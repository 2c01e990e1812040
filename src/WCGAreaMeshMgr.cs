using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The area meshes of the battle map (WCGAreaMeshMono in the map scene, registered as the scene
/// loads): the meshes of the areas the player's group may use ("can") and of the others
/// ("cannot") are shown while the player places, and hidden otherwise.
/// </summary>
public class WCGAreaMeshMgr
{
    private static WCGAreaMeshMgr _g_instance = new WCGAreaMeshMgr();

    private List<WCGAreaMeshMono> _m_lAreaMeshList = new List<WCGAreaMeshMono>();

    public static WCGAreaMeshMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGAreaMeshMgr();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Before the battle's map scene loads.
    /// </summary>
    public void init()
    {
        _m_lAreaMeshList.Clear();
    }

    /// <summary>
    /// A registered area's meshes are hidden until shown.
    /// </summary>
    public void regAreaMesh(WCGAreaMeshMono _mono)
    {
        if (null == _mono || _m_lAreaMeshList.Contains(_mono))
        {
            return;
        }
        _m_lAreaMeshList.Add(_mono);
        _setMeshShow(_mono, false);
    }

    public void showCanMesh()
    {
        _setShow(true, true);
    }

    public void showCannotMesh()
    {
        _setShow(false, true);
    }

    public void hideCanMesh()
    {
        _setShow(true, false);
    }

    public void hideCannotMesh()
    {
        _setShow(false, false);
    }

    public void discard()
    {
        _m_lAreaMeshList.Clear();
    }

    // Shows or hides the meshes of the areas whose enabled state for the player's group is
    // _areaEnable.
    private void _setShow(bool _areaEnable, bool _show)
    {
        for (int i = _m_lAreaMeshList.Count - 1; i >= 0; --i)
        {
            WCGAreaMeshMono _mono = _m_lAreaMeshList[i];
            if (null == _mono)
            {
                _m_lAreaMeshList.RemoveAt(i);
                continue;
            }
            if (_isAreaEnable(_mono.areaId) == _areaEnable)
            {
                _setMeshShow(_mono, _show);
            }
        }
    }

    private static bool _isAreaEnable(int _areaId)
    {
        if (null == _AWCGGStageBattle.instance || null == _AWCGGStageBattle.instance.BattleMgr)
        {
            return false;
        }
        return _AWCGGStageBattle.instance.BattleMgr.judgeArea(_areaId);
    }

    private static void _setMeshShow(WCGAreaMeshMono _mono, bool _show)
    {
        if (null == _mono.areaMesh)
        {
            return;
        }
        for (int i = 0; i < _mono.areaMesh.Count; ++i)
        {
            if (null != _mono.areaMesh[i])
            {
                _mono.areaMesh[i].gameObject.SetActive(_show);
            }
        }
    }
}
