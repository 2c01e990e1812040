/*
 * Holds one skill entry's values (an id, several Int32 counters, three Int64 times and a flag) and
 * converts them to and from a fixed 37-byte binary record through ALProtocolBuf. PutUnzipBuf and
 * ReadUnzipBuf walk the seven fields in the same order, so the two must change together.
 * GetBufSize states how many bytes those writes take. makePackage emits only the record,
 * makeFullPackage puts the two order bytes in front, and readPackage decodes a record that has no
 * such prefix.
 */
using System;
using PelneVia;

namespace ZALSALIO.p010_BattleOp
{
    public class ZALSALIO_010_002_Iner_ActorTeamSkillInfo : _IALProtocolStructure
    {
        private Int64 skillId;
        private Int32 cdIndex;
        private Int32 freeUsedTime;
        private Int64 cdTime;
        private Int64 minCdTime;
        private Int32 useMaxNum;
        private Boolean isExtSkill;

        public ZALSALIO_010_002_Iner_ActorTeamSkillInfo()
        {
            skillId = 0;
            cdIndex = 0;
            freeUsedTime = 0;
            cdTime = 0;
            minCdTime = 0;
            useMaxNum = 0;
            isExtSkill = false;
        }
        /// <summary>
        /// Both order bytes are 0 for this type; makeFullPackage writes them ahead of the record,
        /// so a full package starts with two zero bytes.
        /// </summary>
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        public Int64 getSkillId()
        {
            return skillId;
        }
        public void setSkillId(Int64 _skillId)
        {
            skillId = _skillId;
        }
        public Int32 getCdIndex()
        {
            return cdIndex;
        }
        public void setCdIndex(Int32 _cdIndex)
        {
            cdIndex = _cdIndex;
        }
        public Int32 getFreeUsedTime()
        {
            return freeUsedTime;
        }
        public void setFreeUsedTime(Int32 _freeUsedTime)
        {
            freeUsedTime = _freeUsedTime;
        }
        public Int64 getCdTime()
        {
            return cdTime;
        }
        public void setCdTime(Int64 _cdTime)
        {
            cdTime = _cdTime;
        }
        public Int64 getMinCdTime()
        {
            return minCdTime;
        }
        public void setMinCdTime(Int64 _minCdTime)
        {
            minCdTime = _minCdTime;
        }
        public Int32 getUseMaxNum()
        {
            return useMaxNum;
        }
        public void setUseMaxNum(Int32 _useMaxNum)
        {
            useMaxNum = _useMaxNum;
        }
        public Boolean getIsExtSkill()
        {
            return isExtSkill;
        }
        public void setIsExtSkill(Boolean _isExtSkill)
        {
            isExtSkill = _isExtSkill;
        }
        /// <summary>
        /// 37 = skillId 8 + cdIndex 4 + freeUsedTime 4 + cdTime 8 + minCdTime 8 + useMaxNum 4 +
        /// isExtSkill 1. Adding or resizing a field in PutUnzipBuf means updating this value and
        /// the one in GetFullPackBufSize.
        /// </summary>
        public Int32 GetBufSize()
        {
            Int32 _retBufSize =
                37 
                ;

            return _retBufSize;
        }
        public Int32 GetFullPackBufSize()
        {
            Int32 _retBufSize =
                39 
                ;

            return _retBufSize;
        }
        /// <summary>
        /// Reads the fields in the exact order PutUnzipBuf writes them; any nonzero value in the
        /// final byte decodes isExtSkill as true.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            skillId = _buf.getLong();
            cdIndex = _buf.getInt();
            freeUsedTime = _buf.getInt();
            cdTime = _buf.getLong();
            minCdTime = _buf.getLong();
            useMaxNum = _buf.getInt();
            isExtSkill = (_buf.get() != 0);
        }
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(skillId);
            _buf.putInt(cdIndex);
            _buf.putInt(freeUsedTime);
            _buf.putLong(cdTime);
            _buf.putLong(minCdTime);
            _buf.putInt(useMaxNum);
            _buf.put(isExtSkill ? (Byte)1 : (Byte)0);
        }
        public Byte[] makeFullPackage()
        {
            // The extra 2 bytes hold the main and sub order bytes, so this equals
            // GetFullPackBufSize (39).
            Int32 _allBufSize = GetBufSize() + 2;
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            _retBuf.put(getMainOrder());
            _retBuf.put(getSubOrder());
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null target is ignored without error. Otherwise the order bytes and the record go
            // in at the buffer's current position, 39 bytes in all.
            if(_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }
        public Byte[] makePackage()
        {
            Int32 _allBufSize = GetBufSize();
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        public void readPackage(Byte[] _buf)
        {
            ALProtocolBuf _rBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(_rBuf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
}
