/*
 * Carries the notice for main order 3, sub order 50: one nested ZALSALIO_Currency wrapped in a
 * 4-byte length prefix. PutUnzipBuf writes the prefix from currency.GetBufSize() before the nested
 * body, and ReadUnzipBuf uses that prefix to jump past the nested data once it has read itself.
 * The full package is 2 order bytes plus a 16-byte body, 18 in all.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_050_OnCurrencyUpdate : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private ZALSALIO_Currency currency;
        //authGen externalVars store end

        public ZALSALIO_003_050_OnCurrencyUpdate()
        {
            //authGen default construct begin

		currency = new ZALSALIO_Currency();
            //authGen default construct end
        }

        public byte getMainOrder()
        {
            return 3;
        }

        public byte getSubOrder()
        {
            return 50;
        }

        //authGen setter getter begin

	
    		public ZALSALIO_Currency getCurrency()
    		{
    		    return currency;
    		}
    		
    		/// <summary>
    		/// Replaces the nested object that both PutUnzipBuf and ReadUnzipBuf work on.
    		/// </summary>
    		public void setCurrency(ZALSALIO_Currency _currency)
    		{
    		    this.currency = _currency;
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // The body is sized as a fixed 4 + 12: the 4-byte prefix plus 12 for the currency, so
            // the buffer makeFullPackage allocates fits only while currency.GetBufSize() returns
            // 12.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //currency
        
        
		 bufSize += 4 + 12;
	
            //authGen codeLen end
            return bufSize;
        }

        public int GetFullPackBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

		 //currency
        
		bufSize += 2;
        
		 //currency
        
        
		 bufSize += 4 + 12;
	
            //authGen codeLen end
            return bufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen input begin

		{
		
			//currency
			
			//ZALSALIO_Currency
			int aValue_len = _buf.getInt();
            // The currency instance made in the constructor is filled in place, and the position
            // is then forced to this mark plus aValue_len, so bytes the nested reader leaves
            // unread are skipped.
            int backup_pos = _buf.getCurPos();
			 currency.ReadUnzipBuf(_buf);
            _buf.setPosition(backup_pos + aValue_len);
		}
		
            //authGen input end
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen output begin

		{
		
			//currency
			
			//ZALSALIO_Currency 协议结构体
			_buf.putInt(currency.GetBufSize());
			 currency.PutUnzipBuf(_buf);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)50);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)50);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            // Parses the array as the body alone, starting at the currency's length prefix.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
