/*
 * Builds and parses a request with two longs, a serial and a goods id, followed by an int buy
 * count, tagged main order 5, sub order 4. makeFullPackage adds the two order bytes in front of
 * the body; makePackage writes the body alone, and readPackage expects that body-only form.
 */
namespace OBLANOR.p005_ShopOp {
	/**
	 * 直接购买商品
	 */
	public class OBLANOR_005_004_ReqBuyCommGoods : PelneVia._IALProtocolStructure {
		private long serial;
		private long goodsId;
		private int buyNum;

		public OBLANOR_005_004_ReqBuyCommGoods()
		{
			this.serial = 0;
			this.goodsId = 0;
			this.buyNum = 0;
		}

		public byte getMainOrder()
		{
			return 5;
		}

		public byte getSubOrder()
		{
			return 4;
		}

		/**
		 * 购买序号
		 */ 
		public long getSerial()
		{
			return this.serial;
		}

		/**
		 * 购买序号
		 */ 
		public void setSerial(long _serial)
		{
			this.serial = _serial;
		}

		/**
		 * 商品Id
		 */ 
		public long getGoodsId()
		{
			return this.goodsId;
		}

		/**
		 * 商品Id
		 */ 
		public void setGoodsId(long _goodsId)
		{
			this.goodsId = _goodsId;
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
			// 8 (serial) + 8 (goodsId) + 4 (buyNum) = 20; the full package is 22.
			int i = 20;
			return i;
		}

		public int GetFullPackBufSize()
		{
			int i = 22;
			return i;
		}

		public void ReadUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			// This uses the same order as PutUnzipBuf, both longs and then the int, so any change
			// must be made on both sides.
			this.serial = _buf.getLong();
			this.goodsId = _buf.getLong();
			this.buyNum = _buf.getInt();
		}

		public void PutUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(serial);
			_buf.putLong(goodsId);
			_buf.putInt(buyNum);
		}

		public byte[] makeFullPackage()
		{
			int i = this.GetBufSize() + 2;
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			localBuf.put(5);
			localBuf.put(4);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			// Null is ignored, with nothing written.
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(5);
			_recBuf.put(4);
			this.PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage()
		{
			// Sized to the 20-byte body only, with no room for order bytes.
			int i = this.GetBufSize();
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void readPackage(byte[] _buf)
		{
			global::PelneVia.ALProtocolBuf localBuf = new global::PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(localBuf);
		}

		public void readPackage(global::PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
