/*
 * Wraps one int count as a 4-byte body under header bytes 1 and 21. makeFullPackage writes those
 * two bytes and then the body, while makePackage and both readPackage overloads deal with the body
 * only. readPackage calls ReadUnzipBuf directly and reads no header, so its input must begin at
 * the count itself. The bytes hard-coded in both makeFullPackage overloads repeat getMainOrder and
 * getSubOrder and have to stay equal to them.
 */
using PelneVia;

namespace ZALSALIO.p001_NormalOp
{
    public class ZALSALIO_001_021_ReceivedMsg : _IALProtocolStructure
    {
		private int		receivedMesCount;
		public  int		getReceivedMesCount(){ return receivedMesCount; }
		public  void	setReceivedMesCount( int _receivedMesCount ){ receivedMesCount = _receivedMesCount; }

        public ZALSALIO_001_021_ReceivedMsg()
        {
			receivedMesCount = 0;
        }
        public byte getMainOrder()
        {
            return 1;
        }
        public byte getSubOrder()
        {
            return 21;
        }

        public int GetBufSize()
        {
            // One int of 4 bytes; makePackage allocates exactly this much, so it must grow with
            // any field added to PutUnzipBuf.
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
			receivedMesCount = _buf.getInt();

        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(receivedMesCount);

        }

		public byte[] makeFullPackage()
		{
			// 4 body bytes + 2 header bytes = 6, the same as GetFullPackBufSize.
			int PackSize = GetBufSize() + 2;
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			_protocolBuf.put( 1 );
			_protocolBuf.put( 21 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer writes nothing and returns without error.
            if (_recBuf == null) { return; }

			_recBuf.put( 1 );
			_recBuf.put( 21 );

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
