/*
 * Carries a player state change as two ints, the current state and a state time, under main order
 * 2, sub order 40. PutUnzipBuf writes curState then stateTime, and ReadUnzipBuf reads them back in
 * that order, so swapping the order on either side swaps the values. The package methods add or
 * omit the two order bytes.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_040_OnPlayerStateChanged:PelneVia._IALProtocolStructure
	{
		private int curState;
		private int stateTime;

		public ZALSALIO_002_040_OnPlayerStateChanged()
		{
			curState = 0;
			stateTime = 0;
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 40;
		}
		
		//////////////////////////////////////////////////////////////////////////
		public int getCurState()
		{
			return curState;
		}
		public void setCurState(int _curState)
		{
			curState = _curState;
		}
		public int getStateTime()
		{
			return stateTime;
		}
		public void setStateTime(int _stateTime)
		{
			stateTime = _stateTime;
		}
		
		public int GetBufSize()
		{
			// Two 4-byte ints.
			int bufSize = 8;
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
			// 8 bytes plus the two order bytes.
			int bufSize = 10;
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			curState = _buf.getInt();
			stateTime = _buf.getInt();
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putInt(curState);
			_buf.putInt(stateTime);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(40);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(40);
			PutUnzipBuf(_recBuf);
		}
		
		public byte[] makePackage()
		{
			// Produces the bare body without order bytes, which is the form readPackage(byte[])
			// parses.
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf (_buf);
			ReadUnzipBuf(buf);
		}
		
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			// Reads from the buffer's current position, so a caller holding a full package must
			// already be past the two order bytes.
			ReadUnzipBuf(_buf);
		}
		
	}
	//##protocol## </serverbean>
}
