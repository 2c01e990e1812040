/*
 * Builds and parses message 3/62, which is an int resource value followed by a list of item
 * changes. PutUnzipBuf writes the int, a short count and each item behind a 4-byte length, and
 * ReadUnzipBuf reads them back in that order. Unlike the 3/55 list message, the int comes first in
 * the body and there is no transform list.
 */
using System;
using System.Collections.Generic;

using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_003_062_OnGainItemList : _IALProtocolStructure
	{
		int resource;
		List<ZALSALIO_UniformItemChg> itemList;
		public ZALSALIO_003_062_OnGainItemList()
		{
			resource = 0;
			itemList = new List<ZALSALIO_UniformItemChg>();
		}

		public byte getMainOrder() {
			return (byte)3;
		}

		public byte getSubOrder() {
			return (byte)62;
		}

		public int getResource() {
			return this.resource;
		}

		public void setResource(int _resource) {
			this.resource = _resource;
		}

		public List<ZALSALIO_UniformItemChg> getItemList() {
			return this.itemList;
		}

		public void addItemList(ZALSALIO_UniformItemChg _itemList) {
			itemList.Add(_itemList);
		}


		public int GetBufSize() {
			// 4 for the resource and 2 for the count, plus 4 and the item's size per entry; e.g.
			// one 12-byte item gives 4 + 2 + 16 = 22, and a full package 24.
			int _retValue = 4; 
			_retValue += 2;
			for(int i=0;i<itemList.Count;i++){
				_retValue += 4 + itemList[i].GetBufSize();
			}
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 6; 
			_retValue += 2;
			for(int i=0;i<itemList.Count;i++){
				_retValue += 4 + itemList[i].GetBufSize();
			}
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			resource = _buf.getInt();
			// Items are appended to the current list, so earlier entries stay; a count of zero or
			// less reads none.
			short itemListSize = _buf.getShort();
			for (int i = 0; i < itemListSize; i++) {
				ZALSALIO_UniformItemChg _temp = new ZALSALIO_UniformItemChg();
				int _tempLen = _buf.getInt();
				int _posBefore = _buf.getCurPos();
				_temp.ReadUnzipBuf(_buf);
				_buf.setPosition(_posBefore + _tempLen);
				itemList.Add(_temp);
			}
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(resource);
			// The count is cast to short, so more than 32767 items wrap on the wire.
			_buf.putShort((short)itemList.Count);
			for (int i = 0; i < itemList.Count; i++) {
				_buf.putInt(itemList[i].GetBufSize());
				itemList[i].PutUnzipBuf(_buf);
			}
		}

		public byte[] makeFullPackage() {
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)3);
			_buf.put((byte)62);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)3);
			_recBuf.put((byte)62);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage() {
			int _packNoBufSize = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);

			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void readPackage(byte[] _buf) {
			ALProtocolBuf _tempBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_tempBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
