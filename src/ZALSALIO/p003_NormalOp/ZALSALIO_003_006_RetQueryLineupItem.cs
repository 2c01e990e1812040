/*
 * Pairs a Common_Lineup with a selected team config id and serializes both through ALProtocolBuf.
 * The lineup is framed by a 4-byte length so that a reader can skip to the id that follows. This
 * type is the element type of the lineups list in ZALSALIO_003_006_RetQueryLineups, which adds a
 * second length prefix around each item. Its order methods return 0 and 0, and the full-package
 * methods write those two bytes as the header.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    public class ZALSALIO_003_006_RetQueryLineupItem : _IALProtocolStructure
    {
        private Common.Common_Lineup lineUp;
        private long selectedTeamConfigID;
        public ZALSALIO_003_006_RetQueryLineupItem()
        {
            lineUp = new Common.Common_Lineup();
            selectedTeamConfigID = 0;
        }
        
		public byte getMainOrder()
		{
		    return 0;
		}
        
		public byte getSubOrder()
		{
		    return 0;
		}
        
		public Common.Common_Lineup getLineUp() 
		{
			return this.lineUp;
		}
        
		public void setLineUp( Common.Common_Lineup _lineUp ) 
		{
			this.lineUp = _lineUp;
		}
        
		public long getSelectedTeamConfigID() 
		{
			return this.selectedTeamConfigID;
		}
        
		public void setSelectedTeamConfigID( long _selectedTeamConfigID ) 
		{
			this.selectedTeamConfigID = _selectedTeamConfigID;
		}
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			nBufSize += 8;
			// 4 bytes of length prefix plus the lineup's own size. The 8 above is the long id.
			nBufSize += 4 + this.lineUp.GetBufSize();
            
            return nBufSize;
        }
        
        public int GetFullPackBufSize()
        {
            int nBufSize = 10;
			
			nBufSize += 4 + this.lineUp.GetBufSize();
            
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
				int lineUpSize_ = _buf.getInt();
				int lineUpOldPos_ = _buf.getCurPos();
			this.lineUp.ReadUnzipBuf(_buf);
			// Moves to where the lineup ends according to its prefix, so selectedTeamConfigID is
			// read from the offset the writer used, whatever Common_Lineup's reader consumed.
			_buf.setPosition( lineUpOldPos_ + lineUpSize_ );
			this.selectedTeamConfigID = _buf.getLong();
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
				// The prefix written is lineUp.GetBufSize(), and the reader jumps forward by
				// exactly this amount.
				_buf.putInt( this.lineUp.GetBufSize() );
				this.lineUp.PutUnzipBuf( _buf );
            _buf.putLong( this.selectedTeamConfigID );
        }
		
		public byte[] makeFullPackage()
		{
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 0 );
		    buf.put( 0 );
		    this.PutUnzipBuf( buf );
		    
		    return buf.getBuf();
		}
		
		public void makeFullPackage( ALProtocolBuf _recBuf )
		{
			if( _recBuf == null )
			{
			    return;
			}
			
		    _recBuf.put( 0 );
		    _recBuf.put( 0 );
		    this.PutUnzipBuf( _recBuf );
		}
       
		public byte[] makePackage()
        {
            int nBufSize = this.GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
            
            this.PutUnzipBuf( buf );
            
            return buf.getBuf();
        }
        
        public void readPackage( byte[] _buf )
        {
            ALProtocolBuf buf = new ALProtocolBuf( _buf );
            this.ReadUnzipBuf( buf );
        }
        
        public void readPackage( ALProtocolBuf _buf )
        {
            this.ReadUnzipBuf( _buf );
        }
    }
}
