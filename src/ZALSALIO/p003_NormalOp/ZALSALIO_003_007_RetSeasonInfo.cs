/*
 * Carries season state as message 3/7: four ints, two longs and two booleans in a fixed-width
 * body, serialized through ALProtocolBuf. The body has no strings or lists, so its size does not
 * depend on the values, and GetBufSize and GetFullPackBufSize return constants. PutUnzipBuf and
 * ReadUnzipBuf walk the fields in the same order, from seasonId through hasGotSeasonReward.
 * Changing one field's type or position means updating both methods and the constants.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    public class ZALSALIO_003_007_RetSeasonInfo : _IALProtocolStructure
    {
        private int seasonId;
        private int remainSec;
        private int lastSeason;
        private int lastRanking;
        private long lastGrades;
        private long resetGrades;
        private bool isSeasonBalance;
        private bool hasGotSeasonReward;
        public ZALSALIO_003_007_RetSeasonInfo()
        {
            seasonId = 0;
            remainSec = 0;
            lastSeason = 0;
            lastRanking = 0;
            lastGrades = 0;
            resetGrades = 0;
            isSeasonBalance = false;
            hasGotSeasonReward = false;
        }
        
		public byte getMainOrder()
		{
		    return 3;
		}
        
		public byte getSubOrder()
		{
		    return 7;
		}
        
		public int getSeasonId() 
		{
			return this.seasonId;
		}
        
		public void setSeasonId( int _seasonId ) 
		{
			this.seasonId = _seasonId;
		}
        
		public int getRemainSec() 
		{
			return this.remainSec;
		}
        
		public void setRemainSec( int _remainSec ) 
		{
			this.remainSec = _remainSec;
		}
        
		public int getLastSeason() 
		{
			return this.lastSeason;
		}
        
		public void setLastSeason( int _lastSeason ) 
		{
			this.lastSeason = _lastSeason;
		}
        
		public int getLastRanking() 
		{
			return this.lastRanking;
		}
        
		public void setLastRanking( int _lastRanking ) 
		{
			this.lastRanking = _lastRanking;
		}
        
		public long getLastGrades() 
		{
			return this.lastGrades;
		}
        
		public void setLastGrades( long _lastGrades ) 
		{
			this.lastGrades = _lastGrades;
		}
        
		public long getResetGrades() 
		{
			return this.resetGrades;
		}
        
		public void setResetGrades( long _resetGrades ) 
		{
			this.resetGrades = _resetGrades;
		}
        
		public bool getIsSeasonBalance() 
		{
			return this.isSeasonBalance;
		}
        
		public void setIsSeasonBalance( bool _isSeasonBalance ) 
		{
			this.isSeasonBalance = _isSeasonBalance;
		}
        
		public bool getHasGotSeasonReward() 
		{
			return this.hasGotSeasonReward;
		}
        
		public void setHasGotSeasonReward( bool _hasGotSeasonReward ) 
		{
			this.hasGotSeasonReward = _hasGotSeasonReward;
		}
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			// 4 ints at 4 bytes (16), 2 longs at 8 bytes (16) and 2 booleans at one byte each (2):
			// 16 + 16 + 2 = 34.
			nBufSize += 34;
            
            return nBufSize;
        }
        
        public int GetFullPackBufSize()
        {
            // 34 body bytes plus the two order bytes.
            int nBufSize = 36;
			
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			this.seasonId = _buf.getInt();
			this.remainSec = _buf.getInt();
			this.lastSeason = _buf.getInt();
			this.lastRanking = _buf.getInt();
			this.lastGrades = _buf.getLong();
			this.resetGrades = _buf.getLong();
			// Any nonzero byte counts as true, so a sender writing 2 or 255 still yields true. The
			// writer below only emits 0 or 1.
			this.isSeasonBalance = _buf.get() == 0 ? false : true;
			this.hasGotSeasonReward = _buf.get() == 0 ? false : true;
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
            _buf.putInt( this.seasonId );
            _buf.putInt( this.remainSec );
            _buf.putInt( this.lastSeason );
            _buf.putInt( this.lastRanking );
            _buf.putLong( this.lastGrades );
            _buf.putLong( this.resetGrades );
            // Each boolean goes out as a single byte, 1 for true and 0 for false, which is why
            // each costs one byte in the size constant.
            _buf.put( this.isSeasonBalance ? (byte)1:(byte)0 );
            _buf.put( this.hasGotSeasonReward ? (byte)1:(byte)0 );
        }
		
		public byte[] makeFullPackage()
		{
		    // Allocates 36 bytes: the two order bytes 3 and 7 followed by the 34-byte body.
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 3 );
		    buf.put( 7 );
		    this.PutUnzipBuf( buf );
		    
		    return buf.getBuf();
		}
		
		/// <summary>
		/// With a null buffer, nothing is written and no error is raised.
		/// </summary>
		public void makeFullPackage( ALProtocolBuf _recBuf )
		{
			if( _recBuf == null )
			{
			    return;
			}
			
		    _recBuf.put( 3 );
		    _recBuf.put( 7 );
		    this.PutUnzipBuf( _recBuf );
		}
       
		public byte[] makePackage()
        {
            int nBufSize = this.GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
            
            this.PutUnzipBuf( buf );
            
            return buf.getBuf();
        }
        
        /// <summary>
        /// Expects exactly the body. Passing makeFullPackage output without skipping the header
        /// would read the order bytes 3 and 7 into seasonId.
        /// </summary>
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
