/*
 * Carries an int type, an open flag and an int time as a fixed 9-byte body, under header bytes 0
 * and 0. PutUnzipBuf and ReadUnzipBuf fix the field order, and every package and read method goes
 * through them, so the two must change together. makeFullPackage writes the two header bytes
 * before the body, while makePackage and both readPackage overloads handle the body alone.
 * readPackage goes straight to ReadUnzipBuf without reading any header bytes, so a full package
 * must have its first two bytes consumed before it is read.
 */
using PelneVia;

namespace ZALSALIO.p001_NormalOp
{
    public class ZALSALIO_001_011_RetQualifyingOpenStateItem : _IALProtocolStructure
    {
		private int		qualifyingType;
		public  int		getQualifyingType(){ return qualifyingType; }
		public  void	setQualifyingType( int _qualifyingType ){ qualifyingType = _qualifyingType; }

		private bool	isOpen;
		public  bool	getIsOpen(){ return isOpen; }
		public  void	setIsOpen( bool _isOpen ){ isOpen = _isOpen; }

		private int		time2NextState;
		public  int		getTime2NextState(){ return time2NextState; }
		public  void	setTime2NextState( int _time2NextState ){ time2NextState = _time2NextState; }

        public ZALSALIO_001_011_RetQualifyingOpenStateItem()
        {
			qualifyingType = 0;
			isOpen = false;
			time2NextState = 0;
        }
        public byte getMainOrder()
        {
            return 0;
        }
        public byte getSubOrder()
        {
            return 0;
        }

        public int GetBufSize()
        {
            // 4 bytes for each of the two ints plus 1 for the flag: 4 + 1 + 4 = 9, matching what
            // PutUnzipBuf writes.
            int _size = 9;

			
            return _size;
        }
        
        public int GetFullPackBufSize()
        {
            // The body size of 9 plus the two header bytes.
            int _size = 11;

			
            return _size;
        }
		

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			qualifyingType = _buf.getInt();

			// Any nonzero byte reads as true, so only 0 gives false.
			isOpen = _buf.get() == (byte)0?false:true;

			time2NextState = _buf.getInt();

        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(qualifyingType);

			// The flag is always written as exactly 1 or 0.
			_buf.put( isOpen == true?(byte)1:(byte)0 );

			_buf.putInt(time2NextState);

        }

		public byte[] makeFullPackage()
		{
			// The 2 extra bytes hold the header bytes written just below.
			int PackSize = GetBufSize() + 2;
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			_protocolBuf.put( 0 );
			_protocolBuf.put( 0 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null) { return; }

			_recBuf.put( 0 );
			_recBuf.put( 0 );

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
