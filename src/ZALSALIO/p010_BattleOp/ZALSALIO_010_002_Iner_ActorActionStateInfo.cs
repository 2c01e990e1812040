namespace ZALSALIO.p010_BattleOp
{
    /// <summary>
    /// @brief 战斗基础Actor行为状态信息
    /// </summary>
    public class ZALSALIO_010_002_Iner_ActorActionStateInfo : PelneVia._IALProtocolStructure
    {

        /// <summary>
        /// The four fields are written and read in declaration order. GetBufSize, PutUnzipBuf and
        /// ReadUnzipBuf must all change together, or every later field is read at the wrong offset.
        /// </summary>
        private long serialize;                                                        /// actor 唯一序列号
        private long beginTime;                                                        /// 状态开始时间
        private int state;                                                             /// 行为状态
        /// <summary>
        /// Stays null until set or read. A null array still costs four bytes on the wire, because
        /// GetBufSize counts the length prefix whatever the contents.
        /// </summary>
        private byte[] stateInfo;                                                       /// 具体状态数据
        public ZALSALIO_010_002_Iner_ActorActionStateInfo()
        {
            serialize = 0;
            beginTime = 0;
            state = 0;
            stateInfo = null;
        }

        /// <summary>
        /// @brief 命令
        /// </summary>
        public byte getMainOrder()
        {
            // Zero because this record is only carried inside other messages. A full package from
            // it carries a header of two zero bytes.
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
        /// @brief actor 唯一序列号
        /// </summary>
        public long getSerialize()
        {
            return serialize;
        }

        /// <summary>
        /// @brief actor 唯一序列号
        /// </summary>
        public void setSerialize(long _serialize)
        {
            serialize = _serialize;
        }

        /// <summary>
        /// @brief 状态开始时间
        /// </summary>
        public long getBeginTime()
        {
            return beginTime;
        }

        /// <summary>
        /// @brief 状态开始时间
        /// </summary>
        public void setBeginTime(long _beginTime)
        {
            beginTime = _beginTime;
        }

        /// <summary>
        /// @brief 行为状态
        /// </summary>
        public int getState()
        {
            return state;
        }

        /// <summary>
        /// @brief 行为状态
        /// </summary>
        public void setState(int _state)
        {
            state = _state;
        }

        /// <summary>
        /// @brief 具体状态数据
        /// </summary>
        public byte[] getStateInfo()
        {
            return stateInfo;
        }

        /// <summary>
        /// @brief 具体状态数据
        /// </summary>
        public void setStateInfo(byte[] _stateInfo)
        {
            stateInfo = _stateInfo;
        }

        /// <summary>
        /// @brief 协议序列化占用的缓冲大小, 不包括命令号和命令编码
        /// </summary>
        /// <returns></returns>
        public int GetBufSize()
        {
            int len = 0;
            len += 8;//serialize;
            len += 8;//beginTime;
            len += 4;//state;
            // Four bytes of length prefix plus the payload. With a 10-byte stateInfo this line
            // adds 14, and the whole record is 8+8+4+14 = 34 bytes.
            len += 4 + (stateInfo == null ? 0 : stateInfo.Length); //stateInfo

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
            // One byte for the main order and one for the sub order, as written by
            // makeFullPackage.
            len += 2; //命令号和命令编码占2字节
            return len;
        }

        /// <summary>
        /// @brief 从缓冲中反序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            serialize = _buf.getLong();
            beginTime = _buf.getLong();
            state = _buf.getInt();
            // Must stay last, to mirror PutUnzipBuf, where putByteBuffer writes the length prefix
            // and then the bytes.
            stateInfo = _buf.getByteBuffer();

        }

        /// <summary>
        /// @brief 向缓冲中序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(serialize);
            _buf.putLong(beginTime);
            _buf.putInt(state);
            _buf.putByteBuffer(stateInfo);

        }

        /// <summary>
        /// @brief 序列化一个包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makeFullPackage()
        {
            // Same value as GetFullPackBufSize. The buffer is sized exactly, so any size mismatch
            // shows up as a short or overlong write.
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
            // A null target is silently ignored, so nothing is written and no error is raised.
            if (_recBuf == null)
            {
                return;
            }

            // Appends at the target's current position, so several records can be packed one after
            // another into one buffer.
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
            // Expects bytes without the two-byte header, such as the output of makePackage, not of
            // makeFullPackage.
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
