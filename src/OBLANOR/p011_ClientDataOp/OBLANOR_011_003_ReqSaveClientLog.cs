/*
 * Saves a text log as a message with main order 11 and sub order 3, whose body is a single string.
 * Both size methods take the string's encoded size from ALProtocolCommon.GetStringBufSize, with
 * the full size adding 2 for the order bytes. PutUnzipBuf writes the string with putString and
 * ReadUnzipBuf reads it back with getString.
 */
using PelneVia;
namespace OBLANOR.p011_ClientDataOp
{
	public class OBLANOR_011_003_ReqSaveClientLog : _IALProtocolStructure
	{
		string logTxt;
		public OBLANOR_011_003_ReqSaveClientLog()
		{
			// Starts as an empty string, so a message built without setLogTxt still carries a text
			// value.
			logTxt = string.Empty;
		}
		public byte getMainOrder()
		{
			return 11;
		}
		public byte getSubOrder()
		{
			return 3;
		}
		public string getLogTxt() { return logTxt; }
		public void setLogTxt(string _logTxt) { logTxt = _logTxt; }
		public int GetBufSize()
		{
			int _retBufSize = 0;
			// The body size is whatever GetStringBufSize reports for logTxt, so it varies with the
			// text.
			_retBufSize += ALProtocolCommon.GetStringBufSize(logTxt);
			return _retBufSize;
		}
		public int GetFullPackBufSize()
		{
			// Starts at 2 for the order bytes 11 and 3, then adds the same string size used by
			// GetBufSize.
			int _retBufSize = 2;
			_retBufSize += ALProtocolCommon.GetStringBufSize(logTxt);
			return _retBufSize;
		}
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// The whole body is the one string, read with getString to match putString.
			logTxt = _buf.getString();
					}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putString(logTxt);
		}
		public byte[] makeFullPackage()
		{
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(11);
			_buf.put(3);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(_recBuf==null) return;
			
        	_recBuf.put(11);
			_recBuf.put(3);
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
