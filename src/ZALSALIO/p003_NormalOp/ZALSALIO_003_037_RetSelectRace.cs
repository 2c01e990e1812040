using PelneVia;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_037_RetSelectRace : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private int errCode;
        
        	private long raceId;
        //authGen externalVars store end

        public ZALSALIO_003_037_RetSelectRace()
        {
            //authGen default construct begin

		errCode = 0;
		
		raceId = 0L;
            //authGen default construct end
        }

        /// <summary>
        /// It must equal the first header byte written by makeFullPackage.
        /// </summary>
        public byte getMainOrder()
        {
            return 3;
        }

        public byte getSubOrder()
        {
            return 37;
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
		
	
    		public long getRaceId()
    		{
    		    return raceId;
    		}
    		
    		public void setRaceId(long _raceId)
    		{
    		    this.raceId = _raceId;
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // errCode takes 4 bytes and raceId takes 8, so the body is 12 bytes.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //errCode
        
        
		 bufSize += 4;
	
		 //raceId
        
        
		 bufSize += 8;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// The 2 order bytes plus the 12-byte body give 14.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

		 //errCode
        
		bufSize += 2;
        
		 //errCode
        
        
		 bufSize += 4;
	
		 //raceId
        
        
		 bufSize += 8;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// errCode is read first, then raceId, in the same order PutUnzipBuf writes them.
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
		
			//raceId
			
			 //long
			 raceId = _buf.getLong();
		}
		
            //authGen input end
        }

        /// <summary>
        /// Changing the field order or widths here means changing ReadUnzipBuf and both size
        /// methods too.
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
		
			//raceId
			
			 //long
			 _buf.putLong(raceId);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            // 12 body bytes plus the 2-byte header gives 14.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)37);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer means nothing is written.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)37);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // Body only, which is what readPackage expects.
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

        /// <summary>
        /// The array must start at errCode, with no order header.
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
