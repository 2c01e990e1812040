/*
 * Saves a block of client data as a message with main order 11 and sub order 2, carrying an error
 * code, an index and a byte array. Unlike the fixed-size messages, both size methods add the
 * array's length, so the allocation grows with the data. PutUnzipBuf writes the two ints then the
 * array, and ReadUnzipBuf reads them back in that order.
 */
using PelneVia;
namespace OBLANOR.p011_ClientDataOp
{
	public class OBLANOR_011_002_ReqSaveClientData : _IALProtocolStructure
	{
		int errCode;
		int index;
		byte[] data;
		public OBLANOR_011_002_ReqSaveClientData()
		{
			errCode = 0;
			index = 0;
			data = null;
		}
		public byte getMainOrder()
		{
			return 11;
		}
		public byte getSubOrder()
		{
			return 2;
		}
		public int getErrCode() { return errCode; }
		public void setErrCode(int _errCode) { errCode = _errCode; }
		public int getIndex() { return index; }
		public void setIndex(int _index) { index = _index; }
		public byte[] getData() { return data; }
		public void setData(byte[] _data) { data = _data; }
		public int GetBufSize()
		{
			// The two 4-byte ints take 8 bytes; the array then adds 4 more bytes plus its own
			// length. For example, a 100-byte array gives 8+4+100 = 112.
			int _retBufSize = 8;
			_retBufSize += 4+(data==null?0:data.Length);
			return _retBufSize;
		}
		public int GetFullPackBufSize()
		{
			// Starts at 10 rather than 8 to include the two order bytes, so the 100-byte example
			// gives 10+4+100 = 114.
			int _retBufSize = 10;
			_retBufSize += 4+(data==null?0:data.Length);
			return _retBufSize;
		}
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			errCode = _buf.getInt();
								index = _buf.getInt();
					// The array is read last, after both ints, mirroring the write order in
					// PutUnzipBuf.
					data = _buf.getByteBuffer();
					}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errCode);
			_buf.putInt(index);
			// Sizing counts a null array as zero data bytes but still counts the 4 extra bytes.
			_buf.putByteBuffer(data);
		}
		public byte[] makeFullPackage()
		{
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(11);
			_buf.put(2);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(11);
			_recBuf.put(2);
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
