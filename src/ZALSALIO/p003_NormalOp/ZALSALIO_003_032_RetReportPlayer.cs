using PelneVia;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_032_RetReportPlayer : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private int err;
        //authGen externalVars store end

        public ZALSALIO_003_032_RetReportPlayer()
        {
            //authGen default construct begin

		err = 0;
            //authGen default construct end
        }

        /// <summary>
        /// It must match the first header byte that makeFullPackage writes.
        /// </summary>
        public byte getMainOrder()
        {
            return 3;
        }

        public byte getSubOrder()
        {
            return 32;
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
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // A single 4-byte int, so the body is always 4 bytes.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //err
        
        
		 bufSize += 4;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// 2 header bytes plus the 4-byte err gives 6.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

		 //err
        
		bufSize += 2;
        
		 //err
        
        
		 bufSize += 4;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// Reads exactly the 4 bytes that PutUnzipBuf writes.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen input begin

		{
		
			//err
			
			 //int
			 err = _buf.getInt();
		}
		
            //authGen input end
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen output begin

		{
		
			//err
			
			 //int
			 _buf.putInt(err);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            // 4 body bytes plus the 2-byte order header gives 6.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)32);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is ignored and nothing is written.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)32);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // Body only, with no order bytes, matching what readPackage expects.
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

        /// <summary>
        /// The array must start directly at err, not at the order header.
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
