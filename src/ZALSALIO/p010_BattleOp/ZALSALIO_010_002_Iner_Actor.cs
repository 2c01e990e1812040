/*
 * Defines the wire structures for a battle actor and its AI state; each one sizes, writes and
 * reads itself through ALProtocolBuf in a fixed field order. The actor nests the AI info, which
 * nests a path info holding a list of map positions; the actor also carries a list of key/value AI
 * pairs. Sizes are built bottom-up: children whose size can vary report it through their own
 * GetBufSize, and fixed-size parts are folded into constants. Every nested structure is written
 * behind a four-byte length prefix and every list behind a two-byte count. PutUnzipBuf and
 * ReadUnzipBuf must visit fields in exactly the same order, and the package helpers wrap them,
 * optionally adding two header bytes.
 */
using System;
using System.Collections.Generic;

using PelneVia;


namespace ZALSALIO.p010_BattleOp
{
    ///协议-> Actor 结构
    public class ZALSALIO_010_002_Iner_Actor : _IALProtocolStructure
    {
        #region origin data field
        ///单位逻辑对象 服务器标识符
        private long sid;
        ///单位 阵营
        private int groupId;
        ///单位 实施体模板 Id
        private long actorId;
        ///单位 等级
        private int acotrLvl;
        ///实应体唯一 Id
        private long mapMobInstanceId;
        ///出生点 mob
        private long mapMobId;
        ///引用计数
        private int referenceCount;
        ///军衔
        private int militaryRank;
        ///拥有者
        private long ownerSid;
        ///朝向分量
        private Common.Common_MapPos forwardVec;
        ///出生位置
        private Common.Common_MapPos birthPos;
        ///hp
        private long hp;
        ///maxHp
        private long maxHp;
        ///sp
        private long sp;
        ///maxSp
        private long maxSp;
        ///Taunt BufSerialize
        private long tauntBuffSerialize;
        ///Prior Bufserialize
        private long priorTarBuffSerialize;
        ///MainPath BufSerialize
        private long mainPathBuffSerialize;
        ///team BufSerialize
        private long teamBuffSerialize;
        ///model BufSerialize
        private long modelBuffSerialize;
        ///动作状态
        private int curActorOpState;
        ///ActorOperationInfo
        private ZALSALIO_010_002_Iner_ActorOperationInfo operationInfo;
        ///ActorTipInfo
        private ZALSALIO_010_002_Iner_ActorTipInfo tipInfo;
        ///AIInfo
        private ZALSALIO_010_002_Iner_ActorAIInfo aiInfo;
        ///actor ai value pair
        private List<ZALSALIO_010_002_Iner_ActorAIValueInfo> aiValueList;
        ///cd info list
        private List<ZALSALIO_010_002_Iner_ActorCDInfo> cdInfoList;
        ///技能信息List
        private List<ZALSALIO_010_002_Iner_ActorSkillCDInfo> skillInfoList;
        ///ActorActionStateInfo
        private ZALSALIO_010_002_Iner_ActorActionStateInfo actionStateInfo;
        ///单位位置状态 飞行/行走/巨能 等级
        private ZALSALIO_010_002_Iner_ActorPosStateInfo posStateInfo;
        ///当前buf信息
        private List<ZALSALIO_010_002_Iner_ActorBufInfo> bufList;
        ///皮肤ID
        private long skin_propertyID;
        #endregion origin data field
        #region derive data field
        #endregion derive data field




        /// <summary>
        /// Every nested object and list is created here because the size, read and write methods
        /// dereference them with no null checks. A fresh instance is also the expected target for
        /// ReadUnzipBuf, since reading appends to the lists.
        /// </summary>
        public ZALSALIO_010_002_Iner_Actor()
        {
            #region reset data field
            sid = 0;
            groupId = 0;
            actorId = 0;
            acotrLvl = 0;
            mapMobInstanceId = 0;
            mapMobId = 0;
            referenceCount = 0;
            militaryRank = 0;
            ownerSid = 0;
            // ReadUnzipBuf fills these existing instances in place rather than creating new ones,
            // so both positions must be non-null before any read.
            forwardVec = new Common.Common_MapPos();
            birthPos = new Common.Common_MapPos();
            hp = 0;
            maxHp = 0;
            sp = 0;
            maxSp = 0;
            tauntBuffSerialize = 0;
            priorTarBuffSerialize = 0;
            mainPathBuffSerialize = 0;
            teamBuffSerialize = 0;
            modelBuffSerialize = 0;
            curActorOpState = 0;
            operationInfo = new ZALSALIO_010_002_Iner_ActorOperationInfo();
            tipInfo = new ZALSALIO_010_002_Iner_ActorTipInfo();
            aiInfo = new ZALSALIO_010_002_Iner_ActorAIInfo();
            // These four lists start empty, so a new actor's variable part is just the two-byte
            // count for each list.
            aiValueList = new List<ZALSALIO_010_002_Iner_ActorAIValueInfo>();
            cdInfoList = new List<ZALSALIO_010_002_Iner_ActorCDInfo>();
            skillInfoList = new List<ZALSALIO_010_002_Iner_ActorSkillCDInfo>();
            actionStateInfo = new ZALSALIO_010_002_Iner_ActorActionStateInfo();
            posStateInfo = new ZALSALIO_010_002_Iner_ActorPosStateInfo();
            bufList = new List<ZALSALIO_010_002_Iner_ActorBufInfo>();
            skin_propertyID = 0;

            #endregion reset data field
        }

