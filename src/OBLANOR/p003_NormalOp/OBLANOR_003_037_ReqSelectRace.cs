/*
 * Serializes the request with main order 3 and sub order 37, whose body is one long, raceId.
 * setRaceId fills it. makeFullPackage writes the two order bytes and then the 8-byte value.
 * readPackage reads the long back from a body that starts after the order bytes.
 */
using UnityEngine;

namespace OBLANOR.p003_NormalOp
{
	//请求选择发型(p4-p6)
	public class OBLANOR_003_037_ReqSelectRace : PelneVia._IALProtocolStructure
	{
		//发型id
		private long raceId;

		public OBLANOR_003_037_ReqSelectRace()
		{
			// raceId is 0 until setRaceId is called.
			raceId = 0L;
		}

		//主的序号
		public byte getMainOrder() {
			return 3;
		}

		//子的序号
		public byte getSubOrder() {
			return 37;
		}

		//读取发型id
		public long getRaceId() {
			return raceId;
		}
				
		//设置发型id
		public void setRaceId(long _raceId) {
			raceId = _raceId;
		}

		//得到包体的字节数
		public int GetBufSize() {
			// One long is 8 bytes. With the 2 order bytes the full packet is 10, as
			// GetFullPackBufSize returns.
			int size = 8;
			return size;
		}
		
		//得到整包的字节数
		public int GetFullPackBufSize() {
			int size = 10;
			return size;
		}
		
		//读包
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			// Reads the one long that PutUnzipBuf writes, so the two methods stay in step.
			raceId = _buf.getLong();
		}
		
		//写包
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			_buf.putLong(raceId);
		}
		
		//创建整包
		public byte[] makeFullPackage() {
			int size = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
			if(_recBuf == null)
			{
				return;
			}
			// Order bytes first, then the body, so a caller's buffer needs 10 bytes free.
			_recBuf.put(getMainOrder());_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		
		//创建包体
		public byte[] makePackage() {
			int size = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		//读包
		public void readPackage(byte[] _buf) {
			// The wrapped array must start with raceId itself.
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}	

		public void readPackage(PelneVia.ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
