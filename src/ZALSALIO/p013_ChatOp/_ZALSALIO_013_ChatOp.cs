/*
 * Defines the chat replies and the notification of protocol group 13, each converting its fields
 * to a byte body and back through an ALProtocolBuf. Every class follows the same pattern.
 * GetBufSize adds up the fixed field widths plus any variable parts, PutUnzipBuf writes the fields
 * in declaration order, and ReadUnzipBuf reads them back in that same order. The package helpers
 * either put the two order bytes (13, then the sub order) before the body or return the bare body.
 * The two quick-message replies encode their id list as a 2-byte count followed by 8 bytes per id.
 */
using UnityEngine;
using System.Collections.Generic;
using PelneVia;

////聊天///////////////////////////////////////////////
//队伍聊天
namespace ZALSALIO
{
	namespace p013_ChatOp
	{
		public class ZALSALIO_013_001_RetTeamChat : _IALProtocolStructure
		{
			private			int				errCode				;


			//构造函数样例
			public ZALSALIO_013_001_RetTeamChat()
			{
				//new & init value
				errCode				= 0		;

			}

			public byte getMainOrder()
			{
				return 13;
			}
			public byte getSubOrder()
			{
				return 1;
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
				// The body is only the 4-byte errCode.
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
			    // GetBufSize plus 2 for the 13/1 header gives 6 bytes, the same as
			    // GetFullPackBufSize.
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(13);
			    _buf.put(1);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            /// <summary>
            /// Appends the header and body at the current position of the caller's buffer and does
            /// not check the space left; a null buffer makes this a no-op.
            /// </summary>
            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(13);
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
                // The array has to hold only the body, starting at errCode; bytes made by
                // makeFullPackage would need their two header bytes skipped first.
                ALProtocolBuf _protocolBuf = new ALProtocolBuf(_buf);

                ReadUnzipBuf(_protocolBuf);

			}

            /// <summary>
            /// Reads from the buffer's current position, so any header must already have been
            /// consumed by the caller.
            /// </summary>
            public void readPackage(ALProtocolBuf _buf)
            {
                ReadUnzipBuf(_buf);
            }
		}

		public class ZALSALIO_013_011_OnTeamChatNotify : _IALProtocolStructure
		{
			private			long				uid						;
			private			int				location				;
			private			int				type					;
			private			string				text					;


			//构造函数
			public ZALSALIO_013_011_OnTeamChatNotify()
			{
				//初始化
				uid						= 0		;
				location				= 0		;
				type					= 0		;
				// text starts as string.Empty, so a notification built without setText serializes
				// an empty string.
				text					= string.Empty		;

			}

			public byte getMainOrder()
			{
				return 13;
			}
			public byte getSubOrder()
			{
				return 11;
			}

			/// <summary>
			/// 设置和返回
			/// </summary>
			///<param name="_uid">玩家ID</param>
			public long getUid()
			{
				return uid;
			}
			public void setUid(long _uid)
			{
				uid = _uid;
			}
			/// <summary>
			/// 设置和返回
			/// </summary>
			public int getLocation()
			{
				return location;
			}
			public void setLocation(int _location)
			{
				location = _location;
			}
			/// <summary>
			/// 设置和返回
			/// </summary>
			///<param name="_type">队伍(频道)类型</param>
			public int getType()
			{
				return type;
			}
			public void setType(int _type)
			{
				type = _type;
			}
			/// <summary>
			/// 设置和返回
			/// </summary>
			///<param name="_text">聊天文本</param>
			public string getText()
			{
				return text;
			}
			public void setText(string _text)
			{
				text = _text;
			}

