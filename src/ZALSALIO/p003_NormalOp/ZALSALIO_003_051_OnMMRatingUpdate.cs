using PelneVia;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_051_OnMMRatingUpdate : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private long mmRating;
        //authGen externalVars store end

        public ZALSALIO_003_051_OnMMRatingUpdate()
        {
            //authGen default construct begin

		mmRating = 0L;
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
            return 51;
        }

        //authGen setter getter begin

	
    		public long getMmRating()
    		{
    		    return mmRating;
    		}
    		
    		public void setMmRating(long _mmRating)
    		{
    		    this.mmRating = _mmRating;
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // The body is a single 8-byte long.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //mmRating
        
        
		 bufSize += 8;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// 2 header bytes plus 8 gives 10.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

		 //mmRating
        
		bufSize += 2;
        
		 //mmRating
        
        
		 bufSize += 8;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// Reads exactly the 8 bytes that PutUnzipBuf writes.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen input begin

		{
		
			//mmRating
			
			 //long
			 mmRating = _buf.getLong();
		}
		
            //authGen input end
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen output begin

		{
		
			//mmRating
			
			 //long
			 _buf.putLong(mmRating);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            // 8 body bytes plus the 2 order bytes gives 10.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)51);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is ignored.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)51);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // The result has no order header.
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

        /// <summary>
        /// The array must start at mmRating.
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
