/*
 * Announces a changed lineup for one custom team member. The body is the member's long uid, then
 * the lineup encoded as an int length followed by its own bytes. The reader uses that length to
 * step past the lineup whatever it consumed. The full package adds the command bytes 0x08 and 0x20
 * (32, the sub order).
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_032_OnCustomTeamMemberLineupUpdated : _IALProtocolStructure {
		
		private 	long 	uid;
		private 	Common_Lineup 	lineup;
		
		public	ZALSALIO_008_032_OnCustomTeamMemberLineupUpdated()
		{
			uid	=	0;
			lineup	=	new Common_Lineup();
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	32;
		}
	
		public long getUid()
		{
			return uid;
		}
		
		public void setUid(long _uid)
		{
			uid = _uid;
		}
		
		public Common_Lineup getLineup()
		{
			return lineup;
		}
		
		public void setLineup(Common_Lineup _lineup)
		{
			lineup = _lineup;
		}
		
		/// <summary>
		/// Example: a lineup reporting 30 bytes gives 8 + 4 + 30 = 42, and 44 with the header.
		/// </summary>
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	8;	//	uid
			_retSize	+=	4;	//	lineup.size()
			_retSize	+=	lineup.GetBufSize();
			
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
			uid	=	_buf.getLong();
			// lineup
			int	_struct_size	=	_buf.getInt();
			int	_curPos	=	_buf.getCurPos();

			lineup.ReadUnzipBuf(_buf);
				
			// Setting the position from the declared length rather than from where the lineup
			// reader stopped keeps the buffer aligned for whatever is read next.
			_buf.setPosition(_curPos + _struct_size);
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			
			// lineup
			_buf.putInt(lineup.GetBufSize());
			// The length prefix written just before comes from lineup.GetBufSize, so it must agree
			// with what this call writes for the reader's jump to land correctly.
			lineup.PutUnzipBuf(_buf);
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x20 );	//小指令
			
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
			_recBuf.put( (byte)0x20 );	//小指令
			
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
