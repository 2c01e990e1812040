/*
 * Sends a quick message choice as a message with main order 10 and sub order 39, built from two
 * longs. PutUnzipBuf writes the operation serial and the message id as a 16-byte body and
 * ReadUnzipBuf reads them in the same order. makeFullPackage adds the two order bytes for 18 bytes
 * in all, while makePackage and readPackage deal in the body only.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_039_SendBattleQuickMessage : _IALProtocolStructure
	{
		long clientOpSerialize;
		long messageId;
		public OBLANOR_010_039_SendBattleQuickMessage()
		{
			clientOpSerialize = 0;
			messageId = 0;
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 39;
		}
		public long getClientOpSerialize() { return clientOpSerialize; }
		public void setClientOpSerialize(long _clientOpSerialize) { clientOpSerialize = _clientOpSerialize; }
		public long getMessageId() { return messageId; }
		public void setMessageId(long _messageId) { messageId = _messageId; }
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
			// Serial first, then message id, the same order PutUnzipBuf writes.
			clientOpSerialize = _buf.getLong();
								messageId = _buf.getLong();
								}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientOpSerialize);
			_buf.putLong(messageId);
		}
		public byte[] makeFullPackage()
		{
        	// 16 bytes of body plus the order bytes 10 and 39 gives 18.
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(39);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(10);
			_recBuf.put(39);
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
