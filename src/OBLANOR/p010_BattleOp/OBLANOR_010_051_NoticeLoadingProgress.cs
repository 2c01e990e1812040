/*
 * Reports loading progress as a message with main order 10 and sub order 51, carrying one float.
 * PutUnzipBuf writes it as a 4-byte body and ReadUnzipBuf reads it back, while makeFullPackage
 * adds the two order bytes for a 6-byte package.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_051_NoticeLoadingProgress : _IALProtocolStructure
	{
		float loadingProgress;
		public OBLANOR_010_051_NoticeLoadingProgress()
		{
			loadingProgress = 0f;
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 51;
		}
		public float getLoadingProgress() { return loadingProgress; }
		public void setLoadingProgress(float _loadingProgress) { loadingProgress = _loadingProgress; }
		public int GetBufSize()
		{
			// One 4-byte float, so the body is 4 bytes and the full package 4+2 = 6.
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
			// Read with getFloat to match putFloat in PutUnzipBuf; the value is passed through as
			// is, with no range check.
			loadingProgress = _buf.getFloat();
					}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putFloat(loadingProgress);
		}
		public byte[] makeFullPackage()
		{
        	// 4 bytes of body plus the order bytes 10 and 51 gives 6.
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(51);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(10);
			_recBuf.put(51);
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
