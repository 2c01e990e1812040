/*
 * Builds and parses the byte form of the custom-room requests in the main-order-8 group, one class
 * for each of sub orders 1 through 9. Each class writes its fields in a fixed order with
 * PutUnzipBuf and reads them back in the same order with ReadUnzipBuf. makeFullPackage prepends
 * the main and sub order bytes, makePackage returns the body alone, and readPackage expects the
 * body without that header. Booleans travel as one byte each. The lineup request wraps a nested
 * Common_Lineup in a 4-byte length prefix, so a reader lands after it whatever the nested read
 * consumed. Size methods must match what PutUnzipBuf writes, because allocation relies on them.
 */
using System;

namespace OBLANOR.p008_CustomGameOpt
{
    //设置自定义房间请求
    public class OBLANOR_008_001_ReqSetupCustomTeam : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// Wire order is dungeonId, minGrade, password, isCanOb, matchType, isEquite. PutUnzipBuf
        /// and ReadUnzipBuf both follow it, and any change must be made in both and in the two size
        /// methods.
        /// </summary>
        private long dungeonId; 
        private Int32 minGrade; 
        private string password; 
        private bool isCanOb; 
        private Int32 matchType; 
        private bool isEquite; 
        #region 其他方式
        public OBLANOR_008_001_ReqSetupCustomTeam()
        {
            dungeonId = (long)0; 
            minGrade = (Int32)0; 
            // Empty by default, so a request built without setPassword still passes a string to
            // the size and write paths.
            password = string.Empty;
            isCanOb = (bool)false; 
            matchType = (Int32)0; 
            isEquite = (bool)false; 
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 1;
        }

       public long getDungeonId()
        {
            return dungeonId;
        }

        public void setDungeonId(long _dungeonId)
        {
            dungeonId = _dungeonId;
        }
      public Int32 getMinGrade()
        {
            return minGrade;
        }

        public void setMinGrade(Int32 _minGrade)
        {
            minGrade = _minGrade;
        }
      public string getPassword()
        {
            return password;
        }

        /// <summary>
        /// Stored as given, with no null or length check here; the value reaches GetStringBufSize
        /// and putString unchanged.
        /// </summary>
        public void setPassword(string _password)
        {
            password = _password;
        }
      public bool getIsCanOb()
        {
            return isCanOb;
        }

        public void setIsCanOb(bool _isCanOb)
        {
            isCanOb = _isCanOb;
        }
      public Int32 getMatchType()
        {
            return matchType;
        }

        public void setMatchType(Int32 _matchType)
        {
            matchType = _matchType;
        }
      public bool getIsEquite()
        {
            return isEquite;
        }

        public void setIsEquite(bool _isEquite)
        {
            isEquite = _isEquite;
        }
 