        //得到消息 主序列号
        public byte getMainOrder() { return 0; }
        //得到消息 子序列号
        public byte getSubOrder() { return 0; }
        /// <summary>
        /// Scalar accessors only store and return the value, with no range checks, so hp above
        /// maxHp or a negative level is kept and serialized as given.
        /// </summary>
        public long getSid() { return sid; }
        public void setSid(long _sid) {  this.sid = _sid;  }
        public int getGroupId() { return groupId; }
        public void setGroupId(int _groupId) {  this.groupId = _groupId;  }
        public long getActorId() { return actorId; }
        public void setActorId(long _actorId) {  this.actorId = _actorId;  }
        public int getAcotrLvl() { return acotrLvl; }
        public void setAcotrLvl(int _acotrLvl) {  this.acotrLvl = _acotrLvl;  }
        public long getMapMobInstanceId() { return mapMobInstanceId; }
        public void setMapMobInstanceId(long _mapMobInstanceId) {  this.mapMobInstanceId = _mapMobInstanceId;  }
        public long getMapMobId() { return mapMobId; }
        public void setMapMobId(long _mapMobId) {  this.mapMobId = _mapMobId;  }
        public int getReferenceCount() { return referenceCount; }
        public void setReferenceCount(int _referenceCount) {  this.referenceCount = _referenceCount;  }
        public int getMilitaryRank() { return militaryRank; }
        public void setMilitaryRank(int _militaryRank) {  this.militaryRank = _militaryRank;  }
        public long getOwnerSid() { return ownerSid; }
        public void setOwnerSid(long _ownerSid) {  this.ownerSid = _ownerSid;  }
        /// <summary>
        /// Setting a nested structure to null makes the next GetBufSize, PutUnzipBuf or
        /// ReadUnzipBuf call throw a NullReferenceException, because all three dereference it.
        /// </summary>
        public Common.Common_MapPos getForwardVec() { return forwardVec; }
        public void setForwardVec(Common.Common_MapPos _forwardVec) {  this.forwardVec = _forwardVec;  }
        public Common.Common_MapPos getBirthPos() { return birthPos; }
        public void setBirthPos(Common.Common_MapPos _birthPos) {  this.birthPos = _birthPos;  }
        public long getHp() { return hp; }
        public void setHp(long _hp) {  this.hp = _hp;  }
        public long getMaxHp() { return maxHp; }
        public void setMaxHp(long _maxHp) {  this.maxHp = _maxHp;  }
        public long getSp() { return sp; }
        public void setSp(long _sp) {  this.sp = _sp;  }
        public long getMaxSp() { return maxSp; }
        public void setMaxSp(long _maxSp) {  this.maxSp = _maxSp;  }
        public long getTauntBuffSerialize() { return tauntBuffSerialize; }
        public void setTauntBuffSerialize(long _tauntBuffSerialize) {  this.tauntBuffSerialize = _tauntBuffSerialize;  }
        public long getPriorTarBuffSerialize() { return priorTarBuffSerialize; }
        public void setPriorTarBuffSerialize(long _priorTarBuffSerialize) {  this.priorTarBuffSerialize = _priorTarBuffSerialize;  }
        public long getMainPathBuffSerialize() { return mainPathBuffSerialize; }
        public void setMainPathBuffSerialize(long _mainPathBuffSerialize) {  this.mainPathBuffSerialize = _mainPathBuffSerialize;  }
        public long getTeamBuffSerialize() { return teamBuffSerialize; }
        public void setTeamBuffSerialize(long _teamBuffSerialize) {  this.teamBuffSerialize = _teamBuffSerialize;  }
        public long getModelBuffSerialize() { return modelBuffSerialize; }
        public void setModelBuffSerialize(long _modelBuffSerialize) {  this.modelBuffSerialize = _modelBuffSerialize;  }
        public int getCurActorOpState() { return curActorOpState; }
        public void setCurActorOpState(int _curActorOpState) {  this.curActorOpState = _curActorOpState;  }
        /// <summary>
        /// The getters for nested structures return the live instance, so changing what they return
        /// changes what this actor later serializes and how large it reports itself.
        /// </summary>
        public ZALSALIO_010_002_Iner_ActorOperationInfo getOperationInfo() { return operationInfo; }
        public void setOperationInfo(ZALSALIO_010_002_Iner_ActorOperationInfo _operationInfo) {  this.operationInfo = _operationInfo;  }
        public ZALSALIO_010_002_Iner_ActorTipInfo getTipInfo() { return tipInfo; }
        public void setTipInfo(ZALSALIO_010_002_Iner_ActorTipInfo _tipInfo) {  this.tipInfo = _tipInfo;  }
        public ZALSALIO_010_002_Iner_ActorAIInfo getAiInfo() { return aiInfo; }
        public void setAiInfo(ZALSALIO_010_002_Iner_ActorAIInfo _aiInfo) {  this.aiInfo = _aiInfo;  }
        /// <summary>
        /// List fields have no setter; the list instance stays fixed for the object's lifetime. The
        /// getter exposes it, and the add method appends without checking for duplicates or null
        /// items.
        /// </summary>
        public List<ZALSALIO_010_002_Iner_ActorAIValueInfo> getAiValueList() { return aiValueList; }
        public void addAiValueList(ZALSALIO_010_002_Iner_ActorAIValueInfo _aiValueList)  {  aiValueList.Add(_aiValueList);  }
        public List<ZALSALIO_010_002_Iner_ActorCDInfo> getCdInfoList() { return cdInfoList; }
        public void addCdInfoList(ZALSALIO_010_002_Iner_ActorCDInfo _cdInfoList)  {  cdInfoList.Add(_cdInfoList);  }
        public List<ZALSALIO_010_002_Iner_ActorSkillCDInfo> getSkillInfoList() { return skillInfoList; }
        public void addSkillInfoList(ZALSALIO_010_002_Iner_ActorSkillCDInfo _skillInfoList)  {  skillInfoList.Add(_skillInfoList);  }
        public ZALSALIO_010_002_Iner_ActorActionStateInfo getActionStateInfo() { return actionStateInfo; }
        public void setActionStateInfo(ZALSALIO_010_002_Iner_ActorActionStateInfo _actionStateInfo) {  this.actionStateInfo = _actionStateInfo;  }
        public ZALSALIO_010_002_Iner_ActorPosStateInfo getPosStateInfo() { return posStateInfo; }
        public void setPosStateInfo(ZALSALIO_010_002_Iner_ActorPosStateInfo _posStateInfo) {  this.posStateInfo = _posStateInfo;  }
        public List<ZALSALIO_010_002_Iner_ActorBufInfo> getBufList() { return bufList; }
        public void addBufList(ZALSALIO_010_002_Iner_ActorBufInfo _bufList)  {  bufList.Add(_bufList);  }
        public long getSkin_propertyID() { return skin_propertyID; }
        public void setSkin_propertyID(long _skin_propertyID) {  this.skin_propertyID = _skin_propertyID;  }

     


