/*
 * Notice that a match team changed. It holds the team id, owner uid, member limit and a list of
 * Common.ZALSALIO_MatchTeamMember entries, sent with order bytes 2 and 14. On the wire,
 * maxPlayerNum follows ownerUid and comes before the members, which is not declaration order. The
 * list is a 16-bit count, then each member's 4-byte length and body. PutUnzipBuf and ReadUnzipBuf
 * must keep this order in step, and GetBufSize sums the same parts.
 */
using System;
using System.Collections.Generic;

/*
 *  匹配队伍信息有修改
 */

namespace ZALSALIO.p002_MatchOp{
	public class ZALSALIO_002_014_OnMatchTeamInfoUpdate:PelneVia._IALProtocolStructure
	{
		/*
		*  队伍ID
		*/
		private long teamID;
		/*
		*  队长
		*/
		private long ownerUid;
		/*
		*  成员列表
		*/
		private List<Common.ZALSALIO_MatchTeamMember> members;
		/*
		*  成员最大数量
		*/
		private int maxPlayerNum;
		

		public ZALSALIO_002_014_OnMatchTeamInfoUpdate()
		{
			teamID = 0;
			ownerUid = 0;
			// Starts empty. addMembers and ReadUnzipBuf only append, so a reused instance keeps
			// its earlier members.
			members = new List<Common.ZALSALIO_MatchTeamMember>();
			maxPlayerNum = 0;
		}

		public byte getMainOrder(){ return 2; }
		public byte getSubOrder(){ return 14; }
		/**
		* @return 队伍ID
		 */
		public long getTeamID()
		{
			return teamID;
		}
		/**
		* @param _teamID 队伍ID
		 */
		public void setTeamID(long _teamID)
		{
			this.teamID = _teamID;
		}
		/**
		* @return 队长
		 */
		public long getOwnerUid()
		{
			return ownerUid;
		}
		/**
		* @param _ownerUid 队长
		 */
		public void setOwnerUid(long _ownerUid)
		{
			this.ownerUid = _ownerUid;
		}
		/**
		* @return 成员列表
		 */
		public List<Common.ZALSALIO_MatchTeamMember> getMembers()
		{
			// Returns the live list, so the caller's edits change what is serialized next.
			return members;
		}
		/**
		* @param _members 成员列表
		 */
		public void addMembers(Common.ZALSALIO_MatchTeamMember _members)
		{
			members.Add(_members);			}
		/**
		* @return 成员最大数量
		 */
		public int getMaxPlayerNum()
		{
			return maxPlayerNum;
		}
		/**
		* @param _maxPlayerNum 成员最大数量
		 */
		public void setMaxPlayerNum(int _maxPlayerNum)
		{
			this.maxPlayerNum = _maxPlayerNum;
		}

		public int GetBufSize()
		{
			// teamID 8 + ownerUid 8 + maxPlayerNum 4 = 20, then 2 for the short count. For
			// example, three 30-byte members add 3 × (4 + 30) = 102, for a total of 124.
			int _retSize = 20;
			_retSize += 2;
			for(int _forIdx1 = 0;_forIdx1 < members.Count;++_forIdx1)
			{
				_retSize += 4 + members[_forIdx1].GetBufSize();
			}
			return _retSize;
		}
		public int GetFullPackBufSize()
		{
			// order 2;
			int _retSize = 22;
			_retSize += 2;
			for(int _forIdx1 = 0;_forIdx1 < members.Count;++_forIdx1)
			{
				_retSize += 4 + members[_forIdx1].GetBufSize();
			}
			return _retSize;
		}
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			teamID = _buf.getLong();
			ownerUid = _buf.getLong();
			maxPlayerNum = _buf.getInt();
			short membersSize = _buf.getShort();
			for(short _i1 = 0;_i1 < membersSize;++_i1)
			{
				Common.ZALSALIO_MatchTeamMember _vmembers = new Common.ZALSALIO_MatchTeamMember();
				int membersSize1 = _buf.getInt();
				int _retPos11 = _buf.getCurPos();
				_vmembers.ReadUnzipBuf(_buf);
				// Skips to the member's start plus its written length, so the next member is read
				// from the right place.
				_buf.setPosition(_retPos11 + membersSize1);
				members.Add(_vmembers);
			}
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(teamID);
			_buf.putLong(ownerUid);
			_buf.putInt(maxPlayerNum);
			// Only 16 bits of the count are kept, so the list must fit in a short.
			_buf.putShort((short)members.Count);
			for(int _i2 = 0;_i2 < members.Count;++_i2)
			{
				_buf.putInt(members[_i2].GetBufSize());
				members[_i2].PutUnzipBuf(_buf);
			}
		}

		public byte[] makeFullPackage()
		{
			int _retPackageSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			_retBuf.put(getMainOrder());
			_retBuf.put(getSubOrder());
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			int _retPackageSize = GetBufSize();
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf wBuf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(wBuf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
