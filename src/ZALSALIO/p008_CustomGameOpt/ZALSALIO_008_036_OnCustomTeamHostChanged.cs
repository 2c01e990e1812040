/*
 * Announces the new host of a custom team as a single long uid. The body is 8 bytes, and
 * makeFullPackage puts the command bytes 0x08 and 0x24 (36, the sub order) in front for 10 bytes.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_036_OnCustomTeamHostChanged : _IALProtocolStructure {
		
		private 	long 	newHostUid;
		
		public	ZALSALIO_008_036_OnCustomTeamHostChanged()
		{
			newHostUid	=	0;
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	36;
		}
	
		public long getNewHostUid()
		{
			return newHostUid;
		}
		
		public void setNewHostUid(long _newHostUid)
		{
			newHostUid = _newHostUid;
		}
		
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	8;	//	newHostUid
			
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
			newHostUid	=	_buf.getLong();
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(newHostUid);
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x24 );	//小指令
			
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
			_recBuf.put( (byte)0x24 );	//小指令
			
			PutUnzipBuf(_recBuf);
		}
		
		/// <summary>
		/// Produces the 8-byte body without the two command bytes. This is the form readPackage
		/// expects back.
		/// </summary>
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
