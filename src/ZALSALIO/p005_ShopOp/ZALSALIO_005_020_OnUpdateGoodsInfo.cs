/*
 * Carries a pushed update of one player goods record (order 5/20), nested behind a 4-byte length
 * prefix. PutUnzipBuf writes goods.GetBufSize() before the record, and ReadUnzipBuf uses that
 * length to jump past the record after reading it. getGoods returns the held instance itself, and
 * setGoods replaces it.
 */
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p005_ShopOp
{
	// 更新商品信息
	public class ZALSALIO_005_020_OnUpdateGoodsInfo : _IALProtocolStructure
	{
		private Common.ZALSALIO_PlayerGoodsInfo goods;
		
		public ZALSALIO_005_020_OnUpdateGoodsInfo()
		{
			goods = new Common.ZALSALIO_PlayerGoodsInfo();
		}
		
		public byte getMainOrder() { return 5; }
		public byte getSubOrder() { return 20; }
		public Common.ZALSALIO_PlayerGoodsInfo getGoods() { return goods; }
		public void setGoods(Common.ZALSALIO_PlayerGoodsInfo _goods) { goods = _goods; }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			// Returns a fixed 36 rather than asking goods for its size, so the allocations here
			// assume the nested record always encodes to the same length.
			int iRet = 36;
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			int iRet = 38;
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			int subBufSize = _buf.getInt(); int curPos = _buf.getCurPos();
			goods.ReadUnzipBuf(_buf);
			// Jumping to curPos + subBufSize lands on the byte after the record even if goods read
			// fewer bytes than were written. For example, a 32-byte record that reads only 28
			// bytes still ends at curPos + 32.
			_buf.setPosition(curPos + subBufSize);
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(goods.GetBufSize());
			goods.PutUnzipBuf(_buf);     
		}
		
		// 生成一个独立的最终传输byte[]
		public byte[] makeFullPackage()
		{
			int iBufSize = GetBufSize() + 2;
			ALProtocolBuf theBuf = ALProtocolBuf.allocate(iBufSize);
			theBuf.put(getMainOrder());
			theBuf.put(getSubOrder());
			PutUnzipBuf(theBuf);
			return theBuf.getBuf();
		}


		// 从大的Buf中生成
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		
		// 生成byte[]
		public byte[] makePackage()
		{
			int iBufSize = GetBufSize();
			ALProtocolBuf theBuf = ALProtocolBuf.allocate(iBufSize);
			PutUnzipBuf(theBuf);
			return theBuf.getBuf();
		}
		
		// 从BUf中读出协议
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf theBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(theBuf);
		}
		
		// 从BUf中读出协议
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};

}//namespace
