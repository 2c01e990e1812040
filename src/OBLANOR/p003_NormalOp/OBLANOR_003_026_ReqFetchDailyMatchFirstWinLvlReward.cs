/*
 * Serializes the request with main order 3 and sub order 26, whose body is a single long, lvl.
 * setLvl stores the value. makeFullPackage writes the order bytes and then PutUnzipBuf adds the
 * 8-byte long. readPackage takes a body without the order bytes and restores lvl with getLong.
 */
using UnityEngine;

namespace OBLANOR.p003_NormalOp
{
	//领取每日比武场首赢档次变更奖励
	public class OBLANOR_003_026_ReqFetchDailyMatchFirstWinLvlReward : PelneVia._IALProtocolStructure
	{
		//请求领取的首赢档次
		private long lvl;

		public OBLANOR_003_026_ReqFetchDailyMatchFirstWinLvlReward()
		{
			// lvl is 0 until setLvl is called, so an unset request sends 0.
			lvl = 0L;
		}

		//主的序号
		public byte getMainOrder() {
			return 3;
		}

		//子的序号
		public byte getSubOrder() {
			return 26;
		}

		//读取请求领取的首赢档次
		public long getLvl() {
			return lvl;
		}
				
		//设置请求领取的首赢档次
		public void setLvl(long _lvl) {
			lvl = _lvl;
		}

		//得到包体的字节数
		public int GetBufSize() {
			// One long takes 8 bytes. The full packet is 8 + 2 order bytes = 10, which matches
			// GetFullPackBufSize.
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
			// This must mirror PutUnzipBuf: one long is read, and nothing comes before it in the
			// body.
			lvl = _buf.getLong();
		}
		
		//写包
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			_buf.putLong(lvl);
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
			// The two order bytes are written before the body, so a caller's buffer needs 10 bytes
			// free for this message.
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
			// The array is wrapped and read from its start, so it must begin with the long and not
			// with the order bytes.
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}	

		public void readPackage(PelneVia.ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
