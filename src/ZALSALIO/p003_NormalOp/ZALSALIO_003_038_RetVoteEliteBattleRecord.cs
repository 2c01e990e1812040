/*
 * Holds the reply for main order 3, sub order 38 as three fixed-width fields: int errCode, long
 * recordId and int voteNum. With no lists the body is always 16 bytes, and makeFullPackage
 * allocates 18 laid out as [3][38][errCode 4][recordId 8][voteNum 4]. PutUnzipBuf and ReadUnzipBuf
 * walk the fields in the same order, and GetBufSize mirrors it.
 */
using PelneVia;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_038_RetVoteEliteBattleRecord : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private int errCode;
        
        	/// <summary>
        	/// Eight bytes on the wire, written with putLong and read with getLong.
        	/// </summary>
        	private long recordId;
        
        	private int voteNum;
        //authGen externalVars store end

        public ZALSALIO_003_038_RetVoteEliteBattleRecord()
        {
            //authGen default construct begin

		errCode = 0;
		
		recordId = 0L;
		
		voteNum = 0;
            //authGen default construct end
        }

        public byte getMainOrder()
        {
            return 3;
        }

        public byte getSubOrder()
        {
            return 38;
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
		
	
    		public long getRecordId()
    		{
    		    return recordId;
    		}
    		
    		public void setRecordId(long _recordId)
    		{
    		    this.recordId = _recordId;
    		}
		
	
    		public int getVoteNum()
    		{
    		    return voteNum;
    		}
    		
    		public void setVoteNum(int _voteNum)
    		{
    		    this.voteNum = _voteNum;
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // Sums fixed widths only: 4 + 8 + 4 = 16, whatever the field values are.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //errCode
        
        
		 bufSize += 4;
	
		 //recordId
        
        
		 bufSize += 8;
	
		 //voteNum
        
        
		 bufSize += 4;
	
            //authGen codeLen end
            return bufSize;
        }

        public int GetFullPackBufSize()
        {
            // Adds 2 for the order bytes to the 16-byte body, giving 18, the same length
            // makeFullPackage allocates.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //errCode
        
		bufSize += 2;
        
		 //errCode
        
        
		 bufSize += 4;
	
		 //recordId
        
        
		 bufSize += 8;
	
		 //voteNum
        
        
		 bufSize += 4;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// Reads errCode, recordId and voteNum in that order; reordering here without the same
        /// change in PutUnzipBuf and both size methods would shift every following field.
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
		
			//recordId
			
			 //long
			 recordId = _buf.getLong();
		}
		{
		
			//voteNum
			
			 //int
			 voteNum = _buf.getInt();
		}
		
            //authGen input end
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen output begin

		{
		
			//errCode
			
			 //int
			 _buf.putInt(errCode);
		}
		{
		
			//recordId
			
			 //long
			 _buf.putLong(recordId);
		}
		{
		
			//voteNum
			
			 //int
			 _buf.putInt(voteNum);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)38);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null target returns silently, writing nothing.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)38);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // Leaves out the two order bytes, so the 16-byte result is the layout readPackage
            // parses directly.
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            // No order bytes are skipped here; the first four bytes become errCode.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
