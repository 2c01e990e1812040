namespace ZALSALIO.p010_BattleOp
{
    /// <summary>
    /// @brief 技能CD容器
    /// </summary>
    public class ZALSALIO_010_002_Iner_ActorSkillCDInfo : PelneVia._IALProtocolStructure
    {

        /// <summary>
        /// Fixed body of 36 bytes: four longs (32) plus the 4-byte level int.
        /// </summary>
        private long skillId;                                                          /// 技能ID
        private int level;                                                             /// 当前施放等级
        private long cdTotalTime;                                                      /// CD组总时间
        private long time;                                                             /// 已经过CD时间
        private long auraIntervalTickTime;                                             /// 光环技能间隔时间
        public ZALSALIO_010_002_Iner_ActorSkillCDInfo()
        {
            skillId = 0;
            level = 0;
            cdTotalTime = 0;
            time = 0;
            auraIntervalTickTime = 0;
        }

        /// <summary>
        /// @brief 命令
        /// </summary>
        public byte getMainOrder()
        {
            // Zero order bytes. This record is nested inside other messages.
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
        /// @brief 技能ID
        /// </summary>
        public long getSkillId()
        {
            return skillId;
        }

        /// <summary>
        /// @brief 技能ID
        /// </summary>
        public void setSkillId(long _skillId)
        {
            skillId = _skillId;
        }

        /// <summary>
        /// @brief 当前施放等级
        /// </summary>
        public int getLevel()
        {
            return level;
        }

        /// <summary>
        /// @brief 当前施放等级
        /// </summary>
        public void setLevel(int _level)
        {
            level = _level;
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
        /// @brief 光环技能间隔时间
        /// </summary>
        public long getAuraIntervalTickTime()
        {
            return auraIntervalTickTime;
        }

        /// <summary>
        /// @brief 光环技能间隔时间
        /// </summary>
        public void setAuraIntervalTickTime(long _auraIntervalTickTime)
        {
            auraIntervalTickTime = _auraIntervalTickTime;
        }

        /// <summary>
        /// @brief 协议序列化占用的缓冲大小, 不包括命令号和命令编码
        /// </summary>
        /// <returns></returns>
        public int GetBufSize()
        {
            // 8+4+8+8+8 = 36.
            int len = 0;
            len += 8;//skillId;
            len += 4;//level;
            len += 8;//cdTotalTime;
            len += 8;//time;
            len += 8;//auraIntervalTickTime;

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
            // Level is an int between two longs. Order and widths must match PutUnzipBuf exactly.
            skillId = _buf.getLong();
            level = _buf.getInt();
            cdTotalTime = _buf.getLong();
            time = _buf.getLong();
            auraIntervalTickTime = _buf.getLong();

        }

        /// <summary>
        /// @brief 向缓冲中序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(skillId);
            _buf.putInt(level);
            _buf.putLong(cdTotalTime);
            _buf.putLong(time);
            _buf.putLong(auraIntervalTickTime);

        }

        /// <summary>
        /// @brief 序列化一个包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makeFullPackage()
        {
            // 36 + 2 = 38 bytes.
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
