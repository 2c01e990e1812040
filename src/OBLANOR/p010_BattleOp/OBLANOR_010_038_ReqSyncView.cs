/*
 * Asks for a view to be synced as a message with main order 10 and sub order 38, holding a group
 * id, an X/Z centre and a scale. PutUnzipBuf writes three ints then a float as a fixed 16-byte
 * body, and ReadUnzipBuf reads them back in that order. makeFullPackage puts the order bytes 10
 * and 38 in front, and readPackage expects the body with those bytes already consumed.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_038_ReqSyncView : _IALProtocolStructure
	{
		int groupid;
		int centerX;
		int centerZ;
		float scale;
		public OBLANOR_010_038_ReqSyncView()
		{
			groupid = 0;
			centerX = 0;
			centerZ = 0;
			scale = 0f;
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 38;
		}
		public int getGroupid() { return groupid; }
		public void setGroupid(int _groupid) { groupid = _groupid; }
		public int getCenterX() { return centerX; }
		public void setCenterX(int _centerX) { centerX = _centerX; }
		public int getCenterZ() { return centerZ; }
		public void setCenterZ(int _centerZ) { centerZ = _centerZ; }
		public float getScale() { return scale; }
		public void setScale(float _scale) { scale = _scale; }
		public int GetBufSize()
		{
			// Three 4-byte ints plus one 4-byte float: 4+4+4+4 = 16, so a full package is 18
			// bytes.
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
			// Read order is group id, centre X, centre Z, then scale, mirroring PutUnzipBuf
			// exactly.
			groupid = _buf.getInt();
								centerX = _buf.getInt();
								centerZ = _buf.getInt();
								// The scale is read with getFloat, not getInt, so its bytes are
								// taken as a floating-point value; changing one side's type alone
								// would garble it.
								scale = _buf.getFloat();
								}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(groupid);
			_buf.putInt(centerX);
			_buf.putInt(centerZ);
			_buf.putFloat(scale);
		}
		public byte[] makeFullPackage()
		{
        	// 16 bytes of body plus the order bytes 10 and 38 gives 18.
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(38);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(10);
			_recBuf.put(38);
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
