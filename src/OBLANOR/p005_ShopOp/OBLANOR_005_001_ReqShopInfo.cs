/*
 * Builds and parses a request with an int shop type followed by a one-byte full flag, tagged main
 * order 5, sub order 1. makeFullPackage prefixes the order bytes, while makePackage and
 * readPackage handle the 5-byte body alone.
 */
namespace OBLANOR.p005_ShopOp {
	/**
	 * 请求商店信息
	 */
	public class OBLANOR_005_001_ReqShopInfo : PelneVia._IALProtocolStructure {
		private int shopType;
		private bool isFull;

		public OBLANOR_005_001_ReqShopInfo()
		{
			this.shopType = 0;
			this.isFull = false;
		}

		public byte getMainOrder()
		{
			return 5;
		}

		public byte getSubOrder()
		{
			return 1;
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

		public bool getIsFull()
		{
			return this.isFull;
		}

		public void setIsFull(bool _isFull)
		{
			this.isFull = _isFull;
		}

		public int GetBufSize()
		{
			// 4 bytes for the int shopType plus 1 for isFull gives 5; the full package is 7.
			int i = 5;
			return i;
		}

		public int GetFullPackBufSize()
		{
			int i = 7;
			return i;
		}

		public void ReadUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			this.shopType = _buf.getInt();
			// Any nonzero byte counts as true; PutUnzipBuf only ever writes 1 or 0.
			this.isFull = (_buf.get() == 0 ? false : true);
		}

		public void PutUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			// Fields go out in the same order ReadUnzipBuf takes them in; swapping either side
			// breaks decoding.
			_buf.putInt(shopType);
			_buf.put((isFull ? (byte)(1) : (byte)(0)));
		}

		public byte[] makeFullPackage()
		{
			int i = this.GetBufSize() + 2;
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			localBuf.put(5);
			localBuf.put(1);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			// Nothing is written when no buffer is given.
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(5);
			_recBuf.put(1);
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
			global::PelneVia.ALProtocolBuf localBuf = new global::PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(localBuf);
		}

		public void readPackage(global::PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
