/*
 * Describes the cancelling of an actor operation as a message with main order 10 and sub order 34.
 * Its fields and 20-byte body layout match the sub order 33 message exactly: two longs then an
 * int, written by PutUnzipBuf and read back in the same order by ReadUnzipBuf. makeFullPackage
 * writes the order bytes 10 and 34 ahead of the body, and readPackage expects the body alone, with
 * those two bytes already consumed.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_034_CancelShareActorOperation : _IALProtocolStructure
	{
		long clientOpSerialize;
		long actorSerialize;
		int operationId;
		public OBLANOR_010_034_CancelShareActorOperation()
		{
			clientOpSerialize = 0;
			actorSerialize = 0;
			operationId = 0;
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 34;
		}
		public long getClientOpSerialize() { return clientOpSerialize; }
		public void setClientOpSerialize(long _clientOpSerialize) { clientOpSerialize = _clientOpSerialize; }
		public long getActorSerialize() { return actorSerialize; }
		public void setActorSerialize(long _actorSerialize) { actorSerialize = _actorSerialize; }
		public int getOperationId() { return operationId; }
		public void setOperationId(int _operationId) { operationId = _operationId; }
		
		public int GetBufSize()
		{
			// Two 8-byte longs plus one 4-byte int: 8+8+4 = 20, so a full package is 22 bytes.
			int _retBufSize = 20;
			return _retBufSize;
		}
		public int GetFullPackBufSize()
		{
			int _retBufSize = GetBufSize()+2;
			return _retBufSize;
		}
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Same field order as PutUnzipBuf; a mismatch would read the int from the middle of a
			// long.
			clientOpSerialize = _buf.getLong();
								actorSerialize = _buf.getLong();
								operationId = _buf.getInt();
								}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientOpSerialize);
			_buf.putLong(actorSerialize);
			_buf.putInt(operationId);
		}
		public byte[] makeFullPackage()
		{
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(34);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	// Writes into the caller's buffer without checking its size, so the caller must have
        	// room for the 22 bytes.
        	_recBuf.put(10);
			_recBuf.put(34);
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
