/*
 * Carries a single yes/no answer as a message with main order 10 and sub order 32, encoded as one
 * body byte. PutUnzipBuf and ReadUnzipBuf map the flag to and from that byte, and makeFullPackage
 * puts the two order bytes in front, for three bytes in total.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_032_ReqSetSurrenderAccept : _IALProtocolStructure
	{
		bool isAccept;
		public OBLANOR_010_032_ReqSetSurrenderAccept()
		{
			isAccept = false;
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 32;
		}
		public bool getIsAccept() { return isAccept; }
		public void setIsAccept(bool _isAccept) { isAccept = _isAccept; }
		public int GetBufSize()
		{
			// One byte for the flag; the full package is 1+2 = 3.
			int _retBufSize = 1;
			return _retBufSize;
		}
		public int GetFullPackBufSize()
		{
			int _retBufSize = GetBufSize()+2;
			return _retBufSize;
		}
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Any nonzero byte reads as true, so 0x01 and 0xFF both give true; only 0x00 gives
			// false.
			isAccept = _buf.get()!=0x00;
					}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// Always writes 0x01 or 0x00, so a round trip through ReadUnzipBuf returns the same
			// flag.
			_buf.put((byte)(isAccept?0x01:0x00));
		}
		public byte[] makeFullPackage()
		{
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(32);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(10);
			_recBuf.put(32);
			PutUnzipBuf(_recBuf);
        }
        public byte[] makePackage()
        {
        	int _retSize = GetBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        
        public void readPackage(byte[] _buf)
        {   
        	ALProtocolBuf _retBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(_retBuf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {   
            ReadUnzipBuf(_buf);
        }
	}
}
