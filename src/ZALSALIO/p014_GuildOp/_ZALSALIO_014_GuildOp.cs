/*
 * Defines the guild replies of protocol group 14 and their byte encoding through ALProtocolBuf.
 * The player-guild-info reply and both guild-list replies embed Common.Common_GuildInfo records.
 * Each record is written as a 4-byte length taken from its GetBufSize, followed by its own
 * PutUnzipBuf output. On reading, that stored length moves the position to the record's end,
 * whatever the nested reader consumed. The join, cancel-join and create replies carry only a
 * 4-byte errCode. makeFullPackage puts the main order 14 and the sub order in front of the body,
 * makePackage and readPackage deal in the bare body, and reading always follows the writing order.
 */
using UnityEngine;
using System.Collections.Generic;
using PelneVia;

////公会///////////////////////////////////////////////
//查询玩家公会信息
namespace ZALSALIO
{
	namespace p014_GuildOp
	{
		/// <summary>
		/// Reply made of one guild record followed by seven scalar fields. The record has to stay
		/// non-null, because sizing and writing both call into it.
		/// </summary>
		public class ZALSALIO_014_001_RetPlayerGuildInfo : _IALProtocolStructure
		{
			private			Common.Common_GuildInfo				guildInfo				= null;
			private			int				guildPost				;
			private			int				joinGuildCD				;
			private			int				lastGuildDonateLogTimeTag				;
			private			int				nextDonateReqRemainSec				;
			/// <summary>
			/// Sent as a single byte, which is why the fixed part of GetBufSize is 25 rather than
			/// 28.
			/// </summary>
			private			bool				isSigned				;
			private			int				nextSignRemainSec				;
			private			int				nextRefreshDonatePointRemainSec				;


			//构造函数样例
			public ZALSALIO_014_001_RetPlayerGuildInfo()
			{
				//new & init value
				guildInfo			= new Common.Common_GuildInfo();
				guildPost						= 0		;
				joinGuildCD						= 0		;
				lastGuildDonateLogTimeTag						= 0		;
				nextDonateReqRemainSec						= 0		;
				isSigned						= false		;
				nextSignRemainSec						= 0		;
				nextRefreshDonatePointRemainSec						= 0		;

			}

			public byte getMainOrder()
			{
				return 14;
			}
			public byte getSubOrder()
			{
				return 1;
			}

			//set&get
			public Common.Common_GuildInfo getGuildInfo()
			{
				// Returns the held record itself, so edits to it show up in the next sizing and
				// writing.
				return guildInfo;
			}
			public void setGuildInfo(Common.Common_GuildInfo _guildInfo)
			{
				// Stores the given object as is; a null here makes GetBufSize and PutUnzipBuf
				// throw NullReferenceException, since both call guildInfo.GetBufSize.
				guildInfo = _guildInfo;
			}
			public int getGuildPost()
			{
				return guildPost;
			}
			public void setGuildPost(int _guildPost)
			{
				guildPost = _guildPost;
			}
			public int getJoinGuildCD()
			{
				return joinGuildCD;
			}
			public void setJoinGuildCD(int _joinGuildCD)
			{
				joinGuildCD = _joinGuildCD;
			}
			public int getLastGuildDonateLogTimeTag()
			{
				return lastGuildDonateLogTimeTag;
			}
			public void setLastGuildDonateLogTimeTag(int _lastGuildDonateLogTimeTag)
			{
				lastGuildDonateLogTimeTag = _lastGuildDonateLogTimeTag;
			}
			public int getNextDonateReqRemainSec()
			{
				return nextDonateReqRemainSec;
			}
			public void setNextDonateReqRemainSec(int _nextDonateReqRemainSec)
			{
				nextDonateReqRemainSec = _nextDonateReqRemainSec;
			}
			public bool getIsSigned()
			{
				return isSigned;
			}
			public void setIsSigned(bool _isSigned)
			{
				isSigned = _isSigned;
			}
			public int getNextSignRemainSec()
			{
				return nextSignRemainSec;
			}
			public void setNextSignRemainSec(int _nextSignRemainSec)
			{
				nextSignRemainSec = _nextSignRemainSec;
			}
			public int getNextRefreshDonatePointRemainSec()
			{
				return nextRefreshDonatePointRemainSec;
			}
			public void setNextRefreshDonatePointRemainSec(int _nextRefreshDonatePointRemainSec)
			{
				nextRefreshDonatePointRemainSec = _nextRefreshDonatePointRemainSec;
			}

