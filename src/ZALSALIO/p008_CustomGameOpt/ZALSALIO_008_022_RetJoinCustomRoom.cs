/*
 * Carries the outcome of a join-room request: an int error code followed by a long room id, 12
 * bytes of body. A full package prefixes this with the command bytes 0x08 and 0x16 (22, the sub
 * order), for 14 bytes.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_022_RetJoinCustomRoom : _IALProtocolStructure {
		
		private 	int 	errCode;
		private 	long 	roomId;
		
		public	ZALSALIO_008_022_RetJoinCustomRoom()
		{
			errCode	=	0;
			roomId	=	0;
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	22;
		}
	
		public int getErrCode()
		{
			return errCode;
		}
		
		public void setErrCode(int _errCode)
		{
			errCode = _errCode;
		}
		
		public long getRoomId()
		{
			return roomId;
		}
		
		public void setRoomId(long _roomId)
		{
			roomId = _roomId;
		}
		
		/// <summary>
		/// Example: 4 for errCode plus 8 for roomId makes 12, and GetFullPackBufSize adds the 2
		/// header bytes for 14.
		/// </summary>
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	4;	//	errCode
			_retSize	+=	8;	//	roomId
			
			return	_retSize;
		}
		
		public int	GetFullPackBufSize()
		{
			int		_retSize	=	GetBufSize();
			
			_retSize	+=	2;	//	协议头
						
			return	_retSize;
		}
		
		/// <summary>
		/// Fields are read in exactly the order PutUnzipBuf writes them, errCode then roomId.
		/// Changing one side alone would mix their bytes.
		/// </summary>
		public	void			ReadUnzipBuf(ALProtocolBuf _buf)
		{
			errCode	=	_buf.getInt();
			roomId	=	_buf.getLong();
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errCode);
			_buf.putLong(roomId);
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x16 );	//小指令
			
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
			_recBuf.put( (byte)0x16 );	//小指令
			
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
