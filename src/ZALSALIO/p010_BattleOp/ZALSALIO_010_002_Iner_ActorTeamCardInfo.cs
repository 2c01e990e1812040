/*
 * Holds one card entry's deployment state (counts, production and recycle timing) and moves it to
 * and from a PelneVia.ALProtocolBuf in a fixed field order. GetBufSize sizes the body, PutUnzipBuf
 * writes it and ReadUnzipBuf reads it in the same order, so all three must change together.
 * makeFullPackage puts the two order bytes (both 0x00 here) before the body, and makePackage
 * writes the body alone. readPackage reads only the body, so a caller holding a full package must
 * consume the two order bytes first. The recycle list is the only variable-length part: a 16-bit
 * count followed by 8 bytes per entry.
 */
using System;
using System.Collections.Generic;

namespace ZALSALIO.p010_BattleOp
{
    /// <summary>
    /// @brief 战斗控制站卡牌容器
    /// </summary>
    public class ZALSALIO_010_002_Iner_ActorTeamCardInfo : PelneVia._IALProtocolStructure
    {

        private long actorId;                                                          /// Actor基础表ID
        private int actorLevel;                                                        /// Actor等级
        private int haveCount;                                                         /// 可部署数量
        private int produceCount;                                                      /// 生产中的队列数量
        /// <summary>
        /// Created in the constructor and never replaced. It grows only through addRecycleTimeList
        /// and ReadUnzipBuf, and the getter hands out this same instance.
        /// </summary>
        private List<long> recycleTimeList;                                            /// 回收中的时间列表
        private long produceTime;                                                      /// 生产已经过的时间
        private bool inProduce;                                                        /// 是否在生产状态
        private long recycleTime;                                                      /// 回收的总时间
        private bool inRecycle;                                                        /// 是否在回收状态
        public ZALSALIO_010_002_Iner_ActorTeamCardInfo()
        {
            actorId = 0;
            actorLevel = 0;
            haveCount = 0;
            produceCount = 0;
            // Built here so GetBufSize, PutUnzipBuf and the add calls can use Count and Add
            // without a null check.
            recycleTimeList = new List<long>();
            produceTime = 0;
            inProduce = false;
            recycleTime = 0;
            inRecycle = false;
        }

