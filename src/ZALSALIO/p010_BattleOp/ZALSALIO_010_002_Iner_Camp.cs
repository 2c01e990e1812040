/*
 * Holds one camp's id, three Int64 surrender-related times and three lists (two of Int32 team
 * values, one of Int64 resource values). It serialises them with each list written as an Int16
 * count followed by its elements. GetBufSize therefore grows with the list lengths, and
 * ReadUnzipBuf rebuilds the lists by appending decoded items. The getters expose the lists by
 * reference and the add methods grow them, so callers can change them between encodings.
 */
using System;
using System.Collections.Generic;
using PelneVia;

namespace ZALSALIO.p010_BattleOp
{
    public class ZALSALIO_010_002_Iner_Camp : _IALProtocolStructure
    {
        private Int32 campId;
        private Int64 startSurrenderTime;
        private Int64 surrenderDisableTime;
        private Int64 surrenderCDTime;
        /// <summary>
        /// Each list is created once in the constructor and never replaced by this class, so the
        /// getters always hand out the same live instance.
        /// </summary>
        private List<Int32> surrenderTeamList;
        private List<Int32> dissurrenderTeamList;
        private List<Int64> resourceList;

        public ZALSALIO_010_002_Iner_Camp()
        {
            campId = 0;
            startSurrenderTime = 0;
            surrenderDisableTime = 0;
            surrenderCDTime = 0;
            surrenderTeamList = new List<Int32>();
            dissurrenderTeamList = new List<Int32>();
            resourceList = new List<Int64>();
        }
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        public Int32 getCampId()
        {
            return campId;
        }
        public void setCampId(Int32 _campId)
        {
            campId = _campId;
        }
        public Int64 getStartSurrenderTime()
        {
            return startSurrenderTime;
        }
        public void setStartSurrenderTime(Int64 _startSurrenderTime)
        {
            startSurrenderTime = _startSurrenderTime;
        }
        public Int64 getSurrenderDisableTime()
        {
            return surrenderDisableTime;
        }
        public void setSurrenderDisableTime(Int64 _surrenderDisableTime)
        {
            surrenderDisableTime = _surrenderDisableTime;
        }
        public Int64 getSurrenderCDTime()
        {
            return surrenderCDTime;
        }
        public void setSurrenderCDTime(Int64 _surrenderCDTime)
        {
            surrenderCDTime = _surrenderCDTime;
        }
        public List<Int32> getSurrenderTeamList()
        {
            return surrenderTeamList;
        }
        public void addSurrenderTeamList(Int32 _surrenderTeamList)
        {
            surrenderTeamList.Add(_surrenderTeamList);
        }
        public List<Int32> getDissurrenderTeamList()
        {
            return dissurrenderTeamList;
        }
        public void addDissurrenderTeamList(Int32 _dissurrenderTeamList)
        {
            dissurrenderTeamList.Add(_dissurrenderTeamList);
        }
        public List<Int64> getResourceList()
        {
            return resourceList;
        }
        public void addResourceList(Int64 _resourceList)
        {
            resourceList.Add(_resourceList);
        }
        /// <summary>
        /// 28 = campId 4 + three Int64 times at 8 each. Each list adds a 2-byte count plus 4 bytes
        /// per Int32 or 8 per Int64 item. Example: 3 surrender teams, none dissurrendering and 2
        /// resources give 28 + 14 + 2 + 18 = 62 bytes, or 64 with the order bytes.
        /// </summary>
        public Int32 GetBufSize()
        {
            Int32 _retBufSize =
                28 
                ;
            _retBufSize += 2 + surrenderTeamList.Count * 4;
            _retBufSize += 2 + dissurrenderTeamList.Count * 4;
            _retBufSize += 2 + resourceList.Count * 8;

            return _retBufSize;
        }
        public Int32 GetFullPackBufSize()
        {
            Int32 _retBufSize =
                30 
                ;
            _retBufSize += 2 + surrenderTeamList.Count * 4;
            _retBufSize += 2 + dissurrenderTeamList.Count * 4;
            _retBufSize += 2 + resourceList.Count * 8;

            return _retBufSize;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            campId = _buf.getInt();
            startSurrenderTime = _buf.getLong();
            surrenderDisableTime = _buf.getLong();
            surrenderCDTime = _buf.getLong();
            // Items are appended to the existing lists rather than replacing them, so decoding
            // into an object that already holds entries keeps those entries ahead of the new ones.
            Int16 _surrenderTeamListSize = _buf.getShort();
            // A count read as zero or negative leaves the list unchanged.
            for (Int32 i = 0; i < _surrenderTeamListSize; i++)
            {
                Int32 _surrenderTeamList = 0;
                _surrenderTeamList = _buf.getInt();
                surrenderTeamList.Add(_surrenderTeamList);
            }
            Int16 _dissurrenderTeamListSize = _buf.getShort();
            for (Int32 i = 0; i < _dissurrenderTeamListSize; i++)
            {
                Int32 _dissurrenderTeamList = 0;
                _dissurrenderTeamList = _buf.getInt();
                dissurrenderTeamList.Add(_dissurrenderTeamList);
            }
            // resourceList items are Int64 and are read with getLong, matching the 8 bytes per
            // item counted in GetBufSize.
            Int16 _resourceListSize = _buf.getShort();
            for (Int32 i = 0; i < _resourceListSize; i++)
            {
                Int64 _resourceList = 0;
                _resourceList = _buf.getLong();
                resourceList.Add(_resourceList);
            }
        }
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(campId);
            _buf.putLong(startSurrenderTime);
            _buf.putLong(surrenderDisableTime);
            _buf.putLong(surrenderCDTime);
            // The count is cast to Int16, so each list must hold at most 32767 entries for the
            // prefix to match the items that follow.
            _buf.putShort((Int16)surrenderTeamList.Count);
            for(Int32 i = 0; i < surrenderTeamList.Count; i++)
            {
                _buf.putInt(surrenderTeamList[i]);
            }
            _buf.putShort((Int16)dissurrenderTeamList.Count);
            for(Int32 i = 0; i < dissurrenderTeamList.Count; i++)
            {
                _buf.putInt(dissurrenderTeamList[i]);
            }
            _buf.putShort((Int16)resourceList.Count);
            for(Int32 i = 0; i < resourceList.Count; i++)
            {
                _buf.putLong(resourceList[i]);
            }
        }
        public Byte[] makeFullPackage()
        {
            Int32 _allBufSize = GetBufSize() + 2;
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            _retBuf.put(getMainOrder());
            _retBuf.put(getSubOrder());
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        /// <summary>
        /// A null buffer is skipped. Otherwise this writes the order bytes and the record at the
        /// current position, using GetFullPackBufSize() bytes.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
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
        /// <summary>
        /// Decodes the bare record without order bytes; because decoding appends, only a fresh
        /// instance ends up with lists holding exactly the decoded items.
        /// </summary>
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
