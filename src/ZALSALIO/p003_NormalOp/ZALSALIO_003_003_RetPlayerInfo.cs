/*
 * Carries a player profile as message 3/3: uid, playerName, gmLevel, the currencys and
 * playerParams lists, voiceSetting, nextJoinGuildRemainSec, clientVersion and adFrom. PutUnzipBuf
 * writes these in one fixed order, and ReadUnzipBuf reads them back in the same order. Adding or
 * moving a field therefore means changing both methods and the size methods. Each list goes out as
 * a 16-bit count, with every element behind a 4-byte length. The voice setting is also
 * length-prefixed, which lets the reader jump past each nested struct by its recorded size.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    public class ZALSALIO_003_003_RetPlayerInfo : _IALProtocolStructure
    {
        private long uid;
        private string playerName;
        private int gmLevel;
        /// <summary>
        /// Grows through addCurrencys and ReadUnzipBuf, and neither clears it, so reading into a
        /// used instance adds to the old entries.
        /// </summary>
        private List<Common.ZALSALIO_Currency> currencys;
        private List<Common.ZALSALIO_PlayerParam> playerParams;
        /// <summary>
        /// Created in the constructor and filled in place by ReadUnzipBuf. PutUnzipBuf and
        /// ReadUnzipBuf both call methods on it, so it must not be set to null.
        /// </summary>
        private Common.Common_VoiceSetting voiceSetting;
        private int nextJoinGuildRemainSec;
        private long clientVersion;
        private string adFrom;
        public ZALSALIO_003_003_RetPlayerInfo()
        {
            uid = 0;
            playerName = "";
            gmLevel = 0;
            currencys = new List<Common.ZALSALIO_Currency>();
            playerParams = new List<Common.ZALSALIO_PlayerParam>();
            voiceSetting = new Common.Common_VoiceSetting();
            nextJoinGuildRemainSec = 0;
            clientVersion = 0;
            adFrom = "";
        }
        
		public byte getMainOrder()
		{
		    return 3;
		}
        
		public byte getSubOrder()
		{
		    return 3;
		}
        
		public long getUid() 
		{
			return this.uid;
		}
        
		public void setUid( long _uid ) 
		{
			this.uid = _uid;
		}
        
		public string getPlayerName() 
		{
			return this.playerName;
		}
        
		public void setPlayerName( string _playerName ) 
		{
			this.playerName = _playerName;
		}
        
		public int getGmLevel() 
		{
			return this.gmLevel;
		}
        
		public void setGmLevel( int _gmLevel ) 
		{
			this.gmLevel = _gmLevel;
		}
        
		public List<Common.ZALSALIO_Currency> getCurrencys() 
		{
			return this.currencys;
		}
        
		public void addCurrencys( Common.ZALSALIO_Currency _currencys )
		{
			this.currencys.Add( _currencys );
		}
        
		public List<Common.ZALSALIO_PlayerParam> getPlayerParams() 
		{
			return this.playerParams;
		}
        
		public void addPlayerParams( Common.ZALSALIO_PlayerParam _playerParams )
		{
			this.playerParams.Add( _playerParams );
		}
        
		public Common.Common_VoiceSetting getVoiceSetting() 
		{
			return this.voiceSetting;
		}
        
		public void setVoiceSetting( Common.Common_VoiceSetting _voiceSetting ) 
		{
			this.voiceSetting = _voiceSetting;
		}
        
		public int getNextJoinGuildRemainSec() 
		{
			return this.nextJoinGuildRemainSec;
		}
        
		public void setNextJoinGuildRemainSec( int _nextJoinGuildRemainSec ) 
		{
			this.nextJoinGuildRemainSec = _nextJoinGuildRemainSec;
		}
        
		public long getClientVersion() 
		{
			return this.clientVersion;
		}
        
		public void setClientVersion( long _clientVersion ) 
		{
			this.clientVersion = _clientVersion;
		}
        
		public string getAdFrom() 
		{
			return this.adFrom;
		}
        
		public void setAdFrom( string _adFrom ) 
		{
			this.adFrom = _adFrom;
		}
        /// <summary>
        /// Counts the fixed-width fields as one constant, the two strings through
        /// ALProtocolCommon.GetStringBufSize, and each list as a 2-byte count plus a per-entry
        /// figure. makePackage and makeFullPackage allocate from this total.
        /// </summary>
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			nBufSize += 30;
			nBufSize += ALProtocolCommon.GetStringBufSize( this.playerName );
			nBufSize += 2 + this.currencys.Count*16;
			nBufSize += 2 + this.playerParams.Count*16;
			nBufSize += ALProtocolCommon.GetStringBufSize( this.adFrom );
            
            return nBufSize;
        }
        
        /// <summary>
        /// The same sum as GetBufSize, with the two order bytes folded into the starting constant:
        /// 32 instead of 30.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int nBufSize = 32;
			
			nBufSize += ALProtocolCommon.GetStringBufSize( this.playerName );
			nBufSize += 2 + this.currencys.Count*16;
			nBufSize += 2 + this.playerParams.Count*16;
			nBufSize += ALProtocolCommon.GetStringBufSize( this.adFrom );
            
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			this.uid = _buf.getLong();
			this.playerName = _buf.getString();
			this.gmLevel = _buf.getInt();
			// A 16-bit count precedes the entries. A zero or negative count reads no entries.
			short currencysCount = _buf.getShort();
			 for( int i=0; i<currencysCount; i++ )
			 {
				Common.ZALSALIO_Currency _currencys = new Common.ZALSALIO_Currency();
				int nStructBufSize_ = _buf.getInt();
				int nStructOldPos_ = _buf.getCurPos();
				_currencys.ReadUnzipBuf(_buf);
				// Moves to the end given by the length prefix, so a currency that reads fewer
				// bytes than were written does not shift playerParams and the fields after it.
				_buf.setPosition( nStructOldPos_ + nStructBufSize_ );
				this.currencys.Add( _currencys );
			 }
			short playerParamsCount = _buf.getShort();
			 for( int i=0; i<playerParamsCount; i++ )
			 {
				Common.ZALSALIO_PlayerParam _playerParams = new Common.ZALSALIO_PlayerParam();
				int nStructBufSize_ = _buf.getInt();
				int nStructOldPos_ = _buf.getCurPos();
				_playerParams.ReadUnzipBuf(_buf);
				_buf.setPosition( nStructOldPos_ + nStructBufSize_ );
				this.playerParams.Add( _playerParams );
			 }
				// The voice setting is framed like a list entry, with a 4-byte length before its
				// bytes, but has no count because there is exactly one.
				int voiceSettingSize_ = _buf.getInt();
				int voiceSettingOldPos_ = _buf.getCurPos();
			this.voiceSetting.ReadUnzipBuf(_buf);
			_buf.setPosition( voiceSettingOldPos_ + voiceSettingSize_ );
			// These fields follow the voice setting, so reading them correctly depends on the
			// position reset just above.
			this.nextJoinGuildRemainSec = _buf.getInt();
			this.clientVersion = _buf.getLong();
			this.adFrom = _buf.getString();
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
            _buf.putLong( this.uid );
            _buf.putString( this.playerName );
            _buf.putInt( this.gmLevel );
			// Counts are cast to short, so each list must hold at most 32767 entries to
			// round-trip.
			_buf.putShort( (short)this.currencys.Count );
			for( int i=0; i<this.currencys.Count; i++ )
			{
				_buf.putInt( this.currencys[i].GetBufSize() );
				this.currencys[i].PutUnzipBuf( _buf );
			}
			_buf.putShort( (short)this.playerParams.Count );
			for( int i=0; i<this.playerParams.Count; i++ )
			{
				_buf.putInt( this.playerParams[i].GetBufSize() );
				this.playerParams[i].PutUnzipBuf( _buf );
			}
				// The length written here is voiceSetting.GetBufSize(). The reader trusts it to
				// find where nextJoinGuildRemainSec begins.
				_buf.putInt( this.voiceSetting.GetBufSize() );
				this.voiceSetting.PutUnzipBuf( _buf );
            _buf.putInt( this.nextJoinGuildRemainSec );
            _buf.putLong( this.clientVersion );
            _buf.putString( this.adFrom );
        }
		
		public byte[] makeFullPackage()
		{
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 3 );
		    buf.put( 3 );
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
		    _recBuf.put( 3 );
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
