/*
 * Holds one int error code as a 4-byte body under header bytes 2 and 2. makeFullPackage prefixes
 * those two bytes to what PutUnzipBuf writes, while makePackage returns the body alone. Both
 * readPackage overloads hand their input straight to ReadUnzipBuf, so they expect bytes that start
 * at the code, as makePackage produces. The header bytes appear in both makeFullPackage overloads
 * as literals that must stay equal to getMainOrder and getSubOrder.
 */
using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    public class ZALSALIO_002_002_NormalMatchingResult : _IALProtocolStructure
    {
		private int		errCode;
		public  int		getErrCode(){ return errCode; }
		public  void	setErrCode( int _errCode ){ errCode = _errCode; }

        public ZALSALIO_002_002_NormalMatchingResult()
        {
			errCode = 0;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 2;
        }

        public int GetBufSize()
        {
            // One int of 4 bytes; kept in step with PutUnzipBuf because makePackage allocates
            // exactly this.
            int _size = 4;

			
            return _size;
        }
        
        public int GetFullPackBufSize()
        {
            int _size = 6;

			
            return _size;
        }
		

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			errCode = _buf.getInt();

        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(errCode);

        }

		public byte[] makeFullPackage()
		{
			int PackSize = GetBufSize() + 2;
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			_protocolBuf.put( 2 );
			_protocolBuf.put( 2 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is ignored and nothing is written.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 2 );

            PutUnzipBuf(_recBuf);
        }
        
        public byte[] makePackage()
        {
			int PackSize = GetBufSize();
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
        }
		
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf recBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(recBuf);
        }
        
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