        /// <summary>
        /// @brief 命令
        /// </summary>
        public byte getMainOrder()
        {
            // Main and sub order are both 0x00; these are the two bytes makeFullPackage writes
            // before the body.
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
        /// @brief 可部署数量
        /// </summary>
        public int getHaveCount()
        {
            return haveCount;
        }

        /// <summary>
        /// @brief 可部署数量
        /// </summary>
        public void setHaveCount(int _haveCount)
        {
            haveCount = _haveCount;
        }

        /// <summary>
        /// @brief 生产中的队列数量
        /// </summary>
        public int getProduceCount()
        {
            return produceCount;
        }

        /// <summary>
        /// @brief 生产中的队列数量
        /// </summary>
        public void setProduceCount(int _produceCount)
        {
            produceCount = _produceCount;
        }

        /// <summary>
        /// @brief 回收中的时间列表
        /// </summary>
        public List<long> getRecycleTimeList()
        {
            // Returns the live list, not a copy, so adding to or clearing it through this
            // reference changes what is serialized next.
            return recycleTimeList;
        }

        /// <summary>
        /// @brief 回收中的时间列表
        /// </summary>
        public void addRecycleTimeList(long _recycleTimeList)
        {
            // Appends only; duplicates are kept and list order is the order the entries are
            // written on the wire.
            recycleTimeList.Add(_recycleTimeList);
        }

        /// <summary>
        /// @brief 生产已经过的时间
        /// </summary>
        public long getProduceTime()
        {
            return produceTime;
        }

        /// <summary>
        /// @brief 生产已经过的时间
        /// </summary>
        public void setProduceTime(long _produceTime)
        {
            produceTime = _produceTime;
        }

        /// <summary>
        /// @brief 是否在生产状态
        /// </summary>
        public bool getInProduce()
        {
            return inProduce;
        }

        /// <summary>
        /// @brief 是否在生产状态
        /// </summary>
        public void setInProduce(bool _inProduce)
        {
            inProduce = _inProduce;
        }

        /// <summary>
        /// @brief 回收的总时间
        /// </summary>
        public long getRecycleTime()
        {
            return recycleTime;
        }

        /// <summary>
        /// @brief 回收的总时间
        /// </summary>
        public void setRecycleTime(long _recycleTime)
        {
            recycleTime = _recycleTime;
        }

        /// <summary>
        /// @brief 是否在回收状态
        /// </summary>
        public bool getInRecycle()
        {
            return inRecycle;
        }

        /// <summary>
        /// @brief 是否在回收状态
        /// </summary>
        public void setInRecycle(bool _inRecycle)
        {
            inRecycle = _inRecycle;
        }

        /// <summary>
        /// @brief 协议序列化占用的缓冲大小, 不包括命令号和命令编码
        /// </summary>
        /// <returns></returns>
        public int GetBufSize()
        {
            int len = 0;
            len += 8;//actorId;
            len += 4;//actorLevel;
            len += 4;//haveCount;
            len += 4;//produceCount;
            // The 2-byte count plus 8 bytes per entry. With three entries this is 2 + 24 = 26, and
            // the whole body is 8+4+4+4+26+8+1+8+1 = 64 bytes; with an empty list the body is 40.
            len += 2 + 8 * (recycleTimeList.Count);//recycleTimeList
            len += 8;//produceTime;
            // Each bool takes one byte, matching the 0x01/0x00 byte that PutUnzipBuf writes.
            len += 1;//inProduce;
            len += 8;//recycleTime;
            len += 1;//inRecycle;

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
            // Adds the main and sub order bytes; for example, an empty recycle list gives 40 + 2 =
            // 42.
            len += 2; //命令号和命令编码占2字节
            return len;
        }

        /// <summary>
        /// @brief 从缓冲中反序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            actorId = _buf.getLong();
            actorLevel = _buf.getInt();
            haveCount = _buf.getInt();
            produceCount = _buf.getInt();
            {
                // The count is read as a signed 16-bit value, and the loop reads that many 8-byte
                // values; a negative count reads none.
                short tmpLen = _buf.getShort();
                for (int tmp1 = 0; tmp1 < tmpLen; ++tmp1)
                {
                    long tmp0 = 0;
                    tmp0 = _buf.getLong();
                    // Appends to whatever the list already holds, without clearing it first.
                    // Reading into an object that already has entries keeps the old ones ahead of
                    // the decoded ones.
                    recycleTimeList.Add(tmp0);
                }
            }
            produceTime = _buf.getLong();
            // Any nonzero byte reads as true; only 0 gives false.
            inProduce = _buf.get() != 0;
            recycleTime = _buf.getLong();
            inRecycle = _buf.get() != 0;

        }

        /// <summary>
        /// @brief 向缓冲中序列化数据， 不包括命令号和命令编码
        /// </summary>
        /// <param name="_buf">缓冲</param>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(actorId);
            _buf.putInt(actorLevel);
            _buf.putInt(haveCount);
            _buf.putInt(produceCount);
            // The count goes in as 16 bits ahead of the entries; ReadUnzipBuf relies on it to know
            // how many 8-byte values follow.
            _buf.putShort((short)recycleTimeList.Count);
            for (int tmp0 = 0; tmp0 < recycleTimeList.Count; ++tmp0)
            {
                _buf.putLong(recycleTimeList[tmp0]);
            }
            _buf.putLong(produceTime);
            _buf.put(inProduce ? (byte)0x01 : (byte)0x00);
            _buf.putLong(recycleTime);
            _buf.put(inRecycle ? (byte)0x01 : (byte)0x00);

        }

        /// <summary>
        /// @brief 序列化一个包含命令号和指令编码的缓冲
        /// </summary>
        /// <returns></returns>
        public byte[] makeFullPackage()
        {
            // Sized to exactly the body plus the two order bytes, which is what the writes below
            // fill.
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
            // A null target writes nothing and returns without any signal.
            if (_recBuf == null)
            {
                return;
            }

            // Writes at the target buffer's current position, after any data it already holds, so
            // several structures can be packed one after another into one buffer.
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
            // Body only, with no order bytes; this is the form readPackage expects.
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
            // The array must start with the body itself, because ReadUnzipBuf reads actorId first
            // and never skips order bytes.
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        /// <summary>
        /// @brief 反序列化
        /// </summary>
        /// <param name="_buf"></param>
        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            // Reads from the buffer as given, so several structures written back to back can be
            // read in sequence from one buffer.
            ReadUnzipBuf(_buf);
        }

    }
}
