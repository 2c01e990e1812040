/*
 * Holds one page of custom room list results and converts it to and from the byte layout used with
 * ALProtocolBuf. The layout is three ints for type, curPage and totalPage, then a short room
 * count, then each room as an int length followed by that room's own bytes. GetBufSize follows
 * PutUnzipBuf byte for byte, and the make methods use it to size the buffer before writing.
 * makeFullPackage puts the command bytes 0x08 and 0x12 (18, the sub order) in front, while
 * makePackage and readPackage handle the body alone.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_018_RetCustomRoomList : _IALProtocolStructure {
		
		private 	int 	type;
		private 	int 	curPage;
		private 	int 	totalPage;
		/// <summary>
		/// Filled by addRooms or ReadUnzipBuf. Both append without clearing, so reading into a used
		/// instance keeps the earlier rooms too.
		/// </summary>
		private 	List< Common.Common_CustomRoomListItem > 	rooms;
		
		public	ZALSALIO_008_018_RetCustomRoomList()
		{
			type 	= 	0;
			curPage	= 	0;
			totalPage	= 	0;
			rooms	= 	new List<Common.Common_CustomRoomListItem>();
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	18;
		}
	
		public int getType()
		{
			return type;
		}
		
		public void setType(int _type)
		{
			type = _type;
		}
		
		public int getCurPage()
		{
			return curPage;
		}
		
		public void setCurPage(int _curPage)
		{
			curPage = _curPage;
		}
		
		public int getTotalPage()
		{
			return totalPage;
		}
		
		public void setTotalPage(int _totalPage)
		{
			totalPage = _totalPage;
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
		/// Example: two rooms that each report 10 bytes give 4 + 4 + 4 + 2 + (4 + 10) * 2 = 42, and
		/// GetFullPackBufSize then returns 44.
		/// </summary>
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	4;	//	type
			_retSize	+=	4;	//	curPage
			_retSize	+=	4;	//	totalPage
			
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
			type	=	_buf.getInt();
			curPage	=	_buf.getInt();
			totalPage	=	_buf.getInt();
			
			// rooms
			short	_roomsCount	=	_buf.getShort();
			for(int i = 0 ; i < _roomsCount ; i ++ )
			{
				Common.Common_CustomRoomListItem	_TempVal	=	new Common.Common_CustomRoomListItem();
				int	_struct_size	=	_buf.getInt();
				int	_curPos	=	_buf.getCurPos();

				_TempVal.ReadUnzipBuf(_buf);
				
				// Moving to the start position plus the declared length, instead of relying on how
				// much the item read, keeps the next room aligned even if the two differ.
				_buf.setPosition(_curPos + _struct_size);
				rooms.Add(_TempVal);
			}
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(type);
			_buf.putInt(curPage);
			_buf.putInt(totalPage);
			
			// rooms
			_buf.putShort( (short)rooms.Count );
			for(int i = 0 ; i < rooms.Count ; i ++ )
			{
				_buf.putInt(rooms[i].GetBufSize());
				
				rooms[i].PutUnzipBuf(_buf);
			}
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x12 );	//小指令
			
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
			_recBuf.put( (byte)0x12 );	//小指令
			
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
