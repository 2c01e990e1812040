/*
 * Aggregates guild donation log entries per card. A WCGGuildDonateLogNotice holds one card id, a
 * list of per-donor WCGGuildDonateLogCollect entries, a running donated total and the newest time
 * tag seen. Callers look up a donor with getDonateLogCollect, then either add a new collect, which
 * also adds its count to the total, or raise an existing collect's count and the notice total
 * themselves. The total equals the sum of the collect counts only if both are updated.
 */
using System.Collections.Generic;

public class WCGGuildDonateLogNotice
{
    //卡id
    private long _m_lCardId;
    //捐赠人数（相加上一条信息相同的卡）
    private List<WCGGuildDonateLogCollect> _m_lDonateLogCollectList;
    //总数
    private int _m_iTotalCount;

    private int _m_iTimeTag;

    public WCGGuildDonateLogNotice(long _cardId)
    {
        _m_lCardId = _cardId;
        _m_iTotalCount = 0;

        _m_lDonateLogCollectList = new List<WCGGuildDonateLogCollect>();
    }

    public long cardId { get { return _m_lCardId; } }
    public int totalCount { get { return _m_iTotalCount; } set { _m_iTotalCount = value; } }
    public int timeTag { get { return _m_iTimeTag; } }
    public List<WCGGuildDonateLogCollect> donateLogCollectList { get { return _m_lDonateLogCollectList; } }

    /// <summary>
    /// Linear scan by donor uid that skips null slots; returns the first match or null, so later
    /// entries with the same uid are never reached.
    /// </summary>
    public WCGGuildDonateLogCollect getDonateLogCollect(long _uId)
    {
        WCGGuildDonateLogCollect _donateLogCollect = null;
        for (int _i = 0; _i < _m_lDonateLogCollectList.Count; _i++)
        {
            _donateLogCollect = _m_lDonateLogCollectList[_i];
            if (_donateLogCollect == null)
            {
                continue;
            }

            if (_donateLogCollect.donateUId == _uId)
            {
                return _donateLogCollect;
            }
        }
        return null;
    }


    public void addLogCollect(WCGGuildDonateLogCollect _logCollect)
    {
        if (_logCollect == null)
        {
            return;
        }

        if (_m_lDonateLogCollectList == null)
        {
            _m_lDonateLogCollectList = new List<WCGGuildDonateLogCollect>();
        }

        // The total grows here only for new collects; later increments to an existing collect must
        // be added to totalCount separately.
        _m_iTotalCount += _logCollect.count;

        _m_lDonateLogCollectList.Add(_logCollect);
    }

    /// <summary>
    /// Keeps the largest tag passed in and ignores smaller ones; since the field starts at 0,
    /// negative tags never change it.
    /// </summary>
    public void recoredTimeLog(int _timeTag)
    {
        if (_m_iTimeTag > _timeTag)
        {
            return;
        }

        _m_iTimeTag = _timeTag;
    }
    public override string ToString()
    {
        string _outStirng = "新受赠卡通知\n";
        _outStirng += "carId: " + _m_lCardId;
        _outStirng += "\t\ttotalcount:  " + _m_iTotalCount;
        _outStirng += "\n";

        for (int _i = 0; _i < _m_lDonateLogCollectList.Count; _i++)
        {
            _outStirng += _m_lDonateLogCollectList[_i].ToString();
            _outStirng += "\n";
        }
        return _outStirng;
    }
}

public class WCGGuildDonateLogCollect
{
    //赠送人uId
    private long _m_sDonateUId;
    //赠送人名字
    private string _m_sDonateName;
    //卡id次数
    private int _m_iCount;

    public WCGGuildDonateLogCollect(long _cardId, long _uId, string _donateName, int _count)
    {
        _m_sDonateUId = _uId;
        _m_sDonateName = _donateName;
        _m_iCount = _count;

    }

    public long donateUId { get { return _m_sDonateUId; } }
    public string donateName { get { return _m_sDonateName; } }
    public int count { get { return _m_iCount; } set { _m_iCount = value; } }

    /// <summary>
    /// Emits only the donor name and count; the donor uid is left out.
    /// </summary>
    public override string ToString()
    {
        string _outStirng = string.Empty;
        _outStirng += "playerName: " + _m_sDonateName;
        _outStirng += "\t_m_iCount: " + _m_iCount;
        return _outStirng;
    }
}
