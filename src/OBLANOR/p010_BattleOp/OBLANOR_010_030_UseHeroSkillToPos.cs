/*
 * Carries a hero skill aimed at a map position as a message with main order 10 and sub order 30.
 * The setters fill five numeric fields, PutUnzipBuf writes them as a fixed 32-byte body, and
 * ReadUnzipBuf reads them back in the same order. makeFullPackage puts the two order bytes in
 * front of the body, while makePackage and readPackage deal in the body alone, so the order bytes
 * must already be consumed before readPackage is called.
 */
using PelneVia;
namespace OBLANOR.p010_BattleOp
{
	public class OBLANOR_010_030_UseHeroSkillToPos : _IALProtocolStructure
	{
		long clientOpSerialize;
		long skillId;
		long heroSid;
		int x;
		int y;
		public OBLANOR_010_030_UseHeroSkillToPos()
		{
			clientOpSerialize = 0;
			skillId = 0;
			heroSid = 0;
			x = 0;
			y = 0;
		}
		public byte getMainOrder()
		{
			return 10;
		}
		public byte getSubOrder()
		{
			return 30;
		}
		public long getClientOpSerialize() { return clientOpSerialize; }
		public void setClientOpSerialize(long _clientOpSerialize) { clientOpSerialize = _clientOpSerialize; }
		public long getSkillId() { return skillId; }
		public void setSkillId(long _skillId) { skillId = _skillId; }
		public long getHeroSid() { return heroSid; }
		public void setHeroSid(long _heroSid) { heroSid = _heroSid; }
		public int getX() { return x; }
		public void setX(int _x) { x = _x; }
		public int getY() { return y; }
		public void setY(int _y) { y = _y; }
		public int GetBufSize()
		{
			// Fixed size: three 8-byte longs plus two 4-byte ints, 8+8+8+4+4 = 32; it must change
			// whenever a field is added or retyped.
			int _retBufSize = 32;
			return _retBufSize;
		}
		public int GetFullPackBufSize()
		{
			// The 2 extra bytes are the main and sub order bytes written ahead of the body, giving
			// 34.
			int _retBufSize = GetBufSize()+2;
			return _retBufSize;
		}
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Fields are read in exactly the order PutUnzipBuf writes them; reordering either side
			// shifts every later field.
			clientOpSerialize = _buf.getLong();
								skillId = _buf.getLong();
								heroSid = _buf.getLong();
								x = _buf.getInt();
								y = _buf.getInt();
								}
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientOpSerialize);
			_buf.putLong(skillId);
			_buf.putLong(heroSid);
			_buf.putInt(x);
			_buf.putInt(y);
		}
		public byte[] makeFullPackage()
		{
        	int _retSize = GetFullPackBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	_buf.put(10);
			_buf.put(30);
			PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// A null target is skipped silently, so the caller gets no error and nothing is
			// written.
			if(_recBuf==null) return;
			
        	_recBuf.put(10);
			_recBuf.put(30);
			PutUnzipBuf(_recBuf);
        }
        public byte[] makePackage()
        {
        	int _retSize = GetBufSize();
        	ALProtocolBuf _buf = ALProtocolBuf.allocate(_retSize);
        	PutUnzipBuf(_buf);
        	return _buf.getBuf();
        }
        
        public void readPackage(byte[] _buf)
        {   
        	ALProtocolBuf _retBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(_retBuf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {   
            ReadUnzipBuf(_buf);
        }
	}
}
