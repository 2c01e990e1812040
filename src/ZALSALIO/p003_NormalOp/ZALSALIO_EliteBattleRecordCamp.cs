/*
 * Holds one camp's score, its player records and a win camp index. It serialises them as the score
 * int, a short player count with length-prefixed players, then the index int. Its order pair is 0
 * and 0. The camp list message nests each camp behind its own length prefix, taken from
 * GetBufSize.
 */
using System;
using System.Collections.Generic;

using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_EliteBattleRecordCamp : _IALProtocolStructure
	{
		int score;
		List<ZALSALIO_EliteBattleRecordPlayerInfo> players;
		int winCampIndex;
		public ZALSALIO_EliteBattleRecordCamp()
		{
			score = 0;
			players = new List<ZALSALIO_EliteBattleRecordPlayerInfo>();
			winCampIndex = 0;
		}

		public byte getMainOrder() {
			return (byte)0;
		}

		public byte getSubOrder() {
			return (byte)0;
		}

		public int getScore() {
			return this.score;
		}

		public void setScore(int _score) {
			this.score = _score;
		}

		public List<ZALSALIO_EliteBattleRecordPlayerInfo> getPlayers() {
			return this.players;
		}

		public void addPlayers(ZALSALIO_EliteBattleRecordPlayerInfo _players) {
			players.Add(_players);
		}

		public int getWinCampIndex() {
			return this.winCampIndex;
		}

		public void setWinCampIndex(int _winCampIndex) {
			this.winCampIndex = _winCampIndex;
		}


		public int GetBufSize() {
			// 8 covers the two ints and 2 the player count; e.g. two players of 20 bytes give 8 +
			// 2 + 2×24 = 58.
			int _retValue = 8; 
			_retValue += 2;
			for(int i=0;i<players.Count;i++){
				_retValue += 4 + players[i].GetBufSize();
			}
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 10; 
			_retValue += 2;
			for(int i=0;i<players.Count;i++){
				_retValue += 4 + players[i].GetBufSize();
			}
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			score = _buf.getInt();
			// Players are appended after any already held, and winCampIndex comes after the last
			// player, so it is found only by seeking through each player's length prefix.
			short playersSize = _buf.getShort();
			for (int i = 0; i < playersSize; i++) {
				ZALSALIO_EliteBattleRecordPlayerInfo _temp = new ZALSALIO_EliteBattleRecordPlayerInfo();
				int _tempLen = _buf.getInt();
				int _posBefore = _buf.getCurPos();
				_temp.ReadUnzipBuf(_buf);
				_buf.setPosition(_posBefore + _tempLen);
				players.Add(_temp);
			}
			winCampIndex = _buf.getInt();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(score);
			_buf.putShort((short)players.Count);
			for (int i = 0; i < players.Count; i++) {
				_buf.putInt(players[i].GetBufSize());
				players[i].PutUnzipBuf(_buf);
			}
			_buf.putInt(winCampIndex);
		}

		public byte[] makeFullPackage() {
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			// The full form adds two zero bytes; the nested form used by the camp list leaves them
			// out.
			_buf.put((byte)0);
			_buf.put((byte)0);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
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
