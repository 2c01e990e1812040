/*
 * Builds and parses a request holding an int shop type and a long sId, tagged main order 5, sub
 * order 3. The body is written and read in that order through PutUnzipBuf and ReadUnzipBuf, which
 * every make and read method uses.
 */
namespace OBLANOR.p005_ShopOp {
	public class OBLANOR_005_003_ReqBuyServerGoods : PelneVia._IALProtocolStructure {
		private int shopType;
		private long sId;

		public OBLANOR_005_003_ReqBuyServerGoods()
		{
			this.shopType = 0;
			this.sId = 0;
		}

		public byte getMainOrder()
		{
			return 5;
		}

		public byte getSubOrder()
		{
			return 3;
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

		public int GetBufSize()
		{
			// 4 for shopType plus 8 for sId makes 12; with the two order bytes, the full package
			// is 14.
			int i = 12;
			return i;
		}

		public int GetFullPackBufSize()
		{
			int i = 14;
			return i;
		}

		public void ReadUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			this.shopType = _buf.getInt();
			this.sId = _buf.getLong();
		}

		public void PutUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			_buf.putInt(shopType);
			_buf.putLong(sId);
		}

		public byte[] makeFullPackage()
		{
			// Allocates exactly 14 bytes: main order, sub order, then the body.
			int i = this.GetBufSize() + 2;
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			localBuf.put(5);
			localBuf.put(3);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			// Returns early, writing nothing, if no buffer is passed.
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(5);
			_recBuf.put(3);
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
			// Reads from the body onward, so pass bytes without the order prefix.
			global::PelneVia.ALProtocolBuf localBuf = new global::PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(localBuf);
		}

		public void readPackage(global::PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
