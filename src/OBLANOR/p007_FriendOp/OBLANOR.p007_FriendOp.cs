/*
 * Builds and parses the byte form of four outgoing requests in the main-order-7 group, one class
 * for each of sub orders 11 to 14. Each class keeps its values in private fields. PutUnzipBuf
 * writes them in a fixed order and ReadUnzipBuf reads them back in that same order. A full package
 * is a two-byte header (main order, then sub order) followed by that body, while makePackage
 * returns the body alone. makeFullPackage allocates exactly GetBufSize plus two bytes, so the size
 * methods must count exactly what PutUnzipBuf writes.
 */
using System;

namespace OBLANOR.p007_FriendOp
{
    //向服务器请求发送聊天消息
    public class OBLANOR_007_011_ReqSendFriendChat : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// Wire order is fuid, then content, then msgType, as PutUnzipBuf writes and ReadUnzipBuf
        /// reads. Adding or reordering a field means changing both of those and both size methods
        /// together.
        /// </summary>
        private long fuid; 
        private string content; 
        private Int32 msgType; 
        #region 其他方式
        public OBLANOR_007_011_ReqSendFriendChat()
        {
            fuid = (long)0; 
            // Starts as an empty string rather than null, so a request sent without calling
            // setContent still hands a string to GetStringBufSize and putString.
            content = string.Empty;
            msgType = (Int32)0; 
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 11;
        }

       public long getFuid()
        {
            return fuid;
        }

        public void setFuid(long _fuid)
        {
            fuid = _fuid;
        }
      public string getContent()
        {
            return content;
        }

        /// <summary>
        /// Stores the value as given, null included, with no length check; it reaches
        /// GetStringBufSize and putString unchanged.
        /// </summary>
        public void setContent(string _content)
        {
            content = _content;
        }
      public Int32 getMsgType()
        {
            return msgType;
        }

        public void setMsgType(Int32 _msgType)
        {
            msgType = _msgType;
        }
 
        /// <summary>
        /// Body size without the header: 8 bytes for fuid, the string's encoded size as
        /// ALProtocolCommon reports it, and 4 for msgType. That is 12 bytes plus the string part.
        /// </summary>
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(long);  
      iBufSize += PelneVia.ALProtocolCommon.GetStringBufSize(content); 
      iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        /// <summary>
        /// Adds the same three amounts as GetBufSize on top of the two header bytes, so it is
        /// always GetBufSize plus 2.
        /// </summary>
        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(long);  
            iBufSize += PelneVia.ALProtocolCommon.GetStringBufSize(content); 
            iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        /// <summary>
        /// Overwrites this object's fields in wire order. The buffer must already stand at the
        /// start of the body, past any main and sub order bytes.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             fuid = _buf.getLong(); 
            content = _buf.getString(); 
             msgType = _buf.getInt(); 
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(fuid); 
            _buf.putString(content); 
            _buf.putInt(msgType); 
        }

       
        /// <summary>
        /// Allocates exactly header plus body, then writes main order 7, sub order 11 and the body.
        /// GetBufSize therefore has to stay in step with PutUnzipBuf.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        /// <summary>
        /// Writes the header and body into a buffer the caller owns and has sized. A null buffer is
        /// ignored and nothing is written.
        /// </summary>
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        /// <summary>
        /// Body only, with no order bytes; this is the form readPackage expects.
        /// </summary>
        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        /// <summary>
        /// Wraps the array and reads fields straight from it, so the array should hold the body
        /// without the two header bytes, as makePackage returns it.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        /// <summary>
        /// Reads from a buffer the caller already holds, so several structures can be read one
        /// after another from the same buffer.
        /// </summary>
        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //向服务器请求设置当前聊天的好友
    public class OBLANOR_007_012_ReqSetCurrentChatFriend : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// A single 8-byte fuid, so the body is 8 bytes and the full package 10.
        /// </summary>
        private long fuid; 
        #region 其他方式
        public OBLANOR_007_012_ReqSetCurrentChatFriend()
        {
            fuid = (long)0; 
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 12;
        }

       public long getFuid()
        {
            return fuid;
        }

        public void setFuid(long _fuid)
        {
            fuid = _fuid;
        }

        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(long);  
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(long);  
            return iBufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             fuid = _buf.getLong(); 
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(fuid); 
        }

       
        /// <summary>
        /// Produces 10 bytes: 7, 12, then the 8-byte fuid.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //向服务器查询对方是否正准备接受请求
    public class OBLANOR_007_013_ReqIsApplying : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// Same layout as the sub-order-12 request: one 8-byte fuid, an 8-byte body and a 10-byte
        /// full package. Only the sub order differs.
        /// </summary>
        private long fuid; 
        #region 其他方式
        public OBLANOR_007_013_ReqIsApplying()
        {
            fuid = (long)0; 
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 13;
        }

       public long getFuid()
        {
            return fuid;
        }

        public void setFuid(long _fuid)
        {
            fuid = _fuid;
        }

        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(long);  
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(long);  
            return iBufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             fuid = _buf.getLong(); 
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(fuid); 
        }

       
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //向服务器请求最近玩过的游戏列表
    public class OBLANOR_007_014_ReqRecentGameList : PelneVia._IALProtocolStructure
    {
        #region 其他方式
        /// <summary>
        /// Carries no fields. The body is empty and a full package is just the two bytes 7 and 14.
        /// </summary>
        public OBLANOR_007_014_ReqRecentGameList()
        {
                    }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 14;
        }

       
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            return iBufSize;
        }

        /// <summary>
        /// Nothing to read, so no bytes are consumed from the buffer.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
        }

       
        /// <summary>
        /// Allocates 2 bytes and writes only the main and sub order, because PutUnzipBuf adds
        /// nothing.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
}
