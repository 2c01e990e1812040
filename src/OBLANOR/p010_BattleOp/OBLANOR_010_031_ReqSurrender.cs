/*
 * Represents a message with main order 10 and sub order 31 that has no fields. Its body is empty,
 * so a full package is just the two order bytes and reading consumes nothing.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_031_ReqSurrender : _IALProtocolStructure
	{
		public OBLANOR_010_031_ReqSurrender()
		{
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 31;
		}
		public int GetBufSize()
		{
			// No payload fields, so the body is zero bytes and GetFullPackBufSize yields 0+2 = 2.
			int _retBufSize = 0;
			return _retBufSize;
		}
		public int GetFullPackBufSize()
		{
			int _retBufSize = GetBufSize()+2;
			return _retBufSize;
		}
		/// <summary>
		/// Makes no get calls, matching the empty PutUnzipBuf, so the buffer is left where it was.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
					}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
		}
		public byte[] makeFullPackage()
		{
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(31);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(10);
			_recBuf.put(31);
			PutUnzipBuf(_recBuf);
        }
        public byte[] makePackage()
        {
        	// Allocates a zero-size buffer because there is no body to write.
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
