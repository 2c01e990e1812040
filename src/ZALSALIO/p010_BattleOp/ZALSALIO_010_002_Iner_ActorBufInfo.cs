namespace ZALSALIO.p010_BattleOp
{
    /// <summary>
    /// @brief 作用状态信息
    /// </summary>
    public class ZALSALIO_010_002_Iner_ActorBufInfo : PelneVia._IALProtocolStructure
    {

        /// <summary>
        /// Eleven fixed-width fields with no variable parts, so the body is always 72 bytes: eight
        /// longs (64) and four ints (16) would be 80, but the order is six longs, three ints, one
        /// long and one int, which gives 48+12+8+4 = 72.
        /// </summary>
        private long serialize;                                                        /// actor 唯一序列号
        private long bufId;                                                            /// 状态ID
        private long casterSid;                                                        /// 施放者ID
        private long currentTime;                                                      /// 已持续时间
        private long durationTime;                                                     /// 总时间
        private long intervalTime;                                                     /// 间隔时间
        private int intervalCount;                                                     /// 间隔次数
        private int triggerCount;                                                      /// 已触发次数
        private int layer;                                                             /// 叠层数量
        private long shield;                                                           /// 护盾数值
        /// <summary>
        /// The field's own comment says it is only meaningful for shield effects, yet it is
        /// serialized for every record, so its four bytes are always present.
        /// </summary>
        private int parryCount;                                                        /// 当前格挡次数，只有护盾buff才记录   
        public ZALSALIO_010_002_Iner_ActorBufInfo()
        {
            serialize = 0;
            bufId = 0;
            casterSid = 0;
            currentTime = 0;
            durationTime = 0;
            intervalTime = 0;
            intervalCount = 0;
            triggerCount = 0;
            layer = 0;
            shield = 0;
            parryCount = 0;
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
        /// @brief 状态ID
        /// </summary>
        public long getBufId()
        {
            return bufId;
        }

        /// <summary>
        /// @brief 状态ID
        /// </summary>
        public void setBufId(long _bufId)
        {
            bufId = _bufId;
        }

        /// <summary>
        /// @brief 施放者ID
        /// </summary>
        public long getCasterSid()
        {
            return casterSid;
        }

        /// <summary>
        /// @brief 施放者ID
        /// </summary>
        public void setCasterSid(long _casterSid)
        {
            casterSid = _casterSid;
        }

        /// <summary>
        /// @brief 已持续时间
        /// </summary>
        public long getCurrentTime()
        {
            return currentTime;
        }

        /// <summary>
        /// @brief 已持续时间
        /// </summary>
        public void setCurrentTime(long _currentTime)
        {
            currentTime = _currentTime;
        }

        /// <summary>
        /// @brief 总时间
        /// </summary>
        public long getDurationTime()
        {
            return durationTime;
        }

        /// <summary>
        /// @brief 总时间
        /// </summary>
        public void setDurationTime(long _durationTime)
        {
            durationTime = _durationTime;
        }

        /// <summary>
        /// @brief 间隔时间
        /// </summary>
        public long getIntervalTime()
        {
            return intervalTime;
        }

        /// <summary>
        /// @brief 间隔时间
        /// </summary>
        public void setIntervalTime(long _intervalTime)
        {
            intervalTime = _intervalTime;
        }

        /// <summary>
        /// @brief 间隔次数
        /// </summary>
        public int getIntervalCount()
        {
            return intervalCount;
        }

        /// <summary>
        /// @brief 间隔次数
        /// </summary>
        public void setIntervalCount(int _intervalCount)
        {
            intervalCount = _intervalCount;
        }

        /// <summary>
        /// @brief 已触发次数
        /// </summary>
        public int getTriggerCount()
        {
            return triggerCount;
        }

        /// <summary>
        /// @brief 已触发次数
        /// </summary>
        public void setTriggerCount(int _triggerCount)
        {
            triggerCount = _triggerCount;
        }

        /// <summary>
        /// @brief 叠层数量
        /// </summary>
        public int getLayer()
        {
            return layer;
        }

        /// <summary>
        /// @brief 叠层数量
        /// </summary>
        public void setLayer(int _layer)
        {
            layer = _layer;
        }

        /// <summary>
        /// @brief 护盾数值
        /// </summary>
        public long getShield()
        {
            return shield;
        }

        /// <summary>
        /// @brief 护盾数值
        /// </summary>
        public void setShield(long _shield)
        {
            shield = _shield;
        }

        /// <summary>
        /// @brief 当前格挡次数，只有护盾buff才记录   
        /// </summary>
        public int getParryCount()
        {
            return parryCount;
        }

        /// <summary>
        /// @brief 当前格挡次数，只有护盾buff才记录   
        /// </summary>
        public void setParryCount(int _parryCount)
        {
            parryCount = _parryCount;
        }

        /// <summary>
        /// @brief 协议序列化占用的缓冲大小, 不包括命令号和命令编码
        /// </summary>
        /// <returns></returns>
        public int GetBufSize()
        {
            // Fixed total of 72 bytes: serialize, bufId, casterSid, currentTime, durationTime and
            // intervalTime are 6×8 = 48, the three ints are 12, shield is 8 and parryCount is 4.
            int len = 0;
            len += 8;//serialize;
            len += 8;//bufId;
            len += 8;//casterSid;
            len += 8;//currentTime;
            len += 8;//durationTime;
            len += 8;//intervalTime;
            len += 4;//intervalCount;
            len += 4;//triggerCount;
            len += 4;//layer;
            len += 8;//shield;
            len += 4;//parryCount;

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
            // Reading order must match PutUnzipBuf field for field. In particular shield, a long,
            // sits between two ints, so swapping types or positions shifts every later byte.
            serialize = _buf.getLong();
            bufId = _buf.getLong();
            casterSid = _buf.getLong();
            currentTime = _buf.getLong();
            durationTime = _buf.getLong();
            intervalTime = _buf.getLong();
            intervalCount = _buf.getInt();
            triggerCount = _buf.getInt();
            layer = _buf.getInt();
            shield = _buf.getLong();
            parryCount = _buf.getInt();

        }

        /// <summary>
        /// @brief 向缓冲中序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            // Any new field must be added here, in ReadUnzipBuf and in GetBufSize at the same
            // position.
            _buf.putLong(serialize);
            _buf.putLong(bufId);
            _buf.putLong(casterSid);
            _buf.putLong(currentTime);
            _buf.putLong(durationTime);
            _buf.putLong(intervalTime);
            _buf.putInt(intervalCount);
            _buf.putInt(triggerCount);
            _buf.putInt(layer);
            _buf.putLong(shield);
            _buf.putInt(parryCount);

        }

        /// <summary>
        /// @brief 序列化一个包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makeFullPackage()
        {
            // A full package is 74 bytes: the 72-byte body plus the 2-byte header.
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
            // Expects a body without the header.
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
