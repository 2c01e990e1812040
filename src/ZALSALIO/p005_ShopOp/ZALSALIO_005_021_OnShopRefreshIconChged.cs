/*
 * Encodes the broadcast saying whether a shop's refresh indicator should show (order 5/21): an int
 * shop id followed by a one-byte flag. makeFullPackage adds the two order bytes, and the
 * readPackage overloads decode a body without them.
 */
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p005_ShopOp
{
	// 商店是否有Refresh结果的广播
	public class ZALSALIO_005_021_OnShopRefreshIconChged : _IALProtocolStructure
	{
		private int shopId;
		private bool isShow;
		
		public ZALSALIO_005_021_OnShopRefreshIconChged()
		{
			shopId = 0;
			isShow = false;
		}
		
		public byte getMainOrder() { return 5; }
		public byte getSubOrder() { return 21; }
		public int getShopId() { return shopId; }
		public void setShopId(int _shopId) { shopId = _shopId; }
		public bool getIsShow() { return isShow; }
		public void setIsShow(bool _isShow) { isShow = _isShow; }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			// 5 = 4 bytes for shopId + 1 byte for the flag. GetFullPackBufSize adds the 2 order
			// bytes, giving 7.
			int iRet = 5;
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			int iRet = 7;
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			shopId = _buf.getInt();
			// Any nonzero byte decodes as true, so a received 2 or 255 still means shown.
			// PutUnzipBuf only ever writes 0 or 1.
			isShow = (_buf.get() == 0) ? false : true;
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(shopId);     
			_buf.put(isShow ? (byte)1 : (byte)0);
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
