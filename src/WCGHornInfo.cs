/*
 * Holds one horn item's uniform id, its item id (taken from the ref's sub_id) and a count. The
 * chat window overwrites the count through refreshCount whenever bag events report a change.
 */
using UnityEngine;
using UnityEngine.UI;

public class WCGHornInfo
{
    private long _m_lUniformId;
    private long _m_lItemId;
    private long _m_lCount;

    public WCGHornInfo(WCGSOUniformRefObj _uniformRef, long _count)
    {
        _m_lUniformId = _uniformRef.uniform_id;
        _m_lItemId = _uniformRef.sub_id;
        _m_lCount = _count;
    }

    public long uniformId
    {
        get
        {
            return _m_lUniformId;
        }
    }

    public long itemId
    {
        get
        {
            return _m_lItemId;
        }
    }

    public long count
    {
        get
        {
            return _m_lCount;
        }
    }

    public void refreshCount(long _count)
    {
        _m_lCount = _count;
    }
}