			public int GetBufSize()
			{
				// 25 is six ints at 4 bytes plus one byte for isSigned. The record adds a 4-byte
				// length prefix and its own size, so a 40-byte record gives 25 + 44 = 69, or 71
				// with the header.
				int _buffSize = 25;
				_buffSize += 4 + guildInfo.GetBufSize();
				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    int _buffSize = 2 + 25;

				_buffSize += 4 + guildInfo.GetBufSize();

			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
				// The length prefix is read before the record so the position can be set from it
				// afterwards.
				int guildInfoLen = _buf.getInt();
				// Marks where the record's bytes begin, the base for the jump below.
				int guildInfoBeginPos = _buf.getCurPos();
				guildInfo.ReadUnzipBuf(_buf);
	            // Sets the position to exactly the prefix's end. The fields after the record are
	            // then read from the right place even if Common_GuildInfo.ReadUnzipBuf reads fewer
	            // bytes than the sender wrote.
	            _buf.setPosition(  guildInfoBeginPos + guildInfoLen);

	            // The scalar fields follow the record in the same order PutUnzipBuf wrote them.
	            guildPost = _buf.getInt();

	            joinGuildCD = _buf.getInt();

	            lastGuildDonateLogTimeTag = _buf.getInt();

	            nextDonateReqRemainSec = _buf.getInt();

	            // Any nonzero byte reads as true; PutUnzipBuf only ever writes 1 or 0.
	            isSigned = _buf.get() != 0 ? true : false;

	            nextSignRemainSec = _buf.getInt();

	            nextRefreshDonatePointRemainSec = _buf.getInt();

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

			    // The prefix is the record's GetBufSize, so that size has to equal the bytes its
			    // PutUnzipBuf writes, or the reader's setPosition would miss the next field.
			    _buf.putInt(guildInfo.GetBufSize());
			    guildInfo.PutUnzipBuf(_buf);

			    _buf.putInt(guildPost);

			    _buf.putInt(joinGuildCD);

			    _buf.putInt(lastGuildDonateLogTimeTag);

			    _buf.putInt(nextDonateReqRemainSec);

			    _buf.put(isSigned ? (byte)1 : (byte)0);

			    _buf.putInt(nextSignRemainSec);

			    _buf.putInt(nextRefreshDonatePointRemainSec);

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    // GetBufSize includes the record, so the allocation grows with its size.
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(14);
			    _buf.put(1);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            /// <summary>
            /// Writes into the caller's buffer at its position without a capacity check; a null
            /// buffer is ignored.
            /// </summary>
            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(14);
                _recBuf.put(1);

                PutUnzipBuf(_recBuf);

            }

		    /////////////////////////////////////////////////

		    public byte[] makePackage()
			{
				int _buffSize = this.GetBufSize();
				ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);
	
				this.PutUnzipBuf(_buf);

				return _buf.getBuf();
			}

			public void readPackage(byte[] _buf)
			{
                // The array has to start at the record's 4-byte length prefix, not at the order
                // bytes.
                ALProtocolBuf _protocolBuf = new ALProtocolBuf(_buf);

                ReadUnzipBuf(_protocolBuf);

			}

            public void readPackage(ALProtocolBuf _buf)
            {
                ReadUnzipBuf(_buf);
            }
		}
	}
}

namespace ZALSALIO
{
	namespace p014_GuildOp
	{
		/// <summary>
		/// Reply listing guild records, each framed by its own 4-byte length.
		/// </summary>
		public class ZALSALIO_014_002_RetQueryGuildList : _IALProtocolStructure
		{
			private			System.Collections.Generic.List<Common.Common_GuildInfo>				guildList			= null;


