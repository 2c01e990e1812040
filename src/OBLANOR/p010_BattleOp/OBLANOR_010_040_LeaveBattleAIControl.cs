/*
 * Carries one group id as a message with main order 10 and sub order 40. PutUnzipBuf writes it as
 * a 4-byte int body and ReadUnzipBuf reads it back, and makeFullPackage puts the order bytes in
 * front for a 6-byte package.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_040_LeaveBattleAIControl : _IALProtocolStructure
	{
		int groupID;
		public OBLANOR_010_040_LeaveBattleAIControl()
		{
			groupID = 0;
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 40;
		}
		public int getGroupID() { return groupID; }
		public void setGroupID(int _groupID) { groupID = _groupID; }
		public int GetBufSize()
		{
			// A single 4-byte int, so the body is 4 bytes and the full package 4+2 = 6.
			int _retBufSize = 4;
			return _retBufSize;
		}
		public int GetFullPackBufSize()
		{
			int _retBufSize = GetBufSize()+2;
			return _retBufSize;
		}
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// The whole body is the one int; readPackage expects the two order bytes to be gone
			// already.
			groupID = _buf.getInt();
					}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(groupID);
		}
		public byte[] makeFullPackage()
		{
        	// 4 bytes of body plus the order bytes 10 and 40 gives 6.
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(40);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(10);
			_recBuf.put(40);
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
