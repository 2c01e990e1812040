/*
 * Carries the notice for main order 3, sub order 53: a long boxId, a list of
 * ZALSALIO_UniformItemChg entries, a list of ZALSALIO_UniformItemTranform entries and an int
 * getItemSource, in that wire order. PutUnzipBuf writes each list as a 16-bit count and
 * length-prefixed entries; ReadUnzipBuf reads them back and uses each prefix to find the next
 * entry. GetBufSize must match those bytes, since makeFullPackage and makePackage allocate from
 * it.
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
    public class ZALSALIO_003_053_OnGainBoxItemList : _IALProtocolStructure
    {
        //authGen externalVars store begin
        	private long boxId;
        
        	/// <summary>
        	/// Filled through addItemList or by ReadUnzipBuf, which appends to whatever the list
        	/// already holds.
        	/// </summary>
        	private List<ZALSALIO_UniformItemChg> itemList;
        
        	private List<ZALSALIO_UniformItemTranform> transformList;
        
        	private int getItemSource;
        //authGen externalVars store end

        public ZALSALIO_003_053_OnGainBoxItemList()
        {
            //authGen default construct begin

		boxId = 0L;
		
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
            return 53;
        }

        //authGen setter getter begin

	
    		public long getBoxId()
    		{
    		    return boxId;
    		}
    		
    		/// <summary>
    		/// boxId is the first 8 bytes of the body, ahead of both lists.
    		/// </summary>
    		public void setBoxId(long _boxId)
    		{
    		    this.boxId = _boxId;
    		}
		
	
    		public List<ZALSALIO_UniformItemChg> getItemList()
    		{
    		    return itemList;
    		}
    		
    		public void addItemList(ZALSALIO_UniformItemChg _itemList)
    		{
    		    this.itemList.Add(_itemList);
    		}
		
	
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
            // Example: no items and one transform give 8 + 2 + 2 + 36 + 4 = 52 body bytes.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //boxId
        
        
		 bufSize += 8;
	
	 //itemList
        bufSize += 2;
        for (int i = 0; i < itemList.Count; i++)
        {
        	// Items are measured one by one; transforms below are charged a flat 36, the 4-byte
        	// prefix plus a body that must be 32 bytes for the allocated size to match what
        	// PutUnzipBuf writes.
        	bufSize += 4 + itemList[i].GetBufSize();
        }
	
	 //transformList
        bufSize += 2 + transformList.Count * 36;
	
		 //getItemSource
        
        
		 bufSize += 4;
	
            //authGen codeLen end
            return bufSize;
        }

        public int GetFullPackBufSize()
        {
            // The extra 2 here stands for the two order bytes, so the example above totals 54.
            int bufSize = 0;
        
            //authGen codeLen begin

		 //boxId
        
		bufSize += 2;
        
		 //boxId
        
        
		 bufSize += 8;
	
	 //itemList
        bufSize += 2;
        for (int i = 0; i < itemList.Count; i++)
        {
        	bufSize += 4 + itemList[i].GetBufSize();
        }
	
	 //transformList
        bufSize += 2 + transformList.Count * 36;
	
		 //getItemSource
        
        
		 bufSize += 4;
	
            //authGen codeLen end
            return bufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            //authGen input begin

		{
		
			//boxId
			
			 //long
			 boxId = _buf.getLong();
		}
		{
		
			//itemList
			
			 //List<ZALSALIO_UniformItemChg> 下面开始解出来了
			 int _itemList_len = _buf.getShort();
			 // A count that reads back negative leaves the loop without running, so the list stays
			 // as it was.
			 for (int idx = 0; idx < _itemList_len; idx++)
			 {
			    ZALSALIO_UniformItemChg value = new ZALSALIO_UniformItemChg();
			    int value_len = _buf.getInt();
                // Marks the start of the entry body; the position is then set to this mark plus
                // value_len, so unread trailing bytes in an entry are skipped and the next read
                // begins at the declared boundary.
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
		
			//boxId
			
			 //long
			 _buf.putLong(boxId);
		}
		{
		
			//itemList
			
			//List<ZALSALIO_UniformItemChg> 放入消息
			_buf.putShort((short)itemList.Count);
			// The list count was written as a short just above, so more than 32767 entries would
			// not read back as the same count.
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
            // Body size plus the two order bytes written next.
            int pack_len = this.GetBufSize() + 2;

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            _buf.put((byte)3);
		_buf.put((byte)53);

            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // Returns without writing when the target is null.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)3);
            _recBuf.put((byte)53);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // No order bytes: the result is the body layout that readPackage parses.
            int pack_len = this.GetBufSize();

            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_len);
            PutUnzipBuf(_buf);


            return _buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            // Wraps the array and parses it as the body, so its first 8 bytes become boxId.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
