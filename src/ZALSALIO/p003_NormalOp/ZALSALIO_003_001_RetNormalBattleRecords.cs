/*
 * Holds a list of normal battle records as message 3/1 and turns it into bytes and back through
 * ALProtocolBuf. On the wire the list is a 16-bit count, then each record as a 4-byte length
 * followed by that record's own bytes. GetBufSize sums the same pieces, and makePackage and
 * makeFullPackage allocate their buffers from that sum before PutUnzipBuf fills them. Reading
 * appends to the existing list, so a reused instance keeps the records it already held.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    public class ZALSALIO_003_001_RetNormalBattleRecords : _IALProtocolStructure
    {
        private List<ZALSALIO_NormalBattleRecordInfo> records;
        public ZALSALIO_003_001_RetNormalBattleRecords()
        {
            records = new List<ZALSALIO_NormalBattleRecordInfo>();
        }
        
		public byte getMainOrder()
		{
		    return 3;
		}
        
		public byte getSubOrder()
		{
		    return 1;
		}
        
		public List<ZALSALIO_NormalBattleRecordInfo> getRecords() 
		{
			return this.records;
		}
        
		public void addRecords( ZALSALIO_NormalBattleRecordInfo _records )
		{
			this.records.Add( _records );
		}
        
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			nBufSize += 2;
			for( int i=0; i<this.records.Count; i++ )
			{
				// Each record costs its 4-byte length prefix plus its own size. With two records
				// of 20 and 30 bytes the body is 2 + 24 + 34 = 60.
				nBufSize += 4 + this.records[i].GetBufSize();
			}
            
            return nBufSize;
        }
        
        public int GetFullPackBufSize()
        {
            int nBufSize = 2;
			
			nBufSize += 2;
			for( int i=0; i<this.records.Count; i++ )
			{
				nBufSize += 4 + this.records[i].GetBufSize();
			}
            
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			short recordsCount = _buf.getShort();
			 for( int i=0; i<recordsCount; i++ )
			 {
				ZALSALIO_NormalBattleRecordInfo _records = new ZALSALIO_NormalBattleRecordInfo();
				int nStructBufSize_ = _buf.getInt();
				int nStructOldPos_ = _buf.getCurPos();
				_records.ReadUnzipBuf(_buf);
				// Jumps to the end given by the length prefix, so the next record is read from
				// where the writer put it even when the record reader consumes fewer bytes than
				// were written.
				_buf.setPosition( nStructOldPos_ + nStructBufSize_ );
				this.records.Add( _records );
			 }
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
			// The count is cast to short, so the list must stay at or below 32767 entries for the
			// reader to see the same count.
			_buf.putShort( (short)this.records.Count );
			for( int i=0; i<this.records.Count; i++ )
			{
				_buf.putInt( this.records[i].GetBufSize() );
				this.records[i].PutUnzipBuf( _buf );
			}
        }
		
		public byte[] makeFullPackage()
		{
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 3 );
		    buf.put( 1 );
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
		    _recBuf.put( 1 );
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
