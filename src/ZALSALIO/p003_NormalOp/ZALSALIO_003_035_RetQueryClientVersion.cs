using PelneVia;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_035_RetQueryClientVersion : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private int err;
        
        	private long version;
        //authGen externalVars store end

        public ZALSALIO_003_035_RetQueryClientVersion()
        {
            //authGen default construct begin

		err = 0;
		
		version = 0L;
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
            return 35;
        }

        //authGen setter getter begin

	
    		public int getErr()
    		{
    		    return err;
    		}
    		
    		public void setErr(int _err)
    		{
    		    this.err = _err;
    		}
		
	
    		public long getVersion()
    		{
    		    return version;
    		}
    		
    		public void setVersion(long _version)
    		{
    		    this.version = _version;
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // errCode takes 4 bytes and version takes 8, so the body is 12 bytes.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //err
        
        
		 bufSize += 4;
	
		 //version
        
        
		 bufSize += 8;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// The 2 header bytes plus the 12-byte body give 14.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

		 //err
        
		bufSize += 2;
        
		 //err
        
        
		 bufSize += 4;
	
		 //version
        
        
		 bufSize += 8;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// err is read first, then version; the order matches PutUnzipBuf.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen input begin

		{
		
			//err
			
			 //int
			 err = _buf.getInt();
		}
		{
		
			//version
			
			 //long
			 version = _buf.getLong();
		}
		
            //authGen input end
        }

        /// <summary>
        /// This layout must stay in step with ReadUnzipBuf and GetBufSize.
        /// </summary>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen output begin

		{
		
			//err
			
			 //int
			 _buf.putInt(err);
		}
		{
		
			//version
			
			 //long
			 _buf.putLong(version);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            // 12 body bytes plus 2 order bytes gives 14.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)35);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer makes this return without writing anything.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)35);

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
        /// The array must start at err.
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
