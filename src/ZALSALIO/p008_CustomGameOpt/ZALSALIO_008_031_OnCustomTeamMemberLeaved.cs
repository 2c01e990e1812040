/*
 * Announces that a member left a custom team, carrying an int slot id and a long uid. That makes a
 * fixed 12-byte body, written and read in that order. A full package adds the command bytes 0x08
 * and 0x1F (31, the sub order) in front, for 14 bytes.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_031_OnCustomTeamMemberLeaved : _IALProtocolStructure {
		
		private 	int 	slotId;
		private 	long 	uid;
		
		public	ZALSALIO_008_031_OnCustomTeamMemberLeaved()
		{
			slotId	=	0;
			uid	=	0;
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	31;
		}
	
		public int getSlotId()
		{
			return slotId;
		}
		
		public void setSlotId(int _slotId)
		{
			slotId = _slotId;
		}
		
		public long getUid()
		{
			return uid;
		}
		
		public void setUid(long _uid)
		{
			uid = _uid;
		}
		
		/// <summary>
		/// Fixed size regardless of values: 4 + 8 = 12.
		/// </summary>
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	4;	//	slotId
			_retSize	+=	8;	//	uid
			
			return	_retSize;
		}
		
		public int	GetFullPackBufSize()
		{
			int		_retSize	=	GetBufSize();
			
			_retSize	+=	2;	//	协议头
						
			return	_retSize;
		}
		
		/// <summary>
		/// Read order must match PutUnzipBuf, the 4-byte slotId before the 8-byte uid. Otherwise
		/// each value would take bytes from the other.
		/// </summary>
		public	void			ReadUnzipBuf(ALProtocolBuf _buf)
		{
			slotId	=	_buf.getInt();
			uid	=	_buf.getLong();
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(slotId);
			_buf.putLong(uid);
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x1F );	//小指令
			
			PutUnzipBuf(_buf);
			
			return	_buf.getBuf();
		}
		
		public void		makeFullPackage(ALProtocolBuf	_recBuf)
		{
			if(_recBuf == null)
			{
				return;
			}
			
			_recBuf.put( (byte)0x08 );	//大指令
			_recBuf.put( (byte)0x1F );	//小指令
			
			PutUnzipBuf(_recBuf);
		}
		
		public	byte[]	makePackage()
		{
			int		_buf_size	=	GetBufSize();
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			PutUnzipBuf(_buf);
			return	_buf.getBuf();
		}
		
		public	void	readPackage(byte[]	_buf)
		{
			ALProtocolBuf	_recBuf	=	new ALProtocolBuf(_buf);
			
			ReadUnzipBuf(_recBuf);
		}
		
		public	void	readPackage(ALProtocolBuf	_buf)
		{
			ReadUnzipBuf(_buf);
		}
		
	};
};
