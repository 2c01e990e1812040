/*
 * Describes a room returned by quick matching: a few fixed fields plus a list of
 * NormalRoomUserInfo entries, sent with main order 2 and sub order 10. The user list goes on the
 * wire as a 16-bit count, then each entry's 4-byte length and body. GetBufSize, PutUnzipBuf and
 * ReadUnzipBuf all walk the list the same way. ReadUnzipBuf must mirror PutUnzipBuf field for
 * field.
 */
using System;
using System.Collections.Generic;

/*
 *  返回快速匹配房间信息
 */

namespace ZALSALIO.p002_MatchOp{
	public class ZALSALIO_002_010_RetNormalRoomInfo:PelneVia._IALProtocolStructure
	{
		/*
		*  关联的副本ID
		*/
		private long dungeonId;
		/*
		*  挑战的关卡ID
		*/
		private int battleStageLevel;
		/*
		*  玩家信息
		*/
		private List<ZALSALIO_002_010_NormalRoomUserInfo> userInfo;
		/*
		*  战斗ID
		*/
		private long roomSerial;
		/*
		*  战斗创建时间
		*/
		private long startTimeMS;
		/// <summary>
		/// Has no description. It is the last field on the wire, a 4-byte int after startTimeMS.
		/// </summary>
		private int roomType;
		

		public ZALSALIO_002_010_RetNormalRoomInfo()
		{
			dungeonId = 0;
			battleStageLevel = 0;
			// Starts empty. ReadUnzipBuf and addUserInfo only append, so a reused instance keeps
			// its earlier entries.
			userInfo = new List<ZALSALIO_002_010_NormalRoomUserInfo>();
			roomSerial = 0;
			startTimeMS = 0;
			roomType = 0;
		}

		public byte getMainOrder(){ return 2; }
		public byte getSubOrder(){ return 10; }
		/**
		* @return 关联的副本ID
		 */
		public long getDungeonId()
		{
			return dungeonId;
		}
		/**
		* @param _dungeonId 关联的副本ID
		 */
		public void setDungeonId(long _dungeonId)
		{
			this.dungeonId = _dungeonId;
		}
		/**
		* @return 挑战的关卡ID
		 */
		public int getBattleStageLevel()
		{
			return battleStageLevel;
		}
		/**
		* @param _battleStageLevel 挑战的关卡ID
		 */
		public void setBattleStageLevel(int _battleStageLevel)
		{
			this.battleStageLevel = _battleStageLevel;
		}
		/**
		* @return 玩家信息
		 */
		public List<ZALSALIO_002_010_NormalRoomUserInfo> getUserInfo()
		{
			// Returns the live list, so the caller's changes alter what is serialized next.
			return userInfo;
		}
		/**
		* @param _userInfo 玩家信息
		 */
		public void addUserInfo(ZALSALIO_002_010_NormalRoomUserInfo _userInfo)
		{
			userInfo.Add(_userInfo);			}
		/**
		* @return 战斗ID
		 */
		public long getRoomSerial()
		{
			return roomSerial;
		}
		/**
		* @param _roomSerial 战斗ID
		 */
		public void setRoomSerial(long _roomSerial)
		{
			this.roomSerial = _roomSerial;
		}
		/**
		* @return 战斗创建时间
		 */
		public long getStartTimeMS()
		{
			return startTimeMS;
		}
		/**
		* @param _startTimeMS 战斗创建时间
		 */
		public void setStartTimeMS(long _startTimeMS)
		{
			this.startTimeMS = _startTimeMS;
		}
		public int getRoomType()
		{
			return roomType;
		}
		public void setRoomType(int _roomType)
		{
			this.roomType = _roomType;
		}

		public int GetBufSize()
		{
			// The fixed part is dungeonId 8 + battleStageLevel 4 + roomSerial 8 + startTimeMS 8 +
			// roomType 4 = 32, and the 2 is the short list count. For example, two users with
			// 100-byte bodies give 32 + 2 + 2 × (4 + 100) = 242.
			int _retSize = 32;
			_retSize += 2;
			for(int _forIdx1 = 0;_forIdx1 < userInfo.Count;++_forIdx1)
			{
				_retSize += 4 + userInfo[_forIdx1].GetBufSize();
			}
			return _retSize;
		}
		public int GetFullPackBufSize()
		{
			// order 2;
			int _retSize = 34;
			_retSize += 2;
			for(int _forIdx1 = 0;_forIdx1 < userInfo.Count;++_forIdx1)
			{
				_retSize += 4 + userInfo[_forIdx1].GetBufSize();
			}
			return _retSize;
		}
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			dungeonId = _buf.getLong();
			battleStageLevel = _buf.getInt();
			// The count is a 16-bit short; a zero or negative value reads no entries.
			short userInfoSize = _buf.getShort();
			for(short _i1 = 0;_i1 < userInfoSize;++_i1)
			{
				ZALSALIO_002_010_NormalRoomUserInfo _vuserInfo = new ZALSALIO_002_010_NormalRoomUserInfo();
				int userInfoSize1 = _buf.getInt();
				int _retPos11 = _buf.getCurPos();
				_vuserInfo.ReadUnzipBuf(_buf);
				// Jumping to the entry's start plus its written length keeps later entries and
				// roomSerial aligned, even if an entry reads fewer bytes than were written.
				_buf.setPosition(_retPos11 + userInfoSize1);
				userInfo.Add(_vuserInfo);
			}
			roomSerial = _buf.getLong();
			startTimeMS = _buf.getLong();
			roomType = _buf.getInt();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(dungeonId);
			_buf.putInt(battleStageLevel);
			// The cast keeps only 16 bits, so the list must stay within short range for the count
			// to match the entries written.
			_buf.putShort((short)userInfo.Count);
			for(int _i2 = 0;_i2 < userInfo.Count;++_i2)
			{
				_buf.putInt(userInfo[_i2].GetBufSize());
				userInfo[_i2].PutUnzipBuf(_buf);
			}
			_buf.putLong(roomSerial);
			_buf.putLong(startTimeMS);
			_buf.putInt(roomType);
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
