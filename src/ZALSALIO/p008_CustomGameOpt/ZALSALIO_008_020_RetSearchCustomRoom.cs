/*
 * Holds the rooms found by a custom room search and encodes them as a short count followed by, for
 * each room, an int length and the room's own bytes. The size, write and read methods walk the
 * list in the same order. The full package puts the command bytes 0x08 and 0x14 (20, the sub
 * order) ahead of that body.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_020_RetSearchCustomRoom : _IALProtocolStructure {
		
		private 	List< Common.Common_CustomRoomListItem > 	rooms;
		
		public	ZALSALIO_008_020_RetSearchCustomRoom()
		{
			rooms	= 	new List<Common.Common_CustomRoomListItem>();
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	20;
		}
	
		public List<Common.Common_CustomRoomListItem> getRooms()
		{
			return rooms;
		}
		
		public void addRooms(Common.Common_CustomRoomListItem _rooms)
		{
			rooms.Add(_rooms);
		}
		
		/// <summary>
		/// An empty list still costs 2 bytes for the count. Three rooms of 12 bytes each give 2 + 3
		/// * (4 + 12) = 50.
		/// </summary>
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			
			_retSize	+=	2; // short		rooms.Count
			for(int i = 0 ; i < rooms.Count ; i ++)
			{
				_retSize	+=	4;
				_retSize	+=	rooms[i].GetBufSize();
			}
			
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
			// rooms
			short	_roomsCount	=	_buf.getShort();
			for(int i = 0 ; i < _roomsCount ; i ++ )
			{
				Common.Common_CustomRoomListItem	_TempVal	=	new Common.Common_CustomRoomListItem();
				int	_struct_size	=	_buf.getInt();
				int	_curPos	=	_buf.getCurPos();

				_TempVal.ReadUnzipBuf(_buf);
				
				// The position is moved by the declared length from where the prefix ended, so the
				// next room starts in the right place whatever the item actually consumed. Decoded
				// rooms are appended to any the instance already holds.
				_buf.setPosition(_curPos + _struct_size);
				rooms.Add(_TempVal);
			}
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			// rooms
			_buf.putShort( (short)rooms.Count );
			for(int i = 0 ; i < rooms.Count ; i ++ )
			{
				// The prefix comes from the item's GetBufSize, so that value must equal what its
				// PutUnzipBuf writes, or the reader's jump lands in the wrong place.
				_buf.putInt(rooms[i].GetBufSize());
				
				rooms[i].PutUnzipBuf(_buf);
			}
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x14 );	//小指令
			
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
			_recBuf.put( (byte)0x14 );	//小指令
			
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
