/*
 * Announces a member added to a custom team by carrying one slot structure. The slot is encoded as
 * an int length followed by the slot's own bytes. The size, write and read methods all use that
 * prefix. A full package puts the command bytes 0x08 and 0x1E (30, the sub order) in front.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_030_OnCustomTeamMemberAdded : _IALProtocolStructure {
		
		private 	ZALSALIO_CustomRoomSlot 	slot;
		
		public	ZALSALIO_008_030_OnCustomTeamMemberAdded()
		{
			slot	=	new ZALSALIO_CustomRoomSlot();
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	30;
		}
	
		public ZALSALIO_CustomRoomSlot getSlot()
		{
			return slot;
		}
		
		/// <summary>
		/// The constructor supplies a fresh slot because GetBufSize and PutUnzipBuf call into it
		/// directly. Passing null here would make them throw.
		/// </summary>
		public void setSlot(ZALSALIO_CustomRoomSlot _slot)
		{
			slot = _slot;
		}
		
		/// <summary>
		/// 4 bytes of length prefix plus the slot's own size. A 20-byte slot gives 24, or 26 with
		/// the header.
		/// </summary>
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	4;	//	slot.size()
			_retSize	+=	slot.GetBufSize();
			
			return	_retSize;
		}
		
		public int	GetFullPackBufSize()
		{
			int		_retSize	=	GetBufSize();
			
			_retSize	+=	2;	//	协议头
						
			return	_retSize;
		}
		
		public	void			ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// slot
			int	_struct_size	=	_buf.getInt();
			int	_curPos	=	_buf.getCurPos();

			slot.ReadUnzipBuf(_buf);
				
			// Jumping to the start position plus the declared length leaves the buffer just past
			// the slot, even when the slot reader consumed a different number of bytes.
			_buf.setPosition(_curPos + _struct_size);
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			// slot
			_buf.putInt(slot.GetBufSize());
			slot.PutUnzipBuf(_buf);
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x1E );	//小指令
			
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
			_recBuf.put( (byte)0x1E );	//小指令
			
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
