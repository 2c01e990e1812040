/*
 * Answers a lineup query as message 3/6 with selectedRace, selectedTeamConfigID and a list of
 * ZALSALIO_003_006_RetQueryLineupItem, serialized through ALProtocolBuf. The two longs come first,
 * then a 16-bit count, then each item as a 4-byte length followed by the item's own bytes. Those
 * item bytes in turn hold a length-prefixed lineup and a long. GetBufSize walks the same
 * structure, and makePackage and makeFullPackage allocate from that total before PutUnzipBuf
 * writes.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    public class ZALSALIO_003_006_RetQueryLineups : _IALProtocolStructure
    {
        private long selectedRace;
        private long selectedTeamConfigID;
        private List<ZALSALIO_003_006_RetQueryLineupItem> lineups;
        public ZALSALIO_003_006_RetQueryLineups()
        {
            selectedRace = 0;
            selectedTeamConfigID = 0;
            lineups = new List<ZALSALIO_003_006_RetQueryLineupItem>();
        }
        
		public byte getMainOrder()
		{
		    return 3;
		}
        
		public byte getSubOrder()
		{
		    return 6;
		}
        
		public long getSelectedRace() 
		{
			return this.selectedRace;
		}
        
		public void setSelectedRace( long _selectedRace ) 
		{
			this.selectedRace = _selectedRace;
		}
        
		public long getSelectedTeamConfigID() 
		{
			return this.selectedTeamConfigID;
		}
        
		public void setSelectedTeamConfigID( long _selectedTeamConfigID ) 
		{
			this.selectedTeamConfigID = _selectedTeamConfigID;
		}
        
		public List<ZALSALIO_003_006_RetQueryLineupItem> getLineups() 
		{
			return this.lineups;
		}
        
		public void addLineups( ZALSALIO_003_006_RetQueryLineupItem _lineups )
		{
			this.lineups.Add( _lineups );
		}
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			// Two 8-byte longs.
			nBufSize += 16;
			nBufSize += 2;
			for( int i=0; i<this.lineups.Count; i++ )
			{
				// With one item whose GetBufSize is 40, this adds 44, giving 16 + 2 + 44 = 62
				// bytes of body.
				nBufSize += 4 + this.lineups[i].GetBufSize();
			}
            
            return nBufSize;
        }
        
        public int GetFullPackBufSize()
        {
            // 18 is the 16 bytes of longs plus the two order bytes. The count and items are then
            // added as in GetBufSize.
            int nBufSize = 18;
			
			nBufSize += 2;
			for( int i=0; i<this.lineups.Count; i++ )
			{
				nBufSize += 4 + this.lineups[i].GetBufSize();
			}
            
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			this.selectedRace = _buf.getLong();
			this.selectedTeamConfigID = _buf.getLong();
			short lineupsCount = _buf.getShort();
			 // Items are appended to the current list, so reading twice into one instance doubles
			 // the entries.
			 for( int i=0; i<lineupsCount; i++ )
			 {
				ZALSALIO_003_006_RetQueryLineupItem _lineups = new ZALSALIO_003_006_RetQueryLineupItem();
				int nStructBufSize_ = _buf.getInt();
				int nStructOldPos_ = _buf.getCurPos();
				_lineups.ReadUnzipBuf(_buf);
				// Skips to the end of this item as framed by its prefix before reading the next
				// one.
				_buf.setPosition( nStructOldPos_ + nStructBufSize_ );
				this.lineups.Add( _lineups );
			 }
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
            _buf.putLong( this.selectedRace );
            _buf.putLong( this.selectedTeamConfigID );
			// A list of more than 32767 items does not fit in the short count.
			_buf.putShort( (short)this.lineups.Count );
			for( int i=0; i<this.lineups.Count; i++ )
			{
				_buf.putInt( this.lineups[i].GetBufSize() );
				this.lineups[i].PutUnzipBuf( _buf );
			}
        }
		
		public byte[] makeFullPackage()
		{
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 3 );
		    buf.put( 6 );
		    this.PutUnzipBuf( buf );
		    
		    return buf.getBuf();
		}
		
		public void makeFullPackage( ALProtocolBuf _recBuf )
		{
			if( _recBuf == null )
			{
			    return;
			}
			
		    _recBuf.put( 3 );
		    _recBuf.put( 6 );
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
