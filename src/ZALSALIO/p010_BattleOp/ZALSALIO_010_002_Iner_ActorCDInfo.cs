namespace ZALSALIO.p010_BattleOp
{
    /// <summary>
    /// @brief 行动CD容器
    /// </summary>
    public class ZALSALIO_010_002_Iner_ActorCDInfo : PelneVia._IALProtocolStructure
    {

        /// <summary>
        /// Three longs give a fixed 24-byte body, or 26 bytes with the header.
        /// </summary>
        private long cdGroupId;                                                        /// CD组ID
        private long cdTotalTime;                                                      /// CD组总时间
        private long time;                                                             /// 已经过CD时间
        public ZALSALIO_010_002_Iner_ActorCDInfo()
        {
            cdGroupId = 0;
            cdTotalTime = 0;
            time = 0;
        }

        /// <summary>
        /// @brief 命令
        /// </summary>
        public byte getMainOrder()
        {
            // Zero order bytes. This record travels nested inside other messages.
            return 0x00;
        }

        /// <summary>
        /// @brief 命令编码
        /// </summary>
        /// <returns></returns>
        public byte getSubOrder()
        {
            return 0x00;
        }

        /// <summary>
        /// @brief CD组ID
        /// </summary>
        public long getCdGroupId()
        {
            return cdGroupId;
        }

        /// <summary>
        /// @brief CD组ID
        /// </summary>
        public void setCdGroupId(long _cdGroupId)
        {
            cdGroupId = _cdGroupId;
        }

        /// <summary>
        /// @brief CD组总时间
        /// </summary>
        public long getCdTotalTime()
        {
            return cdTotalTime;
        }

        /// <summary>
        /// @brief CD组总时间
        /// </summary>
        public void setCdTotalTime(long _cdTotalTime)
        {
            cdTotalTime = _cdTotalTime;
        }

        /// <summary>
        /// @brief 已经过CD时间
        /// </summary>
        public long getTime()
        {
            return time;
        }

        /// <summary>
        /// @brief 已经过CD时间
        /// </summary>
        public void setTime(long _time)
        {
            time = _time;
        }

        /// <summary>
        /// @brief 协议序列化占用的缓冲大小, 不包括命令号和命令编码
        /// </summary>
        /// <returns></returns>
        public int GetBufSize()
        {
            // 8+8+8 = 24, no variable-length parts.
            int len = 0;
            len += 8;//cdGroupId;
            len += 8;//cdTotalTime;
            len += 8;//time;

            return len;
        }

        /// <summary>
        /// @brief 协议序列化占用的带命令号和命令编码的包缓冲大小
        /// </summary>
        /// <returns></returns>
        public int GetFullPackBufSize()
        {
            int len = 0;
            len += GetBufSize();
            len += 2; //命令号和命令编码占2字节
            return len;
        }

        /// <summary>
        /// @brief 从缓冲中反序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            // Same order as PutUnzipBuf: group id, then total, then elapsed.
            cdGroupId = _buf.getLong();
            cdTotalTime = _buf.getLong();
            time = _buf.getLong();

        }

        /// <summary>
        /// @brief 向缓冲中序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(cdGroupId);
            _buf.putLong(cdTotalTime);
            _buf.putLong(time);

        }

        /// <summary>
        /// @brief 序列化一个包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makeFullPackage()
        {
            // 24 + 2 = 26 bytes.
            int bufLen = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufLen);

            buf.put(getMainOrder());//主命令号
            buf.put(getSubOrder());//子命令号 
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        /// <summary>
        /// @brief 把对象系列化到alProtocolStructPack对象中，如果alStructPack有数据的话则紧接着之后继续添加
        /// </summary>
        /// <param name="_recBuf">序列化进入的Pack</param>
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            // A null target is skipped without writing or raising an error.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put(getMainOrder());//主命令号
            _recBuf.put(getSubOrder());//子命令号 
            PutUnzipBuf(_recBuf);
        }

        /// <summary>
        /// @brief 序列化一个不包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makePackage()
        {
            int bufLen = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufLen);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        /// <summary>
        /// @brief 反序列化
        /// </summary>
        /// <param name="_buf"></param>
        public void readPackage(byte[] _buf)
        {
            // Expects header-less bytes.
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        /// <summary>
        /// @brief 反序列化
        /// </summary>
        /// <param name="_buf"></param>
        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
