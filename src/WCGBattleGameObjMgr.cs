using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGBattleGameObjMgr
{
    List<Transform> _m_lEnableGo;
    List<Transform> _m_lDisableGo;

    List<Transform> _m_lTmpGo;

    float _m_fMaxSqrDis;
    Vector3 _m_vCenterPos;

    public WCGBattleGameObjMgr()
    {
        _m_lEnableGo = new List<Transform>();
        _m_lDisableGo = new List<Transform>();

        _m_lTmpGo = new List<Transform>();

        // Stored squared: 900 is the square of 30, the same value setMaxDis(30) would give.
        _m_fMaxSqrDis = 900f;
        _m_vCenterPos = Vector3.zero;
    }

    public void setMaxDis(float _dis)
    {
        _m_fMaxSqrDis = _dis * _dis;
    }

    public void regGameObj(Transform _go)
    {
        // Unity's == treats destroyed objects as null, so this also skips transforms that are
        // already gone.
        if(null == _go || null == _go.gameObject)
        {
            return;
        }

        //计算距离初始化
        bool _initEnable = _checkGoDis(_go, _m_vCenterPos, _m_fMaxSqrDis);
        _go.gameObject.SetActive(_initEnable);
        if(_initEnable)
        {
            _m_lEnableGo.Add(_go);
        }
        else
        {
            _m_lDisableGo.Add(_go);
        }
    }

    /// <summary>
    /// Moves each object between the two lists when it crosses the distance limit and drops
    /// destroyed ones. The index only advances when an item stays, because RemoveAt shifts the next
    /// item into slot i.
    /// </summary>
    public void check(Vector3 _newCenter)
    {
        _m_vCenterPos = _newCenter;

        _m_lTmpGo.Clear();
        bool _b = false;

        Transform _tf = null;

        //处理enable go
        for(int i = 0; i < _m_lEnableGo.Count; )
        {
            _tf = _m_lEnableGo[i];

            //清空
            if(null == _tf || null == _tf.gameObject)
            {
                _m_lEnableGo.RemoveAt(i);
                continue;
            }

            _b = _checkGoDis(_tf, _m_vCenterPos, _m_fMaxSqrDis);
            if(!_b)
            {
                _tf.gameObject.SetActive(false);
                //塞到临时缓存里面
                _m_lTmpGo.Add(_tf);
                _m_lEnableGo.RemoveAt(i);
                continue;
            }
            ++i;
        }

        for(int i = 0; i < _m_lDisableGo.Count; )
        {
            _tf = _m_lDisableGo[i];
            if (null == _tf || null == _tf.gameObject)
            {
                _m_lDisableGo.RemoveAt(i);
                continue;
            }

            _b = _checkGoDis(_tf, _m_vCenterPos, _m_fMaxSqrDis);
            if(_b)
            {
                _tf.gameObject.SetActive(true);
                _m_lDisableGo.RemoveAt(i);
                _m_lEnableGo.Add(_tf);
                continue;
            }
            ++i;
        }

        _m_lDisableGo.AddRange(_m_lTmpGo);
        _m_lTmpGo.Clear();
    }

    /// <summary>
    /// Only forgets the lists; every object keeps whatever active state it had.
    /// </summary>
    public void discard()
    {
        _m_lEnableGo.Clear();
        _m_lDisableGo.Clear();

        _m_lTmpGo.Clear();
    }

    protected bool _checkGoDis(Transform _go, Vector3 _centerPos, float _maxSqrDis)
    {
        if(null == _go)
        {
            return false;
        }

        float _dis = WCGCommon.SqrPlaneDistance(_go.position, _centerPos);
        // A distance exactly equal to the limit counts as inside.
        if(_dis > _maxSqrDis)
        {
            return false;
        }
        return true;
    }
}
