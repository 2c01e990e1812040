namespace ZALSALIO.p010_BattleOp
{
    /// <summary>
    /// @brief actor 位移状态信息
    /// </summary>
    public class ZALSALIO_010_002_Iner_ActorPosStateInfo : PelneVia._IALProtocolStructure
    {

        /// <summary>
        /// The two positions are nested records, each preceded by a four-byte length of its own
        /// body, so a reader can skip past them.
        /// </summary>
        private Common.Common_MapPos centerPos;                                        /// 旋转中心点
        private long serialize;                                                        /// actor 唯一序列号
        private int state;                                                             /// 位移状态
        private long posBeginTimeMS;                                                   /// 起始时间
        private long posEndTimeMS;                                                     /// 终止时间
        private Common.Common_MapPos pos;                                              /// 状态位置
        private byte[] stateOtherInfo;                                                  /// 其他信息
        public ZALSALIO_010_002_Iner_ActorPosStateInfo()
        {
            // Both positions are created here rather than left null, because GetBufSize and
            // PutUnzipBuf call into them without checking. A null passed to setCenterPos or setPos
            // would fail there.
            centerPos = new Common.Common_MapPos();
            serialize = 0;
            state = 0;
            posBeginTimeMS = 0;
            posEndTimeMS = 0;
            pos = new Common.Common_MapPos();
            stateOtherInfo = null;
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
        /// @brief 旋转中心点
        /// </summary>
        public Common.Common_MapPos getCenterPos()
        {
            return centerPos;
        }

        /// <summary>
        /// @brief 旋转中心点
        /// </summary>
        public void setCenterPos(Common.Common_MapPos _centerPos)
        {
            centerPos = _centerPos;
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
        /// @brief 位移状态
        /// </summary>
        public int getState()
        {
            return state;
        }

        /// <summary>
        /// @brief 位移状态
        /// </summary>
        public void setState(int _state)
        {
            state = _state;
        }

        /// <summary>
        /// @brief 起始时间
        /// </summary>
        public long getPosBeginTimeMS()
        {
            return posBeginTimeMS;
        }

        /// <summary>
        /// @brief 起始时间
        /// </summary>
        public void setPosBeginTimeMS(long _posBeginTimeMS)
        {
            posBeginTimeMS = _posBeginTimeMS;
        }

        /// <summary>
        /// @brief 终止时间
        /// </summary>
        public long getPosEndTimeMS()
        {
            return posEndTimeMS;
        }

        /// <summary>
        /// @brief 终止时间
        /// </summary>
        public void setPosEndTimeMS(long _posEndTimeMS)
        {
            posEndTimeMS = _posEndTimeMS;
        }

        /// <summary>
        /// @brief 状态位置
        /// </summary>
        public Common.Common_MapPos getPos()
        {
            return pos;
        }

        /// <summary>
        /// @brief 状态位置
        /// </summary>
        public void setPos(Common.Common_MapPos _pos)
        {
            pos = _pos;
        }

        /// <summary>
        /// @brief 其他信息
        /// </summary>
        public byte[] getStateOtherInfo()
        {
            return stateOtherInfo;
        }

        /// <summary>
        /// @brief 其他信息
        /// </summary>
        public void setStateOtherInfo(byte[] _stateOtherInfo)
        {
            stateOtherInfo = _stateOtherInfo;
        }

        /// <summary>
        /// @brief 协议序列化占用的缓冲大小, 不包括命令号和命令编码
        /// </summary>
        /// <returns></returns>
        public int GetBufSize()
        {
            int len = 0;
            // Four bytes of length prefix plus the nested record's body size. If a position body
            // were 8 bytes, each position would add 12.
            len += 4 + centerPos.GetBufSize(); //centerPos
            len += 8;//serialize;
            len += 4;//state;
            len += 8;//posBeginTimeMS;
            len += 8;//posEndTimeMS;
            len += 4 + pos.GetBufSize(); //pos
            // Four-byte length prefix plus the payload. A null array still costs the four bytes.
            len += 4 + (stateOtherInfo == null ? 0 : stateOtherInfo.Length); //stateOtherInfo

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
            {
                // Reads the declared length, then after the nested read jumps to start plus
                // length. This keeps the stream aligned even if the nested record's actual read
                // size differs from the declared length.
                int tmpLen2 = _buf.getInt();
                int tmpPos = _buf.getCurPos();
                centerPos.ReadUnzipBuf(_buf);
                // The position is reset from the prefix, not from what ReadUnzipBuf consumed.
                _buf.setPosition(tmpPos + tmpLen2);
            }
            serialize = _buf.getLong();
            state = _buf.getInt();
            posBeginTimeMS = _buf.getLong();
            posEndTimeMS = _buf.getLong();
            {
                int tmpLen2 = _buf.getInt();
                int tmpPos = _buf.getCurPos();
                pos.ReadUnzipBuf(_buf);
                _buf.setPosition(tmpPos + tmpLen2);
            }
            // Read last, mirroring putByteBuffer in PutUnzipBuf.
            stateOtherInfo = _buf.getByteBuffer();

        }

        /// <summary>
        /// @brief 向缓冲中序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            // The prefix is taken from GetBufSize, so it must equal the bytes the nested
            // PutUnzipBuf actually writes.
            _buf.putInt(centerPos.GetBufSize());
            centerPos.PutUnzipBuf(_buf);
            _buf.putLong(serialize);
            _buf.putInt(state);
            _buf.putLong(posBeginTimeMS);
            _buf.putLong(posEndTimeMS);
            _buf.putInt(pos.GetBufSize());
            pos.PutUnzipBuf(_buf);
            _buf.putByteBuffer(stateOtherInfo);

        }

        /// <summary>
        /// @brief 序列化一个包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makeFullPackage()
        {
            // Body size plus the 2 header bytes.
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