			public int GetBufSize()
			{
				int _buffSize = 16;
				// 16 covers uid (8) plus location and type (4 each). The text adds whatever
				// ALProtocolCommon.GetStringBufSize reports for it, and that must equal what
				// putString writes, because makePackage allocates exactly this total.
				_buffSize += ALProtocolCommon.GetStringBufSize(text);
				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    int _buffSize = 2 + 16;
				// Same sum as GetBufSize plus the 2 header bytes.
				_buffSize += ALProtocolCommon.GetStringBufSize(text);
			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
	            // The order is long, int, int, then string, mirroring PutUnzipBuf; swapping any
	            // two would misread every field after them.
	            uid = _buf.getLong();
	            location = _buf.getInt();
	            type = _buf.getInt();
	            text = _buf.getString();
		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

			    _buf.putLong(uid);

			    _buf.putInt(location);

			    _buf.putInt(type);

			    // The string goes last, so the fixed-width fields always sit at the same offsets
			    // at the start of the body.
			    _buf.putString(text);

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    // GetBufSize is recomputed from the current text here, so setText must come before
			    // this call for the buffer to be sized for the right string.
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(13);
			    _buf.put(11);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(13);
                _recBuf.put(11);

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

		public class ZALSALIO_013_020_RetBattleQuickMessageInfo : _IALProtocolStructure
		{
			/// <summary>
			/// The constructor replaces this null with an empty list, so the list is present on
			/// every new instance.
			/// </summary>
			private			System.Collections.Generic.List<long>				idList			= null;


			//构造函数样例
			public ZALSALIO_013_020_RetBattleQuickMessageInfo()
			{
				//new & init value
				idList			= new System.Collections.Generic.List<long>();

			}

			public byte getMainOrder()
			{
				return 13;
			}
			public byte getSubOrder()
			{
				return 20;
			}

			//set&get
			public System.Collections.Generic.List<long> getIdList()
			{
				// Returns the live list itself, so ids a caller adds or removes through it change
				// what PutUnzipBuf writes next.
				return idList;
			}
			public void addIdList(long _idList)
			{
				idList.Add(_idList);
			}

			public int GetBufSize()
			{
				int _buffSize = 0;
				// 2 bytes for the short count plus 8 per id: with 3 ids that gives 2 + 24 = 26,
				// and makeFullPackage then allocates 28.
				_buffSize += 2 + idList.Count * 8;

				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    int _buffSize = 2;

				_buffSize += 2 + idList.Count * 8;

			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
				// The count comes first; zero or a negative value skips the loop and leaves the
				// list as it was.
				short idListLen = _buf.getShort();

				for(int idListIdx = 0; idListIdx < idListLen; idListIdx ++)
				{
				    long idList_Obj = 0;

					idList_Obj = _buf.getLong();

					// Ids are appended, so reading into an instance that already holds ids keeps
					// the old ones in front of the decoded ones.
					idList.Add(idList_Obj);
				}

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

				// The count goes out as a 16-bit short, matching the 2 bytes reserved in
				// GetBufSize and the getShort in ReadUnzipBuf.
				_buf.putShort((short)idList.Count);

				for ( int idListIdx = 0 ; idListIdx < idList.Count; idListIdx ++ )
				{
					// Ids are written in list order, and the reader appends them in the same
					// order, so their positions survive a round trip.
					_buf.putLong(idList[idListIdx]);
				}

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(13);
			    _buf.put(20);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            /// <summary>
            /// Writes the 13/20 header and then the body into the caller's buffer without checking
            /// its size; a null buffer returns at once.
            /// </summary>
            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(13);
                _recBuf.put(20);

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

			/// <summary>
			/// The array has to begin at the 2-byte count, not at the order bytes.
			/// </summary>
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

		public class ZALSALIO_013_021_RetChangeBattleQuickMessageInfo : _IALProtocolStructure
		{
			private			int				errCode						;
			private			System.Collections.Generic.List<long>				idList				= null;


			//构造函数样例
			public ZALSALIO_013_021_RetChangeBattleQuickMessageInfo()
			{
				//new & init value
				errCode						= 0		;
				// A fresh empty list, so an unset reply encodes as errCode followed by a zero
				// count.
				idList			= new System.Collections.Generic.List<long>();

			}

			public byte getMainOrder()
			{
				return 13;
			}
			public byte getSubOrder()
			{
				return 21;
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
			/// <summary>
			/// Returns the live list; changes made through it affect the next PutUnzipBuf.
			/// </summary>
			public System.Collections.Generic.List<long> getIdList()
			{
				return idList;
			}
			public void addIdList(long _idList)
			{
				idList.Add(_idList);
			}

			public int GetBufSize()
			{
				int _buffSize = 4;
				// 4 for errCode, 2 for the count and 8 per id: 3 ids give 4 + 2 + 24 = 30 bytes,
				// or 32 with the header.
				_buffSize += 2 + idList.Count * 8;

				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    int _buffSize = 2 + 4;

				_buffSize += 2 + idList.Count * 8;

			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
	            // errCode comes before the list in the body, so it is read before the count.
	            errCode = _buf.getInt();

				// A count of zero or less reads no ids.
				short idListLen = _buf.getShort();

				for(int idListIdx = 0; idListIdx < idListLen; idListIdx ++)
				{
				    long idList_Obj = 0;

					idList_Obj = _buf.getLong();

					// Appended to the existing list, as in the quick-message info reply.
					idList.Add(idList_Obj);
				}

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

			    // errCode first, then the count, then the ids, which is the exact order
			    // ReadUnzipBuf expects.
			    _buf.putInt(errCode);

				_buf.putShort((short)idList.Count);

				for ( int idListIdx = 0 ; idListIdx < idList.Count; idListIdx ++ )
				{
					_buf.putLong(idList[idListIdx]);
				}

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    // Allocation follows the current list length, so all ids must be added before this
			    // call.
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(13);
			    _buf.put(21);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(13);
                _recBuf.put(21);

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
