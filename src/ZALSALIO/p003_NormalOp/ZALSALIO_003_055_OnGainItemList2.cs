/*
 * Builds and parses the body of message 3/55, which holds a list of item changes, a list of item
 * transforms and an int source value. PutUnzipBuf writes a short count and length-prefixed entries
 * for each list, then the source int. ReadUnzipBuf reads them back in that same order. The make
 * methods allocate exactly the number of bytes GetBufSize returns, so that sum must keep pace with
 * what PutUnzipBuf writes.
 */
using System;
using System.Collections.Generic;

using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_003_055_OnGainItemList2 : _IALProtocolStructure
	{
		List<ZALSALIO_UniformItemChg> itemList;
		List<ZALSALIO_UniformItemTranform> transformList;
		int getItemSource;
		public ZALSALIO_003_055_OnGainItemList2()
		{
			itemList = new List<ZALSALIO_UniformItemChg>();
			transformList = new List<ZALSALIO_UniformItemTranform>();
			getItemSource = 0;
		}

		public byte getMainOrder() {
			return (byte)3;
		}

		public byte getSubOrder() {
			return (byte)55;
		}

		public List<ZALSALIO_UniformItemChg> getItemList() {
			return this.itemList;
		}

		public void addItemList(ZALSALIO_UniformItemChg _itemList) {
			itemList.Add(_itemList);
		}

		public List<ZALSALIO_UniformItemTranform> getTransformList() {
			return this.transformList;
		}

		public void addTransformList(ZALSALIO_UniformItemTranform _transformList) {
			transformList.Add(_transformList);
		}

		public int getGetItemSource() {
			return this.getItemSource;
		}

		public void setGetItemSource(int _getItemSource) {
			this.getItemSource = _getItemSource;
		}


		public int GetBufSize() {
			// The 4 covers the trailing source int and the 2 the item count; e.g. two 10-byte
			// items and one transform give 4 + 2 + 2×14 + 2 + 36 = 72.
			int _retValue = 4; 
			_retValue += 2;
			for(int i=0;i<itemList.Count;i++){
				_retValue += 4 + itemList[i].GetBufSize();
			}
			// Each transform is counted as a flat 36 bytes including its prefix, so this matches
			// PutUnzipBuf only while every transform writes 32 bytes.
			_retValue += 2 + transformList.Count * 36;
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 6; 
			_retValue += 2;
			for(int i=0;i<itemList.Count;i++){
				_retValue += 4 + itemList[i].GetBufSize();
			}
			_retValue += 2 + transformList.Count * 36;
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			// Entries are appended, so reading into an instance that already holds some keeps
			// them; a count of zero or less reads none.
			short itemListSize = _buf.getShort();
			for (int i = 0; i < itemListSize; i++) {
				ZALSALIO_UniformItemChg _temp = new ZALSALIO_UniformItemChg();
				int _tempLen = _buf.getInt();
				int _posBefore = _buf.getCurPos();
				_temp.ReadUnzipBuf(_buf);
				// Seeks past the entry by its length prefix, so the next entry is found whatever
				// the element's own reader consumed.
				_buf.setPosition(_posBefore + _tempLen);
				itemList.Add(_temp);
			}
			short transformListSize = _buf.getShort();
			for (int i = 0; i < transformListSize; i++) {
				ZALSALIO_UniformItemTranform _temp = new ZALSALIO_UniformItemTranform();
				int _tempLen = _buf.getInt();
				int _posBefore = _buf.getCurPos();
				_temp.ReadUnzipBuf(_buf);
				_buf.setPosition(_posBefore + _tempLen);
				transformList.Add(_temp);
			}
			getItemSource = _buf.getInt();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putShort((short)itemList.Count);
			for (int i = 0; i < itemList.Count; i++) {
				_buf.putInt(itemList[i].GetBufSize());
				itemList[i].PutUnzipBuf(_buf);
			}
			_buf.putShort((short)transformList.Count);
			for (int i = 0; i < transformList.Count; i++) {
				_buf.putInt(transformList[i].GetBufSize());
				transformList[i].PutUnzipBuf(_buf);
			}
			_buf.putInt(getItemSource);
		}

		public byte[] makeFullPackage() {
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)3);
			_buf.put((byte)55);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)3);
			_recBuf.put((byte)55);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage() {
			int _packNoBufSize = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);

			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void readPackage(byte[] _buf) {
			// The bytes must start at the item count, not at the order pair that makeFullPackage
			// writes.
			ALProtocolBuf _tempBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_tempBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
