/*
 * Answers a team invitation as packet 2/11, with two longs (team serial, inviter uid), a bool and
 * an int. GetBufSize adds 8 + 8 + 1 + 4 = 21 bytes, so a full package is 23. The bool travels as a
 * single byte, written as 1 or 0 and read back as true for any nonzero byte.
 */
using PelneVia;

namespace OBLANOR.p002_MatchOp
{
	/// <summary>
	/// Order 2/11: answer a team invitation.
	/// </summary>
	public class OBLANOR_002_011_ReqJoinMatchTeam : _IALProtocolStructure
	{
		//队伍序列号
		private long teamSerial;
		//邀请人uid
		private long inviterUID;
		//是否接受
		private bool isAccept;
		//拒绝方式: 1 自动拒绝, 0 手动
		private int rejectType;

		public OBLANOR_002_011_ReqJoinMatchTeam()
		{
			teamSerial = 0;
			inviterUID = 0;
			// With nothing set, the package goes out as a manual rejection: isAccept false,
			// rejectType 0.
			isAccept = false;
			rejectType = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 2;
		}

		//副序号
		public byte getSubOrder()
		{
			return 11;
		}

		//队伍序列号
		public long getTeamSerial()
		{
			return teamSerial;
		}
		public void setTeamSerial(long _teamSerial)
		{
			teamSerial = _teamSerial;
		}

		//邀请人uid
		public long getInviterUID()
		{
			return inviterUID;
		}
		public void setInviterUID(long _inviterUID)
		{
			inviterUID = _inviterUID;
		}

		//是否接受
		public bool getIsAccept()
		{
			return isAccept;
		}
		public void setIsAccept(bool _isAccept)
		{
			isAccept = _isAccept;
		}

		//拒绝方式: 1 自动拒绝, 0 手动
		public int getRejectType()
		{
			return rejectType;
		}
		public void setRejectType(int _rejectType)
		{
			rejectType = _rejectType;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 8;	//teamSerial
			size += 8;	//inviterUID
			// One byte for the bool, matching the single put in PutUnzipBuf, not the 4 an int
			// would take.
			size += 1;	//isAccept
			size += 4;	//rejectType
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			teamSerial = _buf.getLong();
			inviterUID = _buf.getLong();
			// Any byte but 0 counts as accepted, e.g. 1 or 255; only 0 reads as false.
			isAccept = (_buf.get() != (byte)0);
			// Read last, after the bool byte, so the int starts 17 bytes (8 + 8 + 1) into the
			// body.
			rejectType = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(teamSerial);
			_buf.putLong(inviterUID);
			_buf.put(isAccept ? (byte)1 : (byte)0);
			_buf.putInt(rejectType);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// 21 + 2 = 23 bytes.
			int size = GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//将完整协议包写入指定缓存
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}

		//生成包体
		public byte[] makePackage()
		{
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