        ///length of bean
        public int GetBufSize()
        {
            // Of the 219 bytes, 140 are scalar fields (fifteen longs and five ints) and 16 are the
            // length prefixes of forwardVec, birthPos, operationInfo and tipInfo. The remaining 63
            // stand for those four bodies, which are never asked for their size here, so a change
            // to any of them must be reflected in this constant.
            int length=219;
            {
                // aiInfo is sized at runtime because its path list can grow. For example, with an
                // empty path list it reports 24 + 4 + 28 + 2 = 58, so this block adds 62.
                length += 4;
                length += aiInfo.GetBufSize();
            }
            {
                // Each pair costs its four-byte length prefix plus the 8-byte body that
                // ZALSALIO_010_002_Iner_ActorAIValueInfo reports. For example, three pairs add 2 +
                // 3 × 12 = 38 bytes.
                length += 2; //aiValueList count
                length += aiValueList.Count * 12;
            }
            {
                length += 2; //cdInfoList count
                // 28 per cooldown entry assumes a fixed-size body plus its four-byte prefix. If
                // ZALSALIO_010_002_Iner_ActorCDInfo grows, this multiplier must follow it.
                length += cdInfoList.Count * 28;
            }
            {
                length += 2; //skillInfoList count
                // 40 per skill entry covers the prefix plus the body of
                // ZALSALIO_010_002_Iner_ActorSkillCDInfo, and must track that type's size.
                length += skillInfoList.Count * 40;
            }
            {
                // Like aiInfo, this child is asked for its size on every call, so its contribution
                // follows its current contents.
                length += 4;
                length += actionStateInfo.GetBufSize();
            }
            {
                length += 4;
                length += posStateInfo.GetBufSize();
            }
            {
                length += 2; //bufList count
                // 76 per buff entry covers the prefix plus the body of
                // ZALSALIO_010_002_Iner_ActorBufInfo, and must track that type's size.
                length += bufList.Count * 76;
            }
            // The result must equal the bytes PutUnzipBuf writes, because makePackage and
            // makeFullPackage allocate their buffers from it.
            return length;
        }
        ///length of bean
        public int GetFullPackBufSize()
        {
            // 221 is the 219 of GetBufSize plus the two header bytes that makeFullPackage writes.
            // The rest repeats GetBufSize term by term and must be kept in step with it.
            int length=221;
            {
                length += 4;
                length += aiInfo.GetBufSize();
            }
            {
                length += 2; //aiValueList count
                length += aiValueList.Count * 12;
            }
            {
                length += 2; //cdInfoList count
                length += cdInfoList.Count * 28;
            }
            {
                length += 2; //skillInfoList count
                length += skillInfoList.Count * 40;
            }
            {
                length += 4;
                length += actionStateInfo.GetBufSize();
            }
            {
                length += 4;
                length += posStateInfo.GetBufSize();
            }
            {
                length += 2; //bufList count
                length += bufList.Count * 76;
            }
            return length;
        }
        ///Read things from ByteBuf.
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // Scalars carry no tags or prefixes, so this read order has to match PutUnzipBuf field
            // for field. Reading one field out of order shifts every later value.
            sid=_buf.getLong();
            groupId=_buf.getInt();
            actorId=_buf.getLong();
            acotrLvl=_buf.getInt();
            mapMobInstanceId=_buf.getLong();
            mapMobId=_buf.getLong();
            referenceCount=_buf.getInt();
            militaryRank=_buf.getInt();
            ownerSid=_buf.getLong();
            {
                // After the nested read, the cursor is moved to the start of the body plus the
                // declared length. Any bytes the nested reader left unread are skipped, and the
                // following fields still line up.
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                forwardVec.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
            {
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                birthPos.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
            hp=_buf.getLong();
            maxHp=_buf.getLong();
            sp=_buf.getLong();
            maxSp=_buf.getLong();
            tauntBuffSerialize=_buf.getLong();
            priorTarBuffSerialize=_buf.getLong();
            mainPathBuffSerialize=_buf.getLong();
            teamBuffSerialize=_buf.getLong();
            modelBuffSerialize=_buf.getLong();
            curActorOpState=_buf.getInt();
            {
                // operationInfo and tipInfo use the same prefix-and-reposition pattern, so their
                // bodies may differ in length from what this reader consumes without disturbing
                // the fields after them.
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                operationInfo.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
            {
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                tipInfo.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
            {
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                aiInfo.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
            {
                // The count is read as a signed short. A zero or negative count skips the loop,
                // leaving the list unchanged.
                short length=_buf.getShort();
                for (int i = 0; i < length; i++)
                {
                    // Each element is a new instance appended to the existing list, which is never
                    // cleared. Reading twice into the same actor therefore accumulates entries.
                    ZALSALIO_010_002_Iner_ActorAIValueInfo subItem=new ZALSALIO_010_002_Iner_ActorAIValueInfo();
                    {
                        int length_ = _buf.getInt();
                        int pos = _buf.getCurPos();
                        subItem.ReadUnzipBuf(_buf);
                        // The per-element length prefix lets each entry be skipped to its end
                        // independently of how much its own reader consumed.
                        _buf.setPosition(pos + length_);
                    }
                    aiValueList.Add(subItem);
                }
            }
            {
                short length=_buf.getShort();
                for (int i = 0; i < length; i++)
                {
                    ZALSALIO_010_002_Iner_ActorCDInfo subItem=new ZALSALIO_010_002_Iner_ActorCDInfo();
                    {
                        int length_ = _buf.getInt();
                        int pos = _buf.getCurPos();
                        subItem.ReadUnzipBuf(_buf);
                        _buf.setPosition(pos + length_);
                    }
                    cdInfoList.Add(subItem);
                }
            }
            {
                // Skill and buff entries follow the same count-then-prefixed-element layout as the
                // AI value and cooldown lists.
                short length=_buf.getShort();
                for (int i = 0; i < length; i++)
                {
                    ZALSALIO_010_002_Iner_ActorSkillCDInfo subItem=new ZALSALIO_010_002_Iner_ActorSkillCDInfo();
                    {
                        int length_ = _buf.getInt();
                        int pos = _buf.getCurPos();
                        subItem.ReadUnzipBuf(_buf);
                        _buf.setPosition(pos + length_);
                    }
                    skillInfoList.Add(subItem);
                }
            }
            {
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                actionStateInfo.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
            {
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                posStateInfo.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
            {
                short length=_buf.getShort();
                for (int i = 0; i < length; i++)
                {
                    ZALSALIO_010_002_Iner_ActorBufInfo subItem=new ZALSALIO_010_002_Iner_ActorBufInfo();
                    {
                        int length_ = _buf.getInt();
                        int pos = _buf.getCurPos();
                        subItem.ReadUnzipBuf(_buf);
                        _buf.setPosition(pos + length_);
                    }
                    bufList.Add(subItem);
                }
            }
            // skin_propertyID is the last field on the wire, so it is read only after all of
            // bufList has been consumed.
            skin_propertyID=_buf.getLong();
        }
        /// Write things into the ByteBuf.
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            // This write order defines the layout that ReadUnzipBuf and the GetBufSize constant
            // both depend on.
            _buf.putLong(sid);
            _buf.putInt(groupId);
            _buf.putLong(actorId);
            _buf.putInt(acotrLvl);
            _buf.putLong(mapMobInstanceId);
            _buf.putLong(mapMobId);
            _buf.putInt(referenceCount);
            _buf.putInt(militaryRank);
            _buf.putLong(ownerSid);
            {
                // The prefix is the child's reported size, not the bytes actually written. If a
                // child's GetBufSize disagrees with its PutUnzipBuf, the reader's repositioning
                // lands in the wrong place.
                int length=forwardVec.GetBufSize();
                _buf.putInt(length);
                forwardVec.PutUnzipBuf(_buf);
            }
            {
                int length=birthPos.GetBufSize();
                _buf.putInt(length);
                birthPos.PutUnzipBuf(_buf);
            }
            _buf.putLong(hp);
            _buf.putLong(maxHp);
            _buf.putLong(sp);
            _buf.putLong(maxSp);
            _buf.putLong(tauntBuffSerialize);
            _buf.putLong(priorTarBuffSerialize);
            _buf.putLong(mainPathBuffSerialize);
            _buf.putLong(teamBuffSerialize);
            _buf.putLong(modelBuffSerialize);
            _buf.putInt(curActorOpState);
            {
                int length=operationInfo.GetBufSize();
                _buf.putInt(length);
                operationInfo.PutUnzipBuf(_buf);
            }
            {
                int length=tipInfo.GetBufSize();
                _buf.putInt(length);
                tipInfo.PutUnzipBuf(_buf);
            }
            {
                int length=aiInfo.GetBufSize();
                _buf.putInt(length);
                aiInfo.PutUnzipBuf(_buf);
            }
            {
                // The count is cast to a 16-bit value, so only lists of up to 32767 entries keep a
                // count that matches the elements written after it.
                _buf.putShort((short)aiValueList.Count);
                for (int i = 0; i < aiValueList.Count; ++i)
                {
                    // Each element is sized individually here, while GetBufSize uses a fixed 12
                    // per pair. The two agree as long as the element size stays at 8.
                    int length = aiValueList[i].GetBufSize();
                    _buf.putInt(length);
                    aiValueList[i].PutUnzipBuf(_buf);
                }
            }
            {
                _buf.putShort((short)cdInfoList.Count);
                for (int i = 0; i < cdInfoList.Count; ++i)
                {
                    int length = cdInfoList[i].GetBufSize();
                    _buf.putInt(length);
                    cdInfoList[i].PutUnzipBuf(_buf);
                }
            }
            {
                _buf.putShort((short)skillInfoList.Count);
                for (int i = 0; i < skillInfoList.Count; ++i)
                {
                    int length = skillInfoList[i].GetBufSize();
                    _buf.putInt(length);
                    skillInfoList[i].PutUnzipBuf(_buf);
                }
            }
            {
                int length=actionStateInfo.GetBufSize();
                _buf.putInt(length);
                actionStateInfo.PutUnzipBuf(_buf);
            }
            {
                int length=posStateInfo.GetBufSize();
                _buf.putInt(length);
                posStateInfo.PutUnzipBuf(_buf);
            }
            {
                _buf.putShort((short)bufList.Count);
                for (int i = 0; i < bufList.Count; ++i)
                {
                    int length = bufList[i].GetBufSize();
                    _buf.putInt(length);
                    bufList[i].PutUnzipBuf(_buf);
                }
            }
            // Writing skin_propertyID last mirrors ReadUnzipBuf; moving it on only one side breaks
            // every reader.
            _buf.putLong(skin_propertyID);
        }
        ///Make Package with package header.
        public byte[] makeFullPackage()
        {
            // The buffer is allocated to exactly the computed size plus two header bytes, which
            // equals GetFullPackBufSize. GetBufSize must therefore not understate what PutUnzipBuf
            // writes.
            int length = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(length);
            // Both order methods return 0, so a full package of this structure always starts with
            // two zero bytes.
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        ///Make Package with package header.
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null receive buffer makes the call return silently, writing nothing and raising no
            // error.
            if (null == _recBuf) return;
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }
        ///Make Package without header.
        public byte[] makePackage()
        {
            // The result holds only the body, which is the form readPackage expects.
            int length = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(length);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        ///Make variables with bytes, which is no package header.
        public void readPackage(byte[] _buf)
        {
            // The bytes must start at the first field. Output from makeFullPackage has to have its
            // two header bytes removed before being passed here.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
        ///Make variables with bytes, which is no package header.
        public void readPackage(ALProtocolBuf _buf)
        {
            // Reading starts at the caller's current position and advances that buffer past this
            // structure, so consecutive structures can be read from one buffer.
            ReadUnzipBuf(_buf);
        }
    }
    ///协议-> ActorAIInfo 结构
    public class ZALSALIO_010_002_Iner_ActorAIInfo : _IALProtocolStructure
    {
        #region origin data field
        ///追踪的Actor对象
        private long lastTargetSid;
        ///缓存的位置
        private Common.Common_MapPos cachePos;
        ///上一次使用到的3DT节点序列号
        private int lastUseAINodeSerialize;
        ///路径偏移信息
        private ZALSALIO_010_002_Iner_ActorAIPathInfo aiPathInfo;
        #endregion origin data field
        #region derive data field
        #endregion derive data field




        /// <summary>
        /// cachePos and aiPathInfo are created up front because reading fills them in place and
        /// writing and sizing dereference them.
        /// </summary>
        public ZALSALIO_010_002_Iner_ActorAIInfo()
        {
            #region reset data field
            lastTargetSid = 0;
            cachePos = new Common.Common_MapPos();
            lastUseAINodeSerialize = 0;
            aiPathInfo = new ZALSALIO_010_002_Iner_ActorAIPathInfo();

            #endregion reset data field
        }

        //得到消息 主序列号
        public byte getMainOrder() { return 0; }
        //得到消息 子序列号
        public byte getSubOrder() { return 0; }
        public long getLastTargetSid() { return lastTargetSid; }
        public void setLastTargetSid(long _lastTargetSid) {  this.lastTargetSid = _lastTargetSid;  }
        public Common.Common_MapPos getCachePos() { return cachePos; }
        public void setCachePos(Common.Common_MapPos _cachePos) {  this.cachePos = _cachePos;  }
        public int getLastUseAINodeSerialize() { return lastUseAINodeSerialize; }
        public void setLastUseAINodeSerialize(int _lastUseAINodeSerialize) {  this.lastUseAINodeSerialize = _lastUseAINodeSerialize;  }
        /// <summary>
        /// The returned path info is live: adding points to its list grows this structure's size
        /// and the size of any actor that holds it.
        /// </summary>
        public ZALSALIO_010_002_Iner_ActorAIPathInfo getAiPathInfo() { return aiPathInfo; }
        public void setAiPathInfo(ZALSALIO_010_002_Iner_ActorAIPathInfo _aiPathInfo) {  this.aiPathInfo = _aiPathInfo;  }

     


        ///length of bean
        public int GetBufSize()
        {
            // 24 is 8 for lastTargetSid, 4 for lastUseAINodeSerialize and 4 for cachePos's length
            // prefix; the remaining 8 stand for cachePos's body.
            int length=24;
            {
                // Path info is sized at runtime because of its point list. With three points it
                // reports 28 + 2 + 36 = 66, giving 24 + 4 + 66 = 94 in total.
                length += 4;
                length += aiPathInfo.GetBufSize();
            }
            return length;
        }
        ///length of bean
        public int GetFullPackBufSize()
        {
            // 26 is the 24 of GetBufSize plus two header bytes; the rest must mirror GetBufSize.
            int length=26;
            {
                length += 4;
                length += aiPathInfo.GetBufSize();
            }
            return length;
        }
        ///Read things from ByteBuf.
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // Read order is target id, cachePos, node serial, then path info, matching
            // PutUnzipBuf.
            lastTargetSid=_buf.getLong();
            {
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                cachePos.ReadUnzipBuf(_buf);
                // Repositioning to the prefix-declared end keeps lastUseAINodeSerialize aligned
                // even if cachePos's reader consumes fewer or more bytes than were written.
                _buf.setPosition(pos + length);
            }
            lastUseAINodeSerialize=_buf.getInt();
            {
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                aiPathInfo.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
        }
        /// Write things into the ByteBuf.
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            // Writing the prefix from each child's GetBufSize is what lets the reader skip to the
            // child's end.
            _buf.putLong(lastTargetSid);
            {
                int length=cachePos.GetBufSize();
                _buf.putInt(length);
                cachePos.PutUnzipBuf(_buf);
            }
            _buf.putInt(lastUseAINodeSerialize);
            {
                int length=aiPathInfo.GetBufSize();
                _buf.putInt(length);
                aiPathInfo.PutUnzipBuf(_buf);
            }
        }
        ///Make Package with package header.
        public byte[] makeFullPackage()
        {
            // The package is the body plus the two zero header bytes from getMainOrder and
            // getSubOrder.
            int length = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(length);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        ///Make Package with package header.
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is ignored without writing or raising an error.
            if (null == _recBuf) return;
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }
        ///Make Package without header.
        public byte[] makePackage()
        {
            // Only the body is produced, which matches what readPackage reads.
            int length = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(length);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        ///Make variables with bytes, which is no package header.
        public void readPackage(byte[] _buf)
        {
            // The bytes are read from their start with no header expected, and the existing path
            // list is appended to, not replaced.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
        ///Make variables with bytes, which is no package header.
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
    ///协议-> ActorAIPathInfo 结构
    public class ZALSALIO_010_002_Iner_ActorAIPathInfo : _IALProtocolStructure
    {
        #region origin data field
        ///路径段的起始点
        private int segmentBeginPointId;
        ///前一个坐标点
        private Common.Common_MapPos prePos;
        ///正弦角值
        private int sinAngle;
        ///偏移的半径值
        private int radius;
        ///是否为3D一线路径
        private bool isPathFound;
        ///是否是路径被折断了
        private bool isPathCut;
        ///路径的下标值
        private short pathIdx;
        ///路径列表
        private List<Common.Common_MapPos> pathList;
        #endregion origin data field
        #region derive data field
        #endregion derive data field




        /// <summary>
        /// prePos and pathList are created here because the serializers use them without null
        /// checks; the flags start false.
        /// </summary>
        public ZALSALIO_010_002_Iner_ActorAIPathInfo()
        {
            #region reset data field
            segmentBeginPointId = 0;
            prePos = new Common.Common_MapPos();
            sinAngle = 0;
            radius = 0;
            isPathFound = false;
            isPathCut = false;
            pathIdx = 0;
            pathList = new List<Common.Common_MapPos>();

            #endregion reset data field
        }

        //得到消息 主序列号
        public byte getMainOrder() { return 0; }
        //得到消息 子序列号
        public byte getSubOrder() { return 0; }
        public int getSegmentBeginPointId() { return segmentBeginPointId; }
        public void setSegmentBeginPointId(int _segmentBeginPointId) {  this.segmentBeginPointId = _segmentBeginPointId;  }
        public Common.Common_MapPos getPrePos() { return prePos; }
        public void setPrePos(Common.Common_MapPos _prePos) {  this.prePos = _prePos;  }
        public int getSinAngle() { return sinAngle; }
        public void setSinAngle(int _sinAngle) {  this.sinAngle = _sinAngle;  }
        public int getRadius() { return radius; }
        public void setRadius(int _radius) {  this.radius = _radius;  }
        public bool getIsPathFound() { return isPathFound; }
        public void setIsPathFound(bool _isPathFound) {  this.isPathFound = _isPathFound;  }
        public bool getIsPathCut() { return isPathCut; }
        public void setIsPathCut(bool _isPathCut) {  this.isPathCut = _isPathCut;  }
        /// <summary>
        /// pathIdx is stored independently of pathList; nothing here ties its value to the number
        /// of points.
        /// </summary>
        public short getPathIdx() { return pathIdx; }
        public void setPathIdx(short _pathIdx) {  this.pathIdx = _pathIdx;  }
        public List<Common.Common_MapPos> getPathList() { return pathList; }
        /// <summary>
        /// Points are appended in call order, and that order is written to and read from the wire
        /// unchanged.
        /// </summary>
        public void addPathList(Common.Common_MapPos _pathList)  {  pathList.Add(_pathList);  }

     


        ///length of bean
        public int GetBufSize()
        {
            // 28 is 4 each for segmentBeginPointId, sinAngle and radius, 4 for prePos's length
            // prefix, 1 for each flag and 2 for pathIdx, which makes 20; the remaining 8 stand for
            // prePos's body.
            int length=28;
            {
                length += 2; //pathList count
                // Each point costs a four-byte prefix plus an 8-byte body. For example, five
                // points make the structure 28 + 2 + 60 = 90 bytes.
                length += pathList.Count * 12;
            }
            return length;
        }
        ///length of bean
        public int GetFullPackBufSize()
        {
            // 30 is GetBufSize's base of 28 plus two header bytes.
            int length=30;
            {
                length += 2; //pathList count
                length += pathList.Count * 12;
            }
            return length;
        }
        ///Read things from ByteBuf.
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // Fields are read in the order PutUnzipBuf writes them, with the two flags as single
            // bytes between radius and pathIdx.
            segmentBeginPointId=_buf.getInt();
            {
                int length=_buf.getInt();
                int pos = _buf.getCurPos();
                prePos.ReadUnzipBuf(_buf);
                _buf.setPosition(pos + length);
            }
            sinAngle=_buf.getInt();
            radius=_buf.getInt();
            // Any nonzero byte reads as true, so only 0 means false, although the writer only
            // emits 0 or 1.
            isPathFound = !(_buf.get() == 0);
            isPathCut = !(_buf.get() == 0);
            // pathIdx comes before the list count on the wire, so the index is known before the
            // points are read.
            pathIdx=_buf.getShort();
            {
                // A zero or negative count leaves pathList as it was; new points are appended to
                // whatever it already holds.
                short length=_buf.getShort();
                for (int i = 0; i < length; i++)
                {
                    Common.Common_MapPos subItem=new Common.Common_MapPos();
                    {
                        int length_ = _buf.getInt();
                        int pos = _buf.getCurPos();
                        subItem.ReadUnzipBuf(_buf);
                        _buf.setPosition(pos + length_);
                    }
                    pathList.Add(subItem);
                }
            }
        }
        /// Write things into the ByteBuf.
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            // This write sequence is the layout ReadUnzipBuf decodes and the 28-byte constant
            // counts.
            _buf.putInt(segmentBeginPointId);
            {
                int length=prePos.GetBufSize();
                _buf.putInt(length);
                prePos.PutUnzipBuf(_buf);
            }
            _buf.putInt(sinAngle);
            _buf.putInt(radius);
            // Each flag takes one byte: 1 for true, 0 for false.
            _buf.put(isPathFound ? (byte)1 : (byte)0);
            _buf.put(isPathCut ? (byte)1 : (byte)0);
            _buf.putShort(pathIdx);
            {
                // The point count is truncated to 16 bits, so only lists of up to 32767 points
                // keep a matching count.
                _buf.putShort((short)pathList.Count);
                for (int i = 0; i < pathList.Count; ++i)
                {
                    int length = pathList[i].GetBufSize();
                    _buf.putInt(length);
                    pathList[i].PutUnzipBuf(_buf);
                }
            }
        }
        ///Make Package with package header.
        public byte[] makeFullPackage()
        {
            // The buffer is sized as the body plus two header bytes, both written as zero.
            int length = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(length);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        ///Make Package with package header.
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null receive buffer ends the call without writing anything.
            if (null == _recBuf) return;
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }
        ///Make Package without header.
        public byte[] makePackage()
        {
            // The body is written alone, in the form readPackage accepts.
            int length = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(length);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        ///Make variables with bytes, which is no package header.
        public void readPackage(byte[] _buf)
        {
            // A headerless byte array is decoded from offset zero into this instance's existing
            // fields and list.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
        ///Make variables with bytes, which is no package header.
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
    ///协议-> actor ai value pair 结构
    public class ZALSALIO_010_002_Iner_ActorAIValueInfo : _IALProtocolStructure
    {
        #region origin data field
        ///key
        private int key;
        ///value
        private int value;
        #endregion origin data field
        #region derive data field
        #endregion derive data field




        /// <summary>
        /// Both fields start at zero; the structure has no nested parts or lists.
        /// </summary>
        public ZALSALIO_010_002_Iner_ActorAIValueInfo()
        {
            #region reset data field
            key = 0;
            value = 0;

            #endregion reset data field
        }

        //得到消息 主序列号
        public byte getMainOrder() { return 0; }
        //得到消息 子序列号
        public byte getSubOrder() { return 0; }
        /// <summary>
        /// key and value are plain ints with no uniqueness rule, so a list of these pairs may
        /// repeat a key.
        /// </summary>
        public int getKey() { return key; }
        public void setKey(int _key) {  this.key = _key;  }
        public int getValue() { return value; }
        public void setValue(int _value) {  this.value = _value;  }

     


        ///length of bean
        public int GetBufSize()
        {
            // The body is two ints with no prefixes. The actor's 12 bytes per pair is this 8 plus
            // the element's length prefix.
            int length=8;
            return length;
        }
        ///length of bean
        public int GetFullPackBufSize()
        {
            // 10 is the 8-byte body plus two header bytes.
            int length=10;
            return length;
        }
        ///Read things from ByteBuf.
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // key is read before value, matching the write order below.
            key=_buf.getInt();
            value=_buf.getInt();
        }
        /// Write things into the ByteBuf.
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            // Swapping these two writes without swapping the reads would exchange key and value on
            // the receiving side.
            _buf.putInt(key);
            _buf.putInt(value);
        }
        ///Make Package with package header.
        public byte[] makeFullPackage()
        {
            // For example, this yields a 10-byte array: two zero header bytes, then key, then
            // value.
            int length = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(length);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        ///Make Package with package header.
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer returns without writing.
            if (null == _recBuf) return;
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }
        ///Make Package without header.
        public byte[] makePackage()
        {
            // The 8-byte result holds key then value, with no header.
            int length = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(length);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        ///Make variables with bytes, which is no package header.
        public void readPackage(byte[] _buf)
        {
            // The array must start with key; bytes from makeFullPackage need their two header
            // bytes removed first.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
        ///Make variables with bytes, which is no package header.
        public void readPackage(ALProtocolBuf _buf)
        {
            // Reads eight bytes from the caller's buffer at its current position and advances it.
            ReadUnzipBuf(_buf);
        }
    }
}