			//构造函数样例
			public ZALSALIO_014_002_RetQueryGuildList()
			{
				//new & init value
				guildList			= new System.Collections.Generic.List<Common.Common_GuildInfo>();

			}

			public byte getMainOrder()
			{
				return 14;
			}
			public byte getSubOrder()
			{
				return 2;
			}

			//set&get
			public System.Collections.Generic.List<Common.Common_GuildInfo> getGuildList()
			{
				return guildList;
			}
			public void addGuildList(Common.Common_GuildInfo _guildList)
			{
				guildList.Add(_guildList);
			}

			public int GetBufSize()
			{
				int _buffSize = 0;
				// 2 bytes for the short count, then a 4-byte length plus the record's size for
				// each record. Two records of 40 and 50 bytes give 2 + 44 + 54 = 100, or 102 with
				// the header.
				_buffSize += 2;
				for (int i = 0; i < guildList.Count; ++i)
				{
					_buffSize += 4 + guildList[i].GetBufSize();
				}

				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    int _buffSize = 2;

				_buffSize += 2;
				for (int i = 0; i < guildList.Count; ++i)
				{
					_buffSize += 4 + guildList[i].GetBufSize();
				}

			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
				// The record count comes first; zero or a negative value reads nothing and leaves
				// the list unchanged.
				short guildListLen = _buf.getShort();

				for(int guildListIdx = 0; guildListIdx < guildListLen; guildListIdx ++)
				{
				    // A new record is created each time, so every list entry is a separate object.
				    Common.Common_GuildInfo guildList_Obj = new Common.Common_GuildInfo();
					int guildListObjLen = _buf.getInt();
					int guildListBeginPos = _buf.getCurPos();
					guildList_Obj.ReadUnzipBuf(_buf);
		            // Returns to the record's stated end before the next length prefix is read, so
		            // a record whose reader consumes a different number of bytes does not shift
		            // the next record.
		            _buf.setPosition(  guildListBeginPos + guildListObjLen);

					// Appended, so reading into a non-empty instance keeps its earlier records in
					// front.
					guildList.Add(guildList_Obj);
				}

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

				// The count is a 16-bit short, matching the 2 bytes in GetBufSize.
				_buf.putShort((short)guildList.Count);

				for ( int guildListIdx = 0 ; guildListIdx < guildList.Count; guildListIdx ++ )
				{
			        // Each record is sized again here, and that size has to equal the one
			        // GetBufSize added up, because the buffer was allocated from that earlier sum.
			        _buf.putInt(guildList[guildListIdx].GetBufSize());
					guildList[guildListIdx].PutUnzipBuf(_buf);
				}

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    // The size walks every record, so the list has to be complete before this call.
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(14);
			    _buf.put(2);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(14);
                _recBuf.put(2);

                PutUnzipBuf(_recBuf);

            }

		    /////////////////////////////////////////////////

		    public byte[] makePackage()
			{
				int _buffSize = this.GetBufSize();
				ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);
	
				this.PutUnzipBuf(_buf);

				return _buf.getBuf();
			}

			public void readPackage(byte[] _buf)
			{
                ALProtocolBuf _protocolBuf = new ALProtocolBuf(_buf);

                // The array has to begin at the 2-byte record count.
                ReadUnzipBuf(_protocolBuf);

			}

            public void readPackage(ALProtocolBuf _buf)
            {
                ReadUnzipBuf(_buf);
            }
		}
	}
}

namespace ZALSALIO
{
	namespace p014_GuildOp
	{
		/// <summary>
		/// Same body layout as the guild-list query reply; only sub order 3 in the full package
		/// tells the two apart.
		/// </summary>
		public class ZALSALIO_014_003_RetRequestJoinGuildList : _IALProtocolStructure
		{
			private			System.Collections.Generic.List<Common.Common_GuildInfo>				guildList			= null;


			//构造函数样例
			public ZALSALIO_014_003_RetRequestJoinGuildList()
			{
				//new & init value
				guildList			= new System.Collections.Generic.List<Common.Common_GuildInfo>();

			}

