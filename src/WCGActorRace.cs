/*
 * Holds an actor's rotation and eases it toward a target each frame. The result goes to its own
 * transform or to a substitute transform set by setRotateTrans. setRotation snaps at once, and
 * setDestRotation starts an interpolation that Update finishes. _m_qCurQuaternion is the rotation
 * both paths read back. It also switches friend and enemy objects, named show components and the
 * layer of chgLayerList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGActorRace : MonoBehaviour {
	[Serializable]
	public class ShowComponent {
		public string compName;
		public bool defaultShow;
		public GameObject go;

		public void Init()
		{
			ALUGUICommon.setGameObjEnable(go, defaultShow);
		}
	}

    public Animator animator;
    public float rotateTime = 1.0f;
    public List<GameObject> friend;
    public List<GameObject> enemy;
	public List<ShowComponent> showCompList;
    public List<GameObject> chgLayerList;

    /// <summary>
    /// When set, rotations go to this transform instead of this object's own.
    /// </summary>
    private Transform _m_tRotateTrans;
    private Quaternion _m_qCurQuaternion;

    private Quaternion initRotation;
    private Quaternion destRotation;
    private float time;

    /// <summary>
    /// Enabling ends any pending interpolation and snaps to initRotation, so an actor disabled
    /// mid-turn comes back at that turn's start.
    /// </summary>
    private void OnEnable()
    {
        time = rotateTime;
        setRotation(initRotation);
    }
    /// <summary>
    /// Advances time at five times real speed, so a turn lasts rotateTime / 5 seconds. Example:
    /// with rotateTime 1 and 0.02 s frames, time grows by 0.1 per frame and the turn ends after 10
    /// frames. With rotateTime at or below zero the check never passes.
    /// </summary>
    private void Update()
    {
        if (time < rotateTime)
        {
            time += Time.deltaTime * 5f;
            time = Mathf.Min(time, rotateTime);
            _setRotation(Quaternion.Lerp(initRotation, destRotation, time / rotateTime));
        }
    }

	public void initShow()
	{
		for(int i = 0; i < showCompList.Count; i++){
			ShowComponent _com = showCompList[i];
			if(null == _com){
				continue;
			}
			
			_com.Init();
		}
	}

    public void resetRotateTrans()
    {
        setRotateTrans(null);
    }

    /// <summary>
    /// Switching to a substitute resets this object's rotation to identity and puts the current
    /// rotation on the new target. Clearing it puts the current rotation back on this object. A
    /// previous substitute keeps its last rotation.
    /// </summary>
    public void setRotateTrans(Transform _trans)
    {
        _m_tRotateTrans = _trans;
        if (null != _m_tRotateTrans)
        {
            if (null != transform)
            {
                transform.rotation = Quaternion.identity;
            }
            _setRotation(_m_qCurQuaternion);
        }
        else
        {
            if (null != transform)
            {
                transform.rotation = _m_qCurQuaternion;
            }
        }
    }

    public void setRelation(bool _friend)
    {
        for (int i = 0; i < friend.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(friend[i], _friend);
        }
        for (int i = 0; i < enemy.Count; i++)
        {
            ALUGUICommon.setGameObjEnable(enemy[i], !_friend);
        }
    }

	public void setCompEnable(string _name, bool _show)
	{
		if(string.IsNullOrEmpty(_name)){
			return;
		}

		for(int i = 0; i < showCompList.Count; i++){
			ShowComponent _com = showCompList[i];
			if(null == _com){
				continue;
			}

			if(_name.Equals(_com.compName)){
				ALUGUICommon.setGameObjEnable(_com.go, _show);
			}
		}
	}

    /// <summary>
    /// Snaps at once: current, start and target all become _rotation, and time is marked finished
    /// so Update does nothing.
    /// </summary>
    public void setRotation(Quaternion _rotation)
    {
        time = rotateTime;
        _m_qCurQuaternion = initRotation = destRotation = _rotation;
        if (null != _m_tRotateTrans)
        {
            _m_tRotateTrans.rotation = _m_qCurQuaternion;
        }
        else
        {
            transform.rotation = _m_qCurQuaternion;
        }
    }

    public Quaternion getRotation()
    {
        return  _m_qCurQuaternion;
    }
    public Quaternion getDestRotation()
    {
        return destRotation;
    }

    /// <summary>
    /// Eases from the current rotation rather than from the previous target, so calling it mid-turn
    /// continues from where the actor is.
    /// </summary>
    public void setDestRotation(Quaternion _rotation)
    {
        time = 0;
        initRotation = _m_qCurQuaternion;
        destRotation = _rotation;
    }

    /// <summary>
    /// hideModel puts chgLayerList on layer 20 and setLayer moves it to a given layer; null entries
    /// are skipped.
    /// </summary>
    public void hideModel()
    {
        for (int i = 0; i < chgLayerList.Count; i++)
        {
            GameObject _go = chgLayerList[i];
            if (null != _go)
            {
                _go.layer = 20;
            }
        }
    }
    public void setLayer(int _layer)
    {
        for (int i = 0; i < chgLayerList.Count; i++)
        {
            GameObject _go = chgLayerList[i];
            if (null != _go)
            {
                _go.layer = _layer;
            }
        }
    }


    protected void _setRotation(Quaternion _rotation)
    {
        _m_qCurQuaternion = _rotation;
        if (null != _m_tRotateTrans)
        {
            _m_tRotateTrans.rotation = _m_qCurQuaternion;
        }
        else
        {
            transform.rotation = _m_qCurQuaternion;
        }
    }
}
