/*
 * Holds one player's room entry and converts it to and from the PelneVia.ALProtocolBuf byte
 * layout. PutUnzipBuf writes the fields in a fixed order and ReadUnzipBuf reads them back in the
 * same order, so the two must change together. The nested lineupInfo and voiceSetting blocks each
 * follow a 4-byte length, so the reader can jump to the next field even if a nested reader
 * consumes a different number of bytes. GetBufSize sizes the body for allocation, and the make and
 * read methods add or leave out the two order bytes.
 */
using System;

/*
 *  入房用户信息
 */

namespace ZALSALIO.p002_MatchOp{
	public class ZALSALIO_002_010_NormalRoomUserInfo:PelneVia._IALProtocolStructure
	{
		/*
		*  玩家uid
		*/
		private long uid;
		/*
		*  玩家名称
		*/
		private string cname;
		/*
		*  用户组id
		*/
		private int groupId;
		/*
		*  阵营
		*/
		private int campId;
		/*
		*  是不是ai
		*/
		private bool isAI;
		/*
		*  ai等级 0 1 2 3 4
		*/
		private int aiLevel;
		/*
		*  第一套阵容信息
		*/
		private Common.Common_Lineup lineupInfo;
		/*
		*  头像
		*/
		private long icon;
		/*
		*  等级
		*/
		private int level;
		/*
		*  等级分
		*/
		private long grades;
		/*
		*  星星
		*/
		private int starhoner;
		/// <summary>
		/// Has no description. On the wire it is an 8-byte long between starhoner and the
		/// voiceSetting block.
		/// </summary>
		private long legendscore;
		/*
		*  语音设置
		*/
		private Common.Common_VoiceSetting voiceSetting;
		/*
		*  当前身份
		*/
		private long iconBgk;
		/*
		*  ai配置id
		*/
		private long isAIControl;
		

		/// <summary>
		/// Both nested objects are created here because GetBufSize, PutUnzipBuf and ReadUnzipBuf
		/// call into them directly. ReadUnzipBuf fills these same instances rather than creating
		/// new ones.
		/// </summary>
		public ZALSALIO_002_010_NormalRoomUserInfo()
		{
			uid = 0;
			cname = String.Empty;
			groupId = 0;
			campId = 0;
			isAI = false;
			aiLevel = 0;
			lineupInfo = new Common.Common_Lineup();
			icon = 0;
			level = 0;
			grades = 0;
			starhoner = 0;
			legendscore = 0;
			voiceSetting = new Common.Common_VoiceSetting();
			iconBgk = 0;
			isAIControl = 0;
		}

		/// <summary>
		/// Both orders are 0. RetNormalRoomInfo embeds this type through PutUnzipBuf, so no order
		/// bytes are written for it there.
		/// </summary>
		public byte getMainOrder(){ return 0; }
		public byte getSubOrder(){ return 0; }
		/**
		* @return 玩家uid
		 */
		public long getUid()
		{
			return uid;
		}
		/**
		* @param _uid 玩家uid
		 */
		public void setUid(long _uid)
		{
			this.uid = _uid;
		}
		/**
		* @return 玩家名称
		 */
		public string getCname()
		{
			return cname;
		}
		/**
		* @param _cname 玩家名称
		 */
		public void setCname(string _cname)
		{
			this.cname = _cname;
		}
		/**
		* @return 用户组id
		 */
		public int getGroupId()
		{
			return groupId;
		}
		/**
		* @param _groupId 用户组id
		 */
		public void setGroupId(int _groupId)
		{
			this.groupId = _groupId;
		}
		/**
		* @return 阵营
		 */
		public int getCampId()
		{
			return campId;
		}
		/**
		* @param _campId 阵营
		 */
		public void setCampId(int _campId)
		{
			this.campId = _campId;
		}
		/**
		* @return 是不是ai
		 */
		public bool getIsAI()
		{
			return isAI;
		}
		/**
		* @param _isAI 是不是ai
		 */
		public void setIsAI(bool _isAI)
		{
			this.isAI = _isAI;
		}
		/**
		* @return ai等级 0 1 2 3 4
		 */
		public int getAiLevel()
		{
			return aiLevel;
		}
		/**
		* @param _aiLevel ai等级 0 1 2 3 4
		 */
		public void setAiLevel(int _aiLevel)
		{
			this.aiLevel = _aiLevel;
		}
		/**
		* @return 第一套阵容信息
		 */
		public Common.Common_Lineup getLineupInfo()
		{
			return lineupInfo;
		}
		/**
		* @param _lineupInfo 第一套阵容信息
		 */
		public void setLineupInfo(Common.Common_Lineup _lineupInfo)
		{
			this.lineupInfo = _lineupInfo;
		}
		/**
		* @return 头像
		 */
		public long getIcon()
		{
			return icon;
		}
		/**
		* @param _icon 头像
		 */
		public void setIcon(long _icon)
		{
			this.icon = _icon;
		}
		/**
		* @return 等级
		 */
		public int getLevel()
		{
			return level;
		}
		/**
		* @param _level 等级
		 */
		public void setLevel(int _level)
		{
			this.level = _level;
		}
		/**
		* @return 等级分
		 */
		public long getGrades()
		{
			return grades;
		}
		/**
		* @param _grades 等级分
		 */
		public void setGrades(long _grades)
		{
			this.grades = _grades;
		}
		/**
		* @return 星星
		 */
		public int getStarhoner()
		{
			return starhoner;
		}
		/**
		* @param _starhoner 星星
		 */
		public void setStarhoner(int _starhoner)
		{
			this.starhoner = _starhoner;
		}
		public long getLegendscore()
		{
			return legendscore;
		}
		public void setLegendscore(long _legendscore)
		{
			this.legendscore = _legendscore;
		}
		/**
		* @return 语音设置
		 */
		public Common.Common_VoiceSetting getVoiceSetting()
		{
			return voiceSetting;
		}
		/**
		* @param _voiceSetting 语音设置
		 */
		public void setVoiceSetting(Common.Common_VoiceSetting _voiceSetting)
		{
			this.voiceSetting = _voiceSetting;
		}
		/**
		* @return 当前身份
		 */
		public long getIconBgk()
		{
			return iconBgk;
		}
		/**
		* @param _iconBgk 当前身份
		 */
		public void setIconBgk(long _iconBgk)
		{
			this.iconBgk = _iconBgk;
		}
		/**
		* @return ai配置id
		 */
		public long getIsAIControl()
		{
			return isAIControl;
		}
		/**
		* @param _isAIControl ai配置id
		 */
		public void setIsAIControl(long _isAIControl)
		{
			this.isAIControl = _isAIControl;
		}

