/*
 * Builds and parses a request with three body fields in fixed order: an int shop type, a long sId
 * and an int buy count. It is tagged main order 5, sub order 2; makeFullPackage writes those two
 * bytes before the body, and readPackage reads the body only.
 */
namespace OBLANOR.p005_ShopOp {
	/**
	 * 购买商店货品
	 */
	public class OBLANOR_005_002_ReqBuyGoods : PelneVia._IALProtocolStructure {
		private int shopType;
		private long sId;
		private int buyNum;

		public OBLANOR_005_002_ReqBuyGoods()
		{
			this.shopType = 0;
			this.sId = 0;
			this.buyNum = 0;
		}

		public byte getMainOrder()
		{
			return 5;
		}

		public byte getSubOrder()
		{
			return 2;
		}

		/**
		 * 商店类型
		 */ 
		public int getShopType()
		{
			return this.shopType;
		}

		/**
		 * 商店类型
		 */ 
		public void setShopType(int _shopType)
		{
			this.shopType = _shopType;
		}

		/**
		 * 货品自增id
		 */ 
		public long getSId()
		{
			return this.sId;
		}

		/**
		 * 货品自增id
		 */ 
		public void setSId(long _sId)
		{
			this.sId = _sId;
		}

		/**
		 * 购买数量
		 */ 
		public int getBuyNum()
		{
			return this.buyNum;
		}

		/**
		 * 购买数量
		 */ 
		public void setBuyNum(int _buyNum)
		{
			this.buyNum = _buyNum;
		}

		public int GetBufSize()
		{
			// 4 (shopType) + 8 (sId) + 4 (buyNum) = 16 body bytes; the full package is 18.
			int i = 16;
			return i;
		}

		public int GetFullPackBufSize()
		{
			int i = 18;
			return i;
		}

		public void ReadUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			// The long sits between the two ints, so reads must follow shopType, sId, buyNum
			// exactly as PutUnzipBuf writes them.
			this.shopType = _buf.getInt();
			this.sId = _buf.getLong();
			this.buyNum = _buf.getInt();
		}

		public void PutUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			_buf.putInt(shopType);
			_buf.putLong(sId);
			_buf.putInt(buyNum);
		}

		public byte[] makeFullPackage()
		{
			int i = this.GetBufSize() + 2;
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			localBuf.put(5);
			localBuf.put(2);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			// A null buffer is skipped without error.
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(5);
			_recBuf.put(2);
			this.PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage()
		{
			int i = this.GetBufSize();
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void readPackage(byte[] _buf)
		{
			// Expects the 16-byte body with no order bytes in front.
			global::PelneVia.ALProtocolBuf localBuf = new global::PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(localBuf);
		}

		public void readPackage(global::PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
