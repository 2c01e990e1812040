/*
 * Holds the player's standing in one equitable arena type and encodes it for the protocol. Every
 * field has a fixed width, so the body is always 22 bytes and a full package 24, whatever the
 * values. ReadUnzipBuf, PutUnzipBuf and GetBufSize follow the same field order and must be kept in
 * step. makeFullPackage places two order bytes before the body, which makePackage and readPackage
 * leave out.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// State of one equitable arena type for the player.
	/// </summary>
	public class Common_EquitableArenaInfo : _IALProtocolStructure
	{
		//竞技场类型(EWCGEquitableArenaType)
		private int arenatype;
		//胜场
		private int victory;
		//负场
		private int failed;
		//免费次数
		private int freeTimes;
		//是否在挑战中
		private bool isChallenge;
		//剩余秒数
		private int remainSec;
		//是否已领取结算宝箱
		private bool hasGotBalanceBox;

		public Common_EquitableArenaInfo()
		{
			arenatype = 0;
			victory = 0;
			failed = 0;
			freeTimes = 0;
			isChallenge = false;
			remainSec = 0;
			hasGotBalanceBox = false;
		}

		//主序号
		public byte getMainOrder()
		{
			// Both order bytes are zero for this structure.
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//竞技场类型(EWCGEquitableArenaType)
		public int getArenatype()
		{
			return arenatype;
		}
		public void setArenatype(int _arenatype)
		{
			arenatype = _arenatype;
		}

		//胜场
		public int getVictory()
		{
			return victory;
		}
		public void setVictory(int _victory)
		{
			victory = _victory;
		}

		//负场
		public int getFailed()
		{
			return failed;
		}
		public void setFailed(int _failed)
		{
			failed = _failed;
		}

		//免费次数
		public int getFreeTimes()
		{
			return freeTimes;
		}
		public void setFreeTimes(int _freeTimes)
		{
			freeTimes = _freeTimes;
		}

		//是否在挑战中
		public bool getIsChallenge()
		{
			return isChallenge;
		}
		public void setIsChallenge(bool _isChallenge)
		{
			isChallenge = _isChallenge;
		}

		//剩余秒数
		public int getRemainSec()
		{
			return remainSec;
		}
		public void setRemainSec(int _remainSec)
		{
			// remainSec is kept as sent; nothing here counts it down over time.
			remainSec = _remainSec;
		}

		//是否已领取结算宝箱
		public bool getHasGotBalanceBox()
		{
			return hasGotBalanceBox;
		}
		public void setHasGotBalanceBox(bool _hasGotBalanceBox)
		{
			hasGotBalanceBox = _hasGotBalanceBox;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// Four ints give 16 bytes, isChallenge 1, remainSec 4 and hasGotBalanceBox 1, for 22
			// in all.
			size += 4;	//arenatype
			size += 4;	//victory
			size += 4;	//failed
			size += 4;	//freeTimes
			size += 1;	//isChallenge
			size += 4;	//remainSec
			size += 1;	//hasGotBalanceBox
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
			arenatype = _buf.getInt();
			victory = _buf.getInt();
			failed = _buf.getInt();
			freeTimes = _buf.getInt();
			// isChallenge is read as one byte between two ints, and any nonzero value means true.
			isChallenge = (_buf.get() != (byte)0);
			remainSec = _buf.getInt();
			hasGotBalanceBox = (_buf.get() != (byte)0);
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(arenatype);
			_buf.putInt(victory);
			_buf.putInt(failed);
			_buf.putInt(freeTimes);
			_buf.put(isChallenge ? (byte)1 : (byte)0);
			_buf.putInt(remainSec);
			// Writes 1 for true and 0 for false as the last byte of the body.
			_buf.put(hasGotBalanceBox ? (byte)1 : (byte)0);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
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
				// Nothing is written when the target buffer is null.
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
			// Allocates the 22 bytes and writes only the body, with no order bytes.
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			// Expects exactly the body; a full package's two order bytes would be read as part of
			// arenatype.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
