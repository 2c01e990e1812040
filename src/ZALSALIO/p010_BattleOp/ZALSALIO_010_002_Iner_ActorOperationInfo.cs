namespace ZALSALIO.p010_BattleOp
{
    /// <summary>
    /// @brief 战斗中操作信息
    /// </summary>
    public class ZALSALIO_010_002_Iner_ActorOperationInfo : PelneVia._IALProtocolStructure
    {

        /// <summary>
        /// Body is 13 bytes: a 4-byte int, a 1-byte flag and an 8-byte long, with no padding
        /// between them.
        /// </summary>
        private int operationId;                                                       /// 战斗操作CFG_ID
        /// <summary>
        /// Goes on the wire as a single byte, 0x01 for true and 0x00 for false.
        /// </summary>
        private bool isShareOp;                                                        /// 是否是分享操作
        private long operationBeginTime;                                               /// 操作开始时间
        public ZALSALIO_010_002_Iner_ActorOperationInfo()
        {
            operationId = 0;
            isShareOp = false;
            operationBeginTime = 0;
        }

        /// <summary>
        /// @brief 命令
        /// </summary>
        public byte getMainOrder()
        {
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
        /// @brief 战斗操作CFG_ID
        /// </summary>
        public int getOperationId()
        {
            return operationId;
        }

        /// <summary>
        /// @brief 战斗操作CFG_ID
        /// </summary>
        public void setOperationId(int _operationId)
        {
            operationId = _operationId;
        }

        /// <summary>
        /// @brief 是否是分享操作
        /// </summary>
        public bool getIsShareOp()
        {
            return isShareOp;
        }

        /// <summary>
        /// @brief 是否是分享操作
        /// </summary>
        public void setIsShareOp(bool _isShareOp)
        {
            isShareOp = _isShareOp;
        }

        /// <summary>
        /// @brief 操作开始时间
        /// </summary>
        public long getOperationBeginTime()
        {
            return operationBeginTime;
        }

        /// <summary>
        /// @brief 操作开始时间
        /// </summary>
        public void setOperationBeginTime(long _operationBeginTime)
        {
            operationBeginTime = _operationBeginTime;
        }

        /// <summary>
        /// @brief 协议序列化占用的缓冲大小, 不包括命令号和命令编码
        /// </summary>
        /// <returns></returns>
        public int GetBufSize()
        {
            int len = 0;
            len += 4;//operationId;
            // A bool takes one byte here, not four.
            len += 1;//isShareOp;
            len += 8;//operationBeginTime;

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
            operationId = _buf.getInt();
            // Any nonzero byte reads as true, so only 0x00 gives false.
            isShareOp = _buf.get() != 0;
            operationBeginTime = _buf.getLong();

        }

        /// <summary>
        /// @brief 向缓冲中序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putInt(operationId);
            // Only 0x01 or 0x00 is ever written for the flag.
            _buf.put(isShareOp ? (byte)0x01 : (byte)0x00);
            _buf.putLong(operationBeginTime);

        }

        /// <summary>
        /// @brief 序列化一个包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makeFullPackage()
        {
            // 13 + 2 = 15 bytes.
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
            // A null target writes nothing.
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
