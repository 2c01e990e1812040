/*
 * Caches pairs of user id and Facebook id taken from server replies, and sends the requests for
 * them. The request methods only send messages. Replies by user id arrive in onRetFBInfoByUidList,
 * which adds new entries, and getFBInfo searches the cache in order.
 */
using System.Collections.Generic;
using GarvaFen;


//======= 保存 社交功能里的数据包 =========
public class WCGSocialMgr : WCGSingleton<WCGSocialMgr>
{
	private List<WCGFBInfo> _m_lFBInfoList = null;

	//构造函数
	public WCGSocialMgr()
	{
		_m_lFBInfoList = new List<WCGFBInfo>();
	}

	// 清理数据
	public void clear()
	{
		if(_m_lFBInfoList != null)
		{
			_m_lFBInfoList.Clear();
		}
	}

	public WCGFBInfo getFBInfo(long _uId)
	{
		WCGFBInfo _tempInfo = null;
		for(int i = 0; i < _m_lFBInfoList.Count; ++i)
		{
			_tempInfo = _m_lFBInfoList[i];
			if(_tempInfo == null || _tempInfo.uId != _uId)
			{
				continue;
			}
			
			return _tempInfo;
		}

		return null;
	}

	// 返回该账号的FB信息
	public void onRetFBInfoByUidList(List<Common.ZALSALIO_FBInfo> _fbInfos)
	{
		if(_fbInfos == null)
		{
			return;
		}

		Common.ZALSALIO_FBInfo _info = null;
		WCGFBInfo _tempInfo = null;
		for(int i = 0; i < _fbInfos.Count; ++i)
		{
			_info = _fbInfos[i];
			// Records with a Facebook id of 0 are dropped.
			if(_info == null || _info.getFbId() == 0)
			{
				continue;
			}
			
			_tempInfo = getFBInfo(_info.getUid());
			if(_tempInfo != null)
			{
				// A user id already cached keeps its first record; later replies do not update it.
				continue;
			}
			
			_tempInfo = new WCGFBInfo(_info);
			_m_lFBInfoList.Add(_tempInfo);
		}
	}

	public void onRetFBInfoByFbIdList(List<Common.ZALSALIO_FBInfo> _fbInfos)
	{
	}

	// 请求该账号的FB信息
	public void reqFBInfoByUidList(List<long> _uids)
	{
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_023_SocialOp.make_001_ReqFBInfoByUidList(_uids));
	}
	
	public void reqFBInfoByFbIdList(List<long> _fbIds)
	{
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_023_SocialOp.make_002_ReqFBInfoByFbIdList(_fbIds));
	}
}

/// <summary>
/// Holds the user id and Facebook id copied from one server record; both are read-only after
/// construction.
/// </summary>
public class WCGFBInfo
{
	private long					_m_lUId				= 0L;									// 用户Id
	private long					_m_lFBId			= 0L;									// facebook Id

	public long uId
	{
		get
		{
			return _m_lUId;
		}
	}

	public long fbId
	{
		get
		{
			return _m_lFBId;
		}
	}

	//构造函数
	public WCGFBInfo(Common.ZALSALIO_FBInfo _data)
	{
		_m_lUId = _data.getUid();
		_m_lFBId = _data.getFbId();
	}
}