        /// <summary>
        /// Body size: 8 for dungeonId, 4 for minGrade, the password's encoded size, 1 for each
        /// boolean byte and 4 for matchType. That is 18 bytes plus the password part.
        /// </summary>
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(long);  
      iBufSize += sizeof(Int32);  
      iBufSize += PelneVia.ALProtocolCommon.GetStringBufSize(password); 
      iBufSize += sizeof(byte);  
      iBufSize += sizeof(Int32);  
      iBufSize += sizeof(byte);  
            return iBufSize;
        }

        /// <summary>
        /// Lists the terms in a different order from GetBufSize but adds the same amounts, plus the
        /// two header bytes: 20 bytes plus the password part.
        /// </summary>
        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(long);  
            iBufSize += PelneVia.ALProtocolCommon.GetStringBufSize(password); 
            iBufSize += sizeof(Int32);  
            iBufSize += sizeof(byte);  
            iBufSize += sizeof(Int32);  
            iBufSize += sizeof(byte);  
            return iBufSize;
        }

        /// <summary>
        /// Reads in the order PutUnzipBuf writes. For each boolean byte, only 0 gives false and any
        /// other value gives true.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             dungeonId = _buf.getLong(); 
             minGrade = _buf.getInt(); 
            password = _buf.getString(); 
             isCanOb = _buf.get() == 0 ? false : true; 
             matchType = _buf.getInt(); 
             isEquite = _buf.get() == 0 ? false : true; 
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(dungeonId); 
            _buf.putInt(minGrade); 
            _buf.putString(password); 
            // Each boolean becomes a single byte, 1 for true and 0 for false, matching the one
            // byte GetBufSize counts for it.
            if (isCanOb == true)
            { 
              _buf.put(1); 
            } 
            else 
            { 
              _buf.put(0); 
            } 
            _buf.putInt(matchType); 
            if (isEquite == true)
            { 
              _buf.put(1); 
            } 
            else 
            { 
              _buf.put(0); 
            } 
        }

       
        /// <summary>
        /// Allocates GetBufSize plus 2, writes orders 8 and 1, then the body. A password whose
        /// encoded size differs from what GetStringBufSize reports would not fit this allocation.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        /// <summary>
        /// Writes into a buffer the caller supplies and must have sized, for example with
        /// GetFullPackBufSize. A null buffer is skipped silently.
        /// </summary>
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        /// <summary>
        /// The array must start at dungeonId, with no order bytes in front.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //发送组队请求 A->C
    public class OBLANOR_008_002_ReqInviteIntoCustomTeam : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// Body is targetUid (8 bytes) then slotId (4 bytes): 12 bytes, or 14 with the header.
        /// </summary>
        private long targetUid; 
        private Int32 slotId; 
        #region 其他方式
        public OBLANOR_008_002_ReqInviteIntoCustomTeam()
        {
            targetUid = (long)0; 
            slotId = (Int32)0; 
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 2;
        }

       public long getTargetUid()
        {
            return targetUid;
        }

        public void setTargetUid(long _targetUid)
        {
            targetUid = _targetUid;
        }
      public Int32 getSlotId()
        {
            return slotId;
        }

        public void setSlotId(Int32 _slotId)
        {
            slotId = _slotId;
        }
 
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(long);  
      iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(long);  
            iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             targetUid = _buf.getLong(); 
             slotId = _buf.getInt(); 
        }

        /// <summary>
        /// The long goes before the int. The reader must take them in the same order, because the
        /// two widths differ.
        /// </summary>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(targetUid); 
            _buf.putInt(slotId); 
        }

       
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //拒绝加入队伍的请求 C->A
    public class OBLANOR_008_003_ReqRejectJoinCustomTeam : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// Body is roomId, inviteSerialize, then rejectType: 8 + 8 + 4 = 20 bytes, or 22 with the
        /// header.
        /// </summary>
        private long roomId; 
        private long inviteSerialize; 
        private Int32 rejectType; 
        #region 其他方式
        public OBLANOR_008_003_ReqRejectJoinCustomTeam()
        {
            roomId = (long)0; 
            inviteSerialize = (long)0; 
            rejectType = (Int32)0; 
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 3;
        }

       public long getRoomId()
        {
            return roomId;
        }

        public void setRoomId(long _roomId)
        {
            roomId = _roomId;
        }
      public long getInviteSerialize()
        {
            return inviteSerialize;
        }

        public void setInviteSerialize(long _inviteSerialize)
        {
            inviteSerialize = _inviteSerialize;
        }
      public Int32 getRejectType()
        {
            return rejectType;
        }

        public void setRejectType(Int32 _rejectType)
        {
            rejectType = _rejectType;
        }
 
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(long);  
      iBufSize += sizeof(long);  
      iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(long);  
            iBufSize += sizeof(long);  
            iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        /// <summary>
        /// The two longs come first. Swapping roomId and inviteSerialize here would still parse
        /// without error but give each the other's value, because both are 8 bytes wide.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             roomId = _buf.getLong(); 
             inviteSerialize = _buf.getLong(); 
             rejectType = _buf.getInt(); 
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(roomId); 
            _buf.putLong(inviteSerialize); 
            _buf.putInt(rejectType); 
        }

       
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //接受组队请求 C->A
    public class OBLANOR_008_004_ReqAcceptJoinCustomTeam : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// The same two longs as the reject request, without rejectType: a 16-byte body and an
        /// 18-byte full package.
        /// </summary>
        private long roomId; 
        private long inviteSerialize; 
        #region 其他方式
        public OBLANOR_008_004_ReqAcceptJoinCustomTeam()
        {
            roomId = (long)0; 
            inviteSerialize = (long)0; 
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 4;
        }

       public long getRoomId()
        {
            return roomId;
        }

        public void setRoomId(long _roomId)
        {
            roomId = _roomId;
        }
      public long getInviteSerialize()
        {
            return inviteSerialize;
        }

        public void setInviteSerialize(long _inviteSerialize)
        {
            inviteSerialize = _inviteSerialize;
        }
 
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(long);  
      iBufSize += sizeof(long);  
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(long);  
            iBufSize += sizeof(long);  
            return iBufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             roomId = _buf.getLong(); 
             inviteSerialize = _buf.getLong(); 
        }

        /// <summary>
        /// roomId is written before inviteSerialize, the same order as the reject request, which
        /// lets both share the leading 16 bytes of layout.
        /// </summary>
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(roomId); 
            _buf.putLong(inviteSerialize); 
        }

       
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //修改自定义房间阵容 C->A
    public class OBLANOR_008_005_ReqSetCustomTeamLineUp : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// teamConfigID is written first, then lineupInfo as a 4-byte length followed by the
        /// lineup's own bytes.
        /// </summary>
        private long teamConfigID; 
        private Common.Common_Lineup lineupInfo; 
        #region 其他方式
        public OBLANOR_008_005_ReqSetCustomTeamLineUp()
        {
            teamConfigID = (long)0; 
            // Starts with a new lineup so the size and write methods have an object to call.
            // ReadUnzipBuf later fills this held lineup rather than assigning a new one.
            lineupInfo = new Common.Common_Lineup();
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 5;
        }

       public long getTeamConfigID()
        {
            return teamConfigID;
        }

        public void setTeamConfigID(long _teamConfigID)
        {
            teamConfigID = _teamConfigID;
        }
      public Common.Common_Lineup getLineupInfo()
        {
            return lineupInfo;
        }

        /// <summary>
        /// Replaces the held lineup. GetBufSize, GetFullPackBufSize, PutUnzipBuf and ReadUnzipBuf
        /// all call methods on lineupInfo without a check, so it has to stay set.
        /// </summary>
        public void setLineupInfo(Common.Common_Lineup _lineupInfo)
        {
            lineupInfo = _lineupInfo;
        }
 
      /// <summary>
      /// The 4 counts the length prefix written before the lineup. With a lineup of 20 bytes, the
      /// body is 8 + 4 + 20 = 32 and the full package 34.
      /// </summary>
      public int GetBufSize()
        {
            Int32 iBufSize = 0;
            iBufSize += sizeof(long);  
            iBufSize += 4 + lineupInfo.GetBufSize();
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(long);  
            iBufSize += 4 + lineupInfo.GetBufSize();
            return iBufSize;
        }

        /// <summary>
        /// Reads the declared lineup length, records where the lineup starts, and lets the lineup
        /// parse itself. It then moves to the start plus the declared length, so the final position
        /// comes from the prefix, not from how many bytes the nested read consumed.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             teamConfigID = _buf.getLong(); 
             Int32 lineupInfo_length = _buf.getInt();
            int currentPos1 = _buf.getCurPos();
             lineupInfo.ReadUnzipBuf(_buf); 
            // Example: a prefix of 20 with the lineup starting at offset 10 leaves the buffer at
            // 30. Bytes the lineup did not read are skipped, which keeps anything after it
            // aligned.
            _buf.setPosition(currentPos1 + lineupInfo_length);
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putLong(teamConfigID); 
          // The prefix is the lineup's computed size. Common_Lineup.GetBufSize must therefore
          // equal what its PutUnzipBuf writes, or a reader's jump lands at the wrong offset.
          _buf.putInt(lineupInfo.GetBufSize()); 
            lineupInfo.PutUnzipBuf(_buf); 
        }

       
        /// <summary>
        /// lineupInfo.GetBufSize is called once here through GetBufSize and again inside
        /// PutUnzipBuf for the prefix. Both calls must return the same value or the allocated
        /// buffer will not match the bytes written.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        /// <summary>
        /// The array must start at teamConfigID, followed by the length-prefixed lineup, with no
        /// order bytes in front.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //查询自定义房间信息请求
    public class OBLANOR_008_006_ReqQueryCustomTeamInfo : PelneVia._IALProtocolStructure
    {
        #region 其他方式
        /// <summary>
        /// No fields: the body is empty and the full package is just the two bytes 8 and 6.
        /// </summary>
        public OBLANOR_008_006_ReqQueryCustomTeamInfo()
        {
                    }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 6;
        }

       
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            return iBufSize;
        }

        /// <summary>
        /// Nothing to read. An empty body leaves the buffer where it was.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
        }

       
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //自定义房间的添加机器人请求
    public class OBLANOR_008_007_ReqAddCustomTeamRobot : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// One 4-byte slotId, giving a 4-byte body and a 6-byte full package.
        /// </summary>
        private Int32 slotId; 
        #region 其他方式
        public OBLANOR_008_007_ReqAddCustomTeamRobot()
        {
            slotId = (Int32)0; 
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 7;
        }

       public Int32 getSlotId()
        {
            return slotId;
        }

        public void setSlotId(Int32 _slotId)
        {
            slotId = _slotId;
        }
 
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             slotId = _buf.getInt(); 
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putInt(slotId); 
        }

       
        /// <summary>
        /// Produces 6 bytes: 8, 7, then the 4-byte slotId.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //自定义房间的离开房间请求
    public class OBLANOR_008_008_ReqLeaveCustomTeam : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// One 4-byte slot: the same layout as the add-robot request, but sent with sub order 8.
        /// </summary>
        private Int32 slot; 
        #region 其他方式
        public OBLANOR_008_008_ReqLeaveCustomTeam()
        {
            slot = (Int32)0; 
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 8;
        }

       public Int32 getSlot()
        {
            return slot;
        }

        public void setSlot(Int32 _slot)
        {
            slot = _slot;
        }
 
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
      iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            iBufSize += sizeof(Int32);  
            return iBufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
             slot = _buf.getInt(); 
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putInt(slot); 
        }

       
        /// <summary>
        /// Produces 6 bytes: 8, 8, then the 4-byte slot.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
    //自定义房间的开始游戏请求
    public class OBLANOR_008_009_ReqStartCustomGame : PelneVia._IALProtocolStructure
    {
        #region 其他方式
        /// <summary>
        /// No fields: the body is empty and the full package is just the two bytes 8 and 9.
        /// </summary>
        public OBLANOR_008_009_ReqStartCustomGame()
        {
                    }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 9;
        }

       
        public int GetBufSize()
        {
            Int32 iBufSize = 0;
            return iBufSize;
        }

        public int GetFullPackBufSize()
        {
            Int32 iBufSize = 2;
            return iBufSize;
        }

        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
        }

        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
        }

       
        public byte[] makeFullPackage()
        {
            int i = GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            buf.put(getMainOrder());
            buf.put(getSubOrder());
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
        /// <summary>
        /// With no body, this writes only the two order bytes into the caller's buffer, or nothing
        /// when the buffer is null.
        /// </summary>
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int i = GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(i);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        /// <summary>
        /// Reads nothing from the wrapped array, since this request has no fields to fill.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        #endregion
    }
}