			public byte getMainOrder()
			{
				return 14;
			}
			public byte getSubOrder()
			{
				return 3;
			}

			//set&get
			public System.Collections.Generic.List<Common.Common_GuildInfo> getGuildList()
			{
				return guildList;
			}
			public void addGuildList(Common.Common_GuildInfo _guildList)
			{
				guildList.Add(_guildList);
			}

			public int GetBufSize()
			{
				int _buffSize = 0;
				// The count and per-record framing are identical to the 14/2 reply.
				_buffSize += 2;
				for (int i = 0; i < guildList.Count; ++i)
				{
					_buffSize += 4 + guildList[i].GetBufSize();
				}

				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    int _buffSize = 2;

				_buffSize += 2;
				for (int i = 0; i < guildList.Count; ++i)
				{
					_buffSize += 4 + guildList[i].GetBufSize();
				}

			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
				short guildListLen = _buf.getShort();

				for(int guildListIdx = 0; guildListIdx < guildListLen; guildListIdx ++)
				{
				    Common.Common_GuildInfo guildList_Obj = new Common.Common_GuildInfo();
					// Each record's length prefix is read before the record itself.
					int guildListObjLen = _buf.getInt();
					int guildListBeginPos = _buf.getCurPos();
					guildList_Obj.ReadUnzipBuf(_buf);
		            // Position is realigned on the prefix's end after each record, as in the query
		            // reply.
		            _buf.setPosition(  guildListBeginPos + guildListObjLen);

					guildList.Add(guildList_Obj);
				}

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

				_buf.putShort((short)guildList.Count);

				for ( int guildListIdx = 0 ; guildListIdx < guildList.Count; guildListIdx ++ )
				{
			        // The written prefix comes from GetBufSize, so the reader's jump depends on it
			        // matching PutUnzipBuf's actual output.
			        _buf.putInt(guildList[guildListIdx].GetBufSize());
					guildList[guildListIdx].PutUnzipBuf(_buf);
				}

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(14);
			    // Sub order 3 is the only byte that separates this package from a 14/2 package
			    // with the same guilds.
			    _buf.put(3);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(14);
                _recBuf.put(3);

                PutUnzipBuf(_recBuf);

            }

		    /////////////////////////////////////////////////

		    public byte[] makePackage()
			{
				int _buffSize = this.GetBufSize();
				ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);
	
				this.PutUnzipBuf(_buf);

				return _buf.getBuf();
			}

			public void readPackage(byte[] _buf)
			{
                ALProtocolBuf _protocolBuf = new ALProtocolBuf(_buf);

                ReadUnzipBuf(_protocolBuf);

			}

            public void readPackage(ALProtocolBuf _buf)
            {
                ReadUnzipBuf(_buf);
            }
		}
	}
}

namespace ZALSALIO
{
	namespace p014_GuildOp
	{
		/// <summary>
		/// Reply carrying only an errCode: a 4-byte body and a 6-byte full package.
		/// </summary>
		public class ZALSALIO_014_004_RetJoinGuild : _IALProtocolStructure
		{
			private			int				errCode			;


			//构造函数样例
			public ZALSALIO_014_004_RetJoinGuild()
			{
				//new & init value
				errCode			= 0		;

			}

			public byte getMainOrder()
			{
				return 14;
			}
			public byte getSubOrder()
			{
				return 4;
			}

			//set&get
			public int getErrCode()
			{
				return errCode;
			}
			public void setErrCode(int _errCode)
			{
				errCode = _errCode;
			}

			public int GetBufSize()
			{
				int _buffSize = 4;
				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    // 2 header bytes plus the 4-byte errCode.
			    int _buffSize = 2 + 4;
			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
	            errCode = _buf.getInt();

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

			    _buf.putInt(errCode);

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(14);
			    _buf.put(4);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            /// <summary>
            /// Writes 14, 4 and the errCode into the caller's buffer; a null buffer returns without
            /// writing.
            /// </summary>
            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(14);
                _recBuf.put(4);

                PutUnzipBuf(_recBuf);

            }

		    /////////////////////////////////////////////////

