using PelneVia;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_031_RetChgIconBgk : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private int errCode;
        
        	private long iconBgk;
        //authGen externalVars store end

        public ZALSALIO_003_031_RetChgIconBgk()
        {
            //authGen default construct begin

		errCode = 0;
		
		iconBgk = 0L;
            //authGen default construct end
        }

        /// <summary>
        /// The main order is written as the first header byte in makeFullPackage, so the two must
        /// stay equal.
        /// </summary>
        public byte getMainOrder()
        {
            return 3;
        }

        /// <summary>
        /// The sub order is the second header byte and, with the main order 3, identifies this
        /// message to the receiver.
        /// </summary>
        public byte getSubOrder()
        {
            return 31;
        }

        //authGen setter getter begin

	
    		public int getErrCode()
    		{
    		    return errCode;
    		}
    		
    		public void setErrCode(int _errCode)
    		{
    		    this.errCode = _errCode;
    		}
		
	
    		public long getIconBgk()
    		{
    		    return iconBgk;
    		}
    		
    		public void setIconBgk(long _iconBgk)
    		{
    		    this.iconBgk = _iconBgk;
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // Body size only: errCode as a 4-byte int plus iconBgk as an 8-byte long gives 12
            // bytes.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //errCode
        
        
		 bufSize += 4;
	
		 //iconBgk
        
        
		 bufSize += 8;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// The extra 2 bytes count the main and sub order header, so this message totals 2 + 4 + 8
        /// = 14 bytes.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

		 //errCode
        
		bufSize += 2;
        
		 //errCode
        
        
		 bufSize += 4;
	
		 //iconBgk
        
        
		 bufSize += 8;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// Fields must be read in the same order and widths that PutUnzipBuf writes them, or every
        /// later field is misread.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen input begin

		{
		
			//errCode
			
			 //int
			 errCode = _buf.getInt();
		}
		{
		
			//iconBgk
			
			 //long
			 iconBgk = _buf.getLong();
		}
		
            //authGen input end
        }

        /// <summary>
        /// The write order here is the wire layout, so ReadUnzipBuf and GetBufSize must change
        /// along with it.
        /// </summary>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen output begin

		{
		
			//errCode
			
			 //int
			 _buf.putInt(errCode);
		}
		{
		
			//iconBgk
			
			 //long
			 _buf.putLong(iconBgk);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            // The 2 bytes are the order header written before the body; for this message that is
            // 12 + 2 = 14.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)31);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null target buffer makes this a silent no-op rather than an error.
            if (_recBuf == null)
            {
                return;
            }

            // The header is appended at the buffer's current position, so the caller's earlier
            // content stays in front.
            _recBuf.put((byte)3);
            _recBuf.put((byte)31);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // No header here; the result is the body alone and is read back by readPackage without
            // order bytes.
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

        /// <summary>
        /// The array is expected to hold the body only, starting at errCode, with no order header
        /// in front.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
