/*
 * Builds and parses a request with three body fields in fixed order: a long card id, an int buy
 * count and a one-byte flag for using gems. It is tagged main order 4, sub order 4;
 * makeFullPackage writes those tags before the body, and readPackage reads only the body.
 */
namespace OBLANOR.p004_AtlasOp {
	public class OBLANOR_004_004_ReqBuyCardChip : PelneVia._IALProtocolStructure {
		private long cardId;
		private int buyNum;
		private bool isUseGem;

		public OBLANOR_004_004_ReqBuyCardChip()
		{
			this.cardId = 0;
			this.buyNum = 0;
			this.isUseGem = false;
		}

		public byte getMainOrder()
		{
			return 4;
		}

		public byte getSubOrder()
		{
			return 4;
		}

		public long getCardId()
		{
			return this.cardId;
		}

		public void setCardId(long _cardId)
		{
			this.cardId = _cardId;
		}

		public int getBuyNum()
		{
			return this.buyNum;
		}

		public void setBuyNum(int _buyNum)
		{
			this.buyNum = _buyNum;
		}

		public bool getIsUseGem()
		{
			return this.isUseGem;
		}

		public void setIsUseGem(bool _isUseGem)
		{
			this.isUseGem = _isUseGem;
		}

		public int GetBufSize()
		{
			// 8 (cardId) + 4 (buyNum) + 1 (isUseGem) = 13; the full package adds 2, for 15.
			int i = 13;
			return i;
		}

		public int GetFullPackBufSize()
		{
			int i = 15;
			return i;
		}

		public void ReadUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			this.cardId = _buf.getLong();
			this.buyNum = _buf.getInt();
			// Any nonzero byte reads as true, though PutUnzipBuf writes only 1 or 0.
			this.isUseGem = (_buf.get() == 0 ? false : true);
		}

		public void PutUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			// Field order here must match ReadUnzipBuf exactly, since the body has no field tags.
			_buf.putLong(cardId);
			_buf.putInt(buyNum);
			_buf.put((isUseGem ? (byte)(1) : (byte)(0)));
		}

		public byte[] makeFullPackage()
		{
			int i = this.GetBufSize() + 2;
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			localBuf.put(4);
			localBuf.put(4);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			// A null buffer makes this a no-op.
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(4);
			_recBuf.put(4);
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
