/*
 * Carries the notice for main order 3, sub order 52: a list of ZALSALIO_UniformItemChg entries, a
 * list of ZALSALIO_UniformItemTranform entries and an int getItemSource, in that wire order. Each
 * list is a 16-bit count followed by entries that each carry a 4-byte length prefix, which
 * ReadUnzipBuf uses to jump to the next entry. GetBufSize predicts the body length for
 * makeFullPackage and makePackage, so it must agree with what PutUnzipBuf writes.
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
    public class ZALSALIO_003_052_OnGainItemList : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private List<ZALSALIO_UniformItemChg> itemList;
        
        	/// <summary>
        	/// Both lists start empty and only grow, through the add methods or through
        	/// ReadUnzipBuf, which appends.
        	/// </summary>
        	private List<ZALSALIO_UniformItemTranform> transformList;
        
        	private int getItemSource;
        //authGen externalVars store end

        public ZALSALIO_003_052_OnGainItemList()
        {
            //authGen default construct begin

		itemList = new List<ZALSALIO_UniformItemChg>();
		
		transformList = new List<ZALSALIO_UniformItemTranform>();
		
		getItemSource = 0;
            //authGen default construct end
        }

        public byte getMainOrder()
        {
            return 3;
        }

        public byte getSubOrder()
        {
            return 52;
        }

        //authGen setter getter begin

	
    		public List<ZALSALIO_UniformItemChg> getItemList()
    		{
    		    return itemList;
    		}
    		
    		public void addItemList(ZALSALIO_UniformItemChg _itemList)
    		{
    		    this.itemList.Add(_itemList);
    		}
		
	
    		/// <summary>
    		/// Returns the live list, so changes made through it are what PutUnzipBuf later writes.
    		/// </summary>
    		public List<ZALSALIO_UniformItemTranform> getTransformList()
    		{
    		    return transformList;
    		}
    		
    		public void addTransformList(ZALSALIO_UniformItemTranform _transformList)
    		{
    		    this.transformList.Add(_transformList);
    		}
		
	
    		public int getGetItemSource()
    		{
    		    return getItemSource;
    		}
    		
    		public void setGetItemSource(int _getItemSource)
    		{
    		    this.getItemSource = _getItemSource;
    		}
		

    //authGen setter getter end

    public int GetBufSize()
        {
            // Worked example: one item entry of 20 bytes and two transforms give 2 + (4 + 20) + 2
            // + 2 * 36 + 4 = 104 body bytes.
            int bufSize = 0;
        
            //authGen codeLen begin

	 //itemList
        bufSize += 2;
        for (int i = 0; i < itemList.Count; i++)
        {
        	// Item entries are sized by asking each one, but the transform list below uses a fixed
        	// 36 per entry: the 4-byte prefix PutUnzipBuf writes plus a body that must then be 32
        	// bytes.
        	bufSize += 4 + itemList[i].GetBufSize();
        }
	
	 //transformList
        bufSize += 2 + transformList.Count * 36;
	
		 //getItemSource
        
        
		 bufSize += 4;
	
            //authGen codeLen end
            return bufSize;
        }

        /// <summary>
        /// Same total as GetBufSize plus 2 for the order bytes, 106 in the example above.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int bufSize = 0;
        
            //authGen codeLen begin

	 //itemList
        bufSize += 2;
        for (int i = 0; i < itemList.Count; i++)
        {
        	bufSize += 4 + itemList[i].GetBufSize();
        }
	
	 //transformList
        bufSize += 2 + transformList.Count * 36;
	
		 //getItemSource
        
		bufSize += 2;
        
		 //getItemSource
        
        
		 bufSize += 4;
	
            //authGen codeLen end
            return bufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen input begin

		{
		
			//itemList
			
			 //List<ZALSALIO_UniformItemChg> 下面开始解出来了
			 int _itemList_len = _buf.getShort();
			 for (int idx = 0; idx < _itemList_len; idx++)
			 {
			    ZALSALIO_UniformItemChg value = new ZALSALIO_UniformItemChg();
			    int value_len = _buf.getInt();
                // Marks where the entry body begins; after the entry reads itself the position is
                // set to this mark plus value_len, so the declared length decides where the next
                // entry starts.
                int value_backup_pos = _buf.getCurPos();
			    value.ReadUnzipBuf(_buf);
                _buf.setPosition(value_backup_pos + value_len);
			    itemList.Add(value);
			 }
		}
		{
		
			//transformList
			
			 //List<ZALSALIO_UniformItemTranform> 下面开始解出来了
			 int _transformList_len = _buf.getShort();
			 // A count that reads back negative leaves this loop without running.
			 for (int idx = 0; idx < _transformList_len; idx++)
			 {
			    ZALSALIO_UniformItemTranform value = new ZALSALIO_UniformItemTranform();
			    int value_len = _buf.getInt();
                int value_backup_pos = _buf.getCurPos();
			    value.ReadUnzipBuf(_buf);
                _buf.setPosition(value_backup_pos + value_len);
			    transformList.Add(value);
			 }
		}
		{
		
			//getItemSource
			
			 //int
			 getItemSource = _buf.getInt();
		}
		
            //authGen input end
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen output begin

		{
		
			//itemList
			
			//List<ZALSALIO_UniformItemChg> 放入消息
			_buf.putShort((short)itemList.Count);
			// Counts are cast to short, so each list must hold at most 32767 entries for its count
			// to read back the same.
			for (int idx = 0; idx < itemList.Count; idx++)
			{
				//List<ZALSALIO_UniformItemChg> 协议结构体
				_buf.putInt(itemList[idx].GetBufSize());
				itemList[idx].PutUnzipBuf(_buf);
			}
		}
		{
		
			//transformList
			
			//List<ZALSALIO_UniformItemTranform> 放入消息
			_buf.putShort((short)transformList.Count);
			for (int idx = 0; idx < transformList.Count; idx++)
			{
				//List<ZALSALIO_UniformItemTranform> 协议结构体
				_buf.putInt(transformList[idx].GetBufSize());
				transformList[idx].PutUnzipBuf(_buf);
			}
		}
		{
		
			//getItemSource
			
			 //int
			 _buf.putInt(getItemSource);
		}
		
            //authGen output end
        }

        public byte[] makeFullPackage()
        {
            // Allocates the body size plus the two order bytes written next.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)52);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null target means nothing is written.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)52);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // Body only, without the order bytes; this is the layout readPackage parses.
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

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
