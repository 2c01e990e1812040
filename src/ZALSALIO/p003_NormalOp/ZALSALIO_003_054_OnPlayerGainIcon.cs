using PelneVia;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_054_OnPlayerGainIcon : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private long iconId;
        //authGen externalVars store end

        public ZALSALIO_003_054_OnPlayerGainIcon()
        {
            //authGen default construct begin

		iconId = 0L;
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
            return 54;
        }

        //authGen setter getter begin

	
    		public long getIconId()
    		{
    		    return iconId;
    		}
    		
    		public void setIconId(long _iconId)
    		{
    		    this.iconId = _iconId;
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // The body is a single 8-byte long.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //iconId
        
        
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

		 //iconId
        
		bufSize += 2;
        
		 //iconId
        
        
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
		
			//iconId
			
			 //long
			 iconId = _buf.getLong();
		}
		
            //authGen input end
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen output begin

		{
		
			//iconId
			
			 //long
			 _buf.putLong(iconId);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            // 8 body bytes plus the 2-byte header gives 10.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)54);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null target buffer means nothing is written.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)54);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // Body only, which readPackage expects.
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

        /// <summary>
        /// The array must begin at iconId, with no order header.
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
