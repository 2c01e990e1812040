/*
 * Serialises a list of camp records as a short count followed by each camp behind a 4-byte length
 * taken from its GetBufSize. ReadUnzipBuf builds a new camp for each entry and seeks by that
 * length, so each camp's own field layout stays inside its entry.
 */
using System;
using System.Collections.Generic;

using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_EliteBattleRecordCampList : _IALProtocolStructure
	{
		List<ZALSALIO_EliteBattleRecordCamp> camps;
		public ZALSALIO_EliteBattleRecordCampList()
		{
			camps = new List<ZALSALIO_EliteBattleRecordCamp>();
		}

		public byte getMainOrder() {
			return (byte)0;
		}

		public byte getSubOrder() {
			return (byte)0;
		}

		public List<ZALSALIO_EliteBattleRecordCamp> getCamps() {
			return this.camps;
		}

		public void addCamps(ZALSALIO_EliteBattleRecordCamp _camps) {
			camps.Add(_camps);
		}


		public int GetBufSize() {
			// An empty list still takes 2 bytes for the count; e.g. two camps with no players give
			// 2 + 2×(4 + 10) = 30.
			int _retValue = 0; 
			_retValue += 2;
			for(int i=0;i<camps.Count;i++){
				_retValue += 4 + camps[i].GetBufSize();
			}
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 2; 
			_retValue += 2;
			for(int i=0;i<camps.Count;i++){
				_retValue += 4 + camps[i].GetBufSize();
			}
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			// Camps are appended to the current list, and a count of zero or less reads none.
			short campsSize = _buf.getShort();
			for (int i = 0; i < campsSize; i++) {
				ZALSALIO_EliteBattleRecordCamp _temp = new ZALSALIO_EliteBattleRecordCamp();
				int _tempLen = _buf.getInt();
				int _posBefore = _buf.getCurPos();
				_temp.ReadUnzipBuf(_buf);
				_buf.setPosition(_posBefore + _tempLen);
				camps.Add(_temp);
			}
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			// The count is cast to short, so more than 32767 camps wrap on the wire.
			_buf.putShort((short)camps.Count);
			for (int i = 0; i < camps.Count; i++) {
				_buf.putInt(camps[i].GetBufSize());
				camps[i].PutUnzipBuf(_buf);
			}
		}

		public byte[] makeFullPackage() {
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)0);
			_buf.put((byte)0);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			// A null buffer is ignored; otherwise the zero order pair and the list go at its
			// current position.
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)0);
			_recBuf.put((byte)0);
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