		    public byte[] makePackage()
			{
				int _buffSize = this.GetBufSize();
				ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);
	
				this.PutUnzipBuf(_buf);

				return _buf.getBuf();
			}

			public void readPackage(byte[] _buf)
			{
                ALProtocolBuf _protocolBuf = new ALProtocolBuf(_buf);

                ReadUnzipBuf(_protocolBuf);

			}

            public void readPackage(ALProtocolBuf _buf)
            {
                ReadUnzipBuf(_buf);
            }
		}
	}
}

namespace ZALSALIO
{
	namespace p014_GuildOp
	{
		/// <summary>
		/// Same 4-byte errCode body as the join reply; only sub order 5 differs.
		/// </summary>
		public class ZALSALIO_014_005_RetCancelJoinGuild : _IALProtocolStructure
		{
			private			int				errCode			;


			//构造函数样例
			public ZALSALIO_014_005_RetCancelJoinGuild()
			{
				//new & init value
				errCode			= 0		;

			}

			public byte getMainOrder()
			{
				return 14;
			}
			public byte getSubOrder()
			{
				return 5;
			}

			//set&get
			public int getErrCode()
			{
				return errCode;
			}
			public void setErrCode(int _errCode)
			{
				errCode = _errCode;
			}

			public int GetBufSize()
			{
				int _buffSize = 4;
				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    int _buffSize = 2 + 4;
			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
	            errCode = _buf.getInt();

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

			    _buf.putInt(errCode);

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    // 4 bytes for errCode plus 2 for the 14/5 header gives 6.
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(14);
			    _buf.put(5);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(14);
                _recBuf.put(5);

                PutUnzipBuf(_recBuf);

            }

		    /////////////////////////////////////////////////

		    public byte[] makePackage()
			{
				int _buffSize = this.GetBufSize();
				ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);
	
				this.PutUnzipBuf(_buf);

				return _buf.getBuf();
			}

			public void readPackage(byte[] _buf)
			{
                // The array has to hold only the errCode, without the order bytes.
                ALProtocolBuf _protocolBuf = new ALProtocolBuf(_buf);

                ReadUnzipBuf(_protocolBuf);

			}

            public void readPackage(ALProtocolBuf _buf)
            {
                ReadUnzipBuf(_buf);
            }
		}
	}
}

namespace ZALSALIO
{
	namespace p014_GuildOp
	{
		/// <summary>
		/// errCode-only reply under sub order 6, laid out like the join and cancel-join replies.
		/// </summary>
		public class ZALSALIO_014_006_RetCreateGuild : _IALProtocolStructure
		{
			private			int				errCode			;


			//构造函数样例
			public ZALSALIO_014_006_RetCreateGuild()
			{
				//new & init value
				errCode			= 0		;

			}

			public byte getMainOrder()
			{
				return 14;
			}
			public byte getSubOrder()
			{
				return 6;
			}

			//set&get
			public int getErrCode()
			{
				return errCode;
			}
			public void setErrCode(int _errCode)
			{
				errCode = _errCode;
			}

			public int GetBufSize()
			{
				int _buffSize = 4;
				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    int _buffSize = 2 + 4;
			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
	            errCode = _buf.getInt();

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

			    _buf.putInt(errCode);

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    // Allocates 6 bytes: the 14/6 header then the errCode.
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(14);
			    _buf.put(6);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(14);
                _recBuf.put(6);

                // The body is written right after the two order bytes, at the caller's buffer
                // position.
                PutUnzipBuf(_recBuf);

            }

		    /////////////////////////////////////////////////

		    public byte[] makePackage()
			{
				int _buffSize = this.GetBufSize();
				ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);
	
				this.PutUnzipBuf(_buf);

				return _buf.getBuf();
			}

			public void readPackage(byte[] _buf)
			{
                // Wraps the array and reads errCode from its first 4 bytes.
                ALProtocolBuf _protocolBuf = new ALProtocolBuf(_buf);

                ReadUnzipBuf(_protocolBuf);

			}

            public void readPackage(ALProtocolBuf _buf)
            {
                ReadUnzipBuf(_buf);
            }
		}
	}
}
