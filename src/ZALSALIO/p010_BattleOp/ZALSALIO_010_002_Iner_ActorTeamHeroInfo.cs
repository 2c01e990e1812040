namespace ZALSALIO.p010_BattleOp
{
    /// <summary>
    /// @brief 战斗控制站英雄容器
    /// </summary>
    public class ZALSALIO_010_002_Iner_ActorTeamHeroInfo : PelneVia._IALProtocolStructure
    {

        /// <summary>
        /// Eight fixed fields give a 44-byte body: three longs (24) and five ints (20).
        /// </summary>
        private long actorId;                                                          /// Actor基础表ID
        private int actorLevel;                                                        /// Actor等级
        private int heroState;                                                         /// 英雄状态
        private long curStateStartTime;                                                /// 当前状态开始时间
        private long spValue;                                                          /// SP值
        /// <summary>
        /// The field's own comment gives this in seconds, unlike the other times on the wire here.
        /// It is also an int where they are longs.
        /// </summary>
        private int relieveTime;                                                       /// 复活时间（秒）
        private int reliveVIdx;                                                        /// 复活增量读取索引
        private int reliveV;                                                           /// 复活增量
        public ZALSALIO_010_002_Iner_ActorTeamHeroInfo()
        {
            actorId = 0;
            actorLevel = 0;
            heroState = 0;
            curStateStartTime = 0;
            spValue = 0;
            relieveTime = 0;
            reliveVIdx = 0;
            reliveV = 0;
        }

        /// <summary>
        /// @brief 命令
        /// </summary>
        public byte getMainOrder()
        {
            // Zero order bytes. This record travels nested.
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
        /// @brief Actor基础表ID
        /// </summary>
        public long getActorId()
        {
            return actorId;
        }

        /// <summary>
        /// @brief Actor基础表ID
        /// </summary>
        public void setActorId(long _actorId)
        {
            actorId = _actorId;
        }

        /// <summary>
        /// @brief Actor等级
        /// </summary>
        public int getActorLevel()
        {
            return actorLevel;
        }

        /// <summary>
        /// @brief Actor等级
        /// </summary>
        public void setActorLevel(int _actorLevel)
        {
            actorLevel = _actorLevel;
        }

        /// <summary>
        /// @brief 英雄状态
        /// </summary>
        public int getHeroState()
        {
            return heroState;
        }

        /// <summary>
        /// @brief 英雄状态
        /// </summary>
        public void setHeroState(int _heroState)
        {
            heroState = _heroState;
        }

        /// <summary>
        /// @brief 当前状态开始时间
        /// </summary>
        public long getCurStateStartTime()
        {
            return curStateStartTime;
        }

        /// <summary>
        /// @brief 当前状态开始时间
        /// </summary>
        public void setCurStateStartTime(long _curStateStartTime)
        {
            curStateStartTime = _curStateStartTime;
        }

        /// <summary>
        /// @brief SP值
        /// </summary>
        public long getSpValue()
        {
            return spValue;
        }

        /// <summary>
        /// @brief SP值
        /// </summary>
        public void setSpValue(long _spValue)
        {
            spValue = _spValue;
        }

        /// <summary>
        /// @brief 复活时间（秒）
        /// </summary>
        public int getRelieveTime()
        {
            return relieveTime;
        }

        /// <summary>
        /// @brief 复活时间（秒）
        /// </summary>
        public void setRelieveTime(int _relieveTime)
        {
            relieveTime = _relieveTime;
        }

        /// <summary>
        /// @brief 复活增量读取索引
        /// </summary>
        public int getReliveVIdx()
        {
            return reliveVIdx;
        }

        /// <summary>
        /// @brief 复活增量读取索引
        /// </summary>
        public void setReliveVIdx(int _reliveVIdx)
        {
            reliveVIdx = _reliveVIdx;
        }

        /// <summary>
        /// @brief 复活增量
        /// </summary>
        public int getReliveV()
        {
            return reliveV;
        }

        /// <summary>
        /// @brief 复活增量
        /// </summary>
        public void setReliveV(int _reliveV)
        {
            reliveV = _reliveV;
        }

        /// <summary>
        /// @brief 协议序列化占用的缓冲大小, 不包括命令号和命令编码
        /// </summary>
        /// <returns></returns>
        public int GetBufSize()
        {
            // 8+4+4+8+8+4+4+4 = 44.
            int len = 0;
            len += 8;//actorId;
            len += 4;//actorLevel;
            len += 4;//heroState;
            len += 8;//curStateStartTime;
            len += 8;//spValue;
            len += 4;//relieveTime;
            len += 4;//reliveVIdx;
            len += 4;//reliveV;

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
            // Reading order must mirror PutUnzipBuf. The ints and longs alternate, so a swapped
            // pair silently corrupts every later field.
            actorId = _buf.getLong();
            actorLevel = _buf.getInt();
            heroState = _buf.getInt();
            curStateStartTime = _buf.getLong();
            spValue = _buf.getLong();
            relieveTime = _buf.getInt();
            reliveVIdx = _buf.getInt();
            reliveV = _buf.getInt();

        }

        /// <summary>
        /// @brief 向缓冲中序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(actorId);
            _buf.putInt(actorLevel);
            _buf.putInt(heroState);
            _buf.putLong(curStateStartTime);
            _buf.putLong(spValue);
            _buf.putInt(relieveTime);
            _buf.putInt(reliveVIdx);
            _buf.putInt(reliveV);

        }

        /// <summary>
        /// @brief 序列化一个包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makeFullPackage()
        {
            // 44 + 2 = 46 bytes.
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
