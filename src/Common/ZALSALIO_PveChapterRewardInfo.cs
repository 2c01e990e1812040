/*
 * Holds a chapter id and a taken-reward index and converts them to and from PelneVia.ALProtocolBuf
 * bytes, writing the long and then the int. makePackage writes the body alone. makeFullPackage
 * puts two zero bytes before the body. readPackage reads the body only.
 */
namespace Common
{
	public class ZALSALIO_PveChapterRewardInfo : PelneVia._IALProtocolStructure
	{
		private long chapterId;
		private int takenRewardIndex;
		public ZALSALIO_PveChapterRewardInfo()
		{
			chapterId = 0L;
			takenRewardIndex = 0;
		}
		public byte getMainOrder()
		{
			return 0;
		}
		public byte getSubOrder()
		{
			return 0;
		}
		public long getChapterId()
		{
			return chapterId;
		}
		public void setChapterId(long _chapterId)
		{
			chapterId = _chapterId;
		}
		public int getTakenRewardIndex()
		{
			return takenRewardIndex;
		}
		public void setTakenRewardIndex(int _takenRewardIndex)
		{
			takenRewardIndex = _takenRewardIndex;
		}
		public int GetBufSize()
		{
			// 12 is 8 bytes for the long plus 4 for the int, so it must change if PutUnzipBuf
			// writes other fields.
			int ALBufSizeRet = 12;
			return ALBufSizeRet;
		}
		public int GetFullPackBufSize()
		{
			// The 12-byte body plus the two header bytes.
			int ALBufSizeRet = 14;
			return ALBufSizeRet;
		}
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf ioBuf)
		{
			// The fields are read in the same order PutUnzipBuf writes them.
			chapterId = ioBuf.getLong();
			takenRewardIndex = ioBuf.getInt();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf ioBuf)
		{
			ioBuf.putLong(chapterId);
			ioBuf.putInt(takenRewardIndex);
		}

		public byte[] makeFullPackage()
		{
			int ALBufSizeRet = GetBufSize() + 2;
			PelneVia.ALProtocolBuf ioBuf = PelneVia.ALProtocolBuf.allocate(ALBufSizeRet);
			// These header bytes match getMainOrder and getSubOrder, which both return 0.
			ioBuf.put(0);
			ioBuf.put(0);

			//body
			PutUnzipBuf(ioBuf);

			return ioBuf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
			{
				// Given a null buffer, nothing is written and no error is raised.
				return;
			}
			_recBuf.put(0);
			_recBuf.put(0);

			//body
			PutUnzipBuf(_recBuf);

			return;
		}
		public byte[] makePackage()
		{
			int ALBufSizeRet = GetBufSize();
			PelneVia.ALProtocolBuf ioBuf = PelneVia.ALProtocolBuf.allocate(ALBufSizeRet);

			//body
			PutUnzipBuf(ioBuf);

			return ioBuf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			// Expects a body without the two-byte header, as makePackage produces.
			PelneVia.ALProtocolBuf ioBuf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(ioBuf);
			return;
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
			return;
		}
	}
}
