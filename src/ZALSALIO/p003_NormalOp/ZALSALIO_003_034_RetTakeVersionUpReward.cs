/*
 * Carries the reply for main order 3, sub order 34: an int err followed by a list of
 * ZALSALIO_UniformItemChg entries. GetBufSize sums the body bytes, PutUnzipBuf writes the fields
 * and ReadUnzipBuf reads them back in that same order, so the three must change together. The
 * makeFullPackage overloads put the two order bytes in front of the body, while makePackage writes
 * the body alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    /**
    * 协议类
    */
    public class ZALSALIO_003_034_RetTakeVersionUpReward : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private int err;
        
        	/// <summary>
        	/// Filled by addItemList or by ReadUnzipBuf, which appends rather than replacing, so
        	/// reading into an instance that already holds items keeps the old ones.
        	/// </summary>
        	private List<ZALSALIO_UniformItemChg> itemList;
        //authGen externalVars store end

        public ZALSALIO_003_034_RetTakeVersionUpReward()
        {
            //authGen default construct begin

		err = 0;
		
		itemList = new List<ZALSALIO_UniformItemChg>();
            //authGen default construct end
        }

        public byte getMainOrder()
        {
            return 3;
        }

        public byte getSubOrder()
        {
            return 34;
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
		
	
    		public List<ZALSALIO_UniformItemChg> getItemList()
    		{
    		    return itemList;
    		}
    		
    		public void addItemList(ZALSALIO_UniformItemChg _itemList)
    		{
    		    this.itemList.Add(_itemList);
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

		 //err
        
        
		 bufSize += 4;
	
	 //itemList
        bufSize += 2;
        for (int i = 0; i < itemList.Count; i++)
        {
        	// Each entry costs a 4-byte length prefix plus its own body; with err and two entries
        	// of 10 bytes the total is 4 + 2 + 14 + 14 = 34.
        	bufSize += 4 + itemList[i].GetBufSize();
        }
	
            //authGen codeLen end
            return bufSize;
        }

        public int GetFullPackBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

		 //err
        
		bufSize += 2;
        
		 //err
        
        
		 bufSize += 4;
	
	 //itemList
        bufSize += 2;
        for (int i = 0; i < itemList.Count; i++)
        {
        	bufSize += 4 + itemList[i].GetBufSize();
        }
	
            //authGen codeLen end
            return bufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen input begin

		{
		
			//err
			
			 //int
			 err = _buf.getInt();
		}
		{
		
			//itemList
			
			 //List<ZALSALIO_UniformItemChg> 下面开始解出来了
			 int _itemList_len = _buf.getShort();
			 for (int idx = 0; idx < _itemList_len; idx++)
			 {
			    ZALSALIO_UniformItemChg value = new ZALSALIO_UniformItemChg();
			    int value_len = _buf.getInt();
                // The declared length, not the bytes the entry actually consumes, decides where
                // the next entry starts: the position is set to this mark plus value_len after the
                // entry reads itself.
                int value_backup_pos = _buf.getCurPos();
			    value.ReadUnzipBuf(_buf);
                _buf.setPosition(value_backup_pos + value_len);
			    itemList.Add(value);
			 }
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
		{
		
			//itemList
			
			//List<ZALSALIO_UniformItemChg> 放入消息
			_buf.putShort((short)itemList.Count);
			// The count goes out as a 16-bit short, so the list must hold no more than 32767
			// entries for the same count to read back.
			for (int idx = 0; idx < itemList.Count; idx++)
			{
				//List<ZALSALIO_UniformItemChg> 协议结构体
				_buf.putInt(itemList[idx].GetBufSize());
				itemList[idx].PutUnzipBuf(_buf);
			}
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            // Two extra bytes for the main and sub order written just below; GetFullPackBufSize
            // gives the same total.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)34);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is ignored without writing anything; otherwise the two order bytes and
            // the body are written into the caller's buffer.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)34);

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
            // The bytes are read straight as body fields, starting with err; this method skips no
            // order bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
