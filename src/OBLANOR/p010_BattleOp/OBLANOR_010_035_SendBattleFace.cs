/*
 * Sends a face choice as a message with main order 10 and sub order 35, made of two longs.
 * PutUnzipBuf writes them as a 16-byte body and ReadUnzipBuf reads them back in the same order;
 * makeFullPackage prefixes the two order bytes for an 18-byte package, while makePackage and
 * readPackage use the body alone.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_035_SendBattleFace : _IALProtocolStructure
	{
		long clientOpSerialize;
		long faceId;
		public OBLANOR_010_035_SendBattleFace()
		{
			clientOpSerialize = 0;
			faceId = 0;
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 35;
		}
		public long getClientOpSerialize() { return clientOpSerialize; }
		public void setClientOpSerialize(long _clientOpSerialize) { clientOpSerialize = _clientOpSerialize; }
		public long getFaceId() { return faceId; }
		public void setFaceId(long _faceId) { faceId = _faceId; }

		public int GetBufSize()
		{
			// Two 8-byte longs: 8+8 = 16 bytes of body.
			int _retBufSize = 16;
			return _retBufSize;
		}
		public int GetFullPackBufSize()
		{
			int _retBufSize = GetBufSize()+2;
			return _retBufSize;
		}
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// The operation serial comes first, then the face id, matching the write order in
			// PutUnzipBuf.
			clientOpSerialize = _buf.getLong();
								faceId = _buf.getLong();
								}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientOpSerialize);
			_buf.putLong(faceId);
		}
		public byte[] makeFullPackage()
		{
        	// 16 bytes of body plus the order bytes 10 and 35 gives 18.
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(35);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(10);
			_recBuf.put(35);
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