		public int GetBufSize()
		{
			// The fixed-width fields written by PutUnzipBuf add up to 73 bytes, counting the
			// one-byte isAI and the voiceSetting length prefix. voiceSetting's own size is not
			// added anywhere, so it is covered by this constant. The string and the lineup vary
			// per instance and are added below, the lineup with its 4-byte length prefix.
			int _retSize = 75;
			_retSize += PelneVia.ALProtocolCommon.GetStringBufSize(cname);
			_retSize += 4 + lineupInfo.GetBufSize();
			return _retSize;
		}
		/// <summary>
		/// Equals GetBufSize plus the main and sub order bytes: 75 + 2 = 77 before the variable
		/// parts.
		/// </summary>
		public int GetFullPackBufSize()
		{
			// order 2;
			int _retSize = 77;
			_retSize += PelneVia.ALProtocolCommon.GetStringBufSize(cname);
			_retSize += 4 + lineupInfo.GetBufSize();
			return _retSize;
		}
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
			cname = _buf.getString();
			groupId = _buf.getInt();
			campId = _buf.getInt();
			// Any nonzero byte decodes as true; PutUnzipBuf writes only 1 or 0.
			isAI = _buf.get() == 0 ? false:true;
			aiLevel = _buf.getInt();
			int lineupInfoSize = _buf.getInt();
			// Records where the lineup body starts so the cursor can be set past it afterwards.
			// For example, a prefix of 20 read before position p leaves the cursor at p + 20,
			// however much the nested reader consumed.
			int _retPos1 = _buf.getCurPos();
			lineupInfo.ReadUnzipBuf(_buf);
			_buf.setPosition(_retPos1 + lineupInfoSize);
			icon = _buf.getLong();
			level = _buf.getInt();
			grades = _buf.getLong();
			starhoner = _buf.getInt();
			legendscore = _buf.getLong();
			int voiceSettingSize = _buf.getInt();
			int _retPos3 = _buf.getCurPos();
			voiceSetting.ReadUnzipBuf(_buf);
			_buf.setPosition(_retPos3 + voiceSettingSize);
			iconBgk = _buf.getLong();
			isAIControl = _buf.getLong();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			_buf.putString(cname);
			_buf.putInt(groupId);
			_buf.putInt(campId);
			_buf.put(isAI?(byte)1:(byte)0);
			_buf.putInt(aiLevel);
			// This prefix must equal the number of bytes lineupInfo.PutUnzipBuf then writes,
			// because ReadUnzipBuf skips exactly that many bytes to reach icon.
			_buf.putInt(lineupInfo.GetBufSize());
			lineupInfo.PutUnzipBuf(_buf);
			_buf.putLong(icon);
			_buf.putInt(level);
			_buf.putLong(grades);
			_buf.putInt(starhoner);
			_buf.putLong(legendscore);
			// Works like the lineup prefix: the reader uses this length to find iconBgk.
			_buf.putInt(voiceSetting.GetBufSize());
			voiceSetting.PutUnzipBuf(_buf);
			_buf.putLong(iconBgk);
			_buf.putLong(isAIControl);
		}

		public byte[] makeFullPackage()
		{
			// Allocates the body size plus the two order bytes, which are written first.
			int _retPackageSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			_retBuf.put(getMainOrder());
			_retBuf.put(getSubOrder());
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			// A null target is ignored and nothing is written.
			if (_recBuf == null)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			// Writes the body only, with no order bytes, so the result can be fed straight to
			// ReadUnzipBuf.
			int _retPackageSize = GetBufSize();
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			// ReadUnzipBuf reads no order bytes, so the array should hold only the body, as
			// makePackage produces.
			PelneVia.ALProtocolBuf wBuf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(wBuf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
