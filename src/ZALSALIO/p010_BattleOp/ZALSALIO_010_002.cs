/*
 * Defines the binary record types for a team and its nested entries, plus two top-level messages
 * that carry main and sub orders 10/2 and 10/3. Every class follows one contract: GetBufSize
 * predicts the body length, PutUnzipBuf writes the fields in a fixed order, and ReadUnzipBuf reads
 * them back in that same order. makeFullPackage puts a main order byte and a sub order byte in
 * front of the body. Lists of structures are written as a short count and then, for each element,
 * an int length followed by the element body. The reader uses that length to move the cursor after
 * each element, so an element's GetBufSize must equal what its PutUnzipBuf writes.
 */
using PelneVia;
using System.Collections.Generic;
using GCGame;


namespace ZALSALIO.p010_BattleOp {  
	//自定义结构 Team
	public class ZALSALIO_010_002_Iner_Team : _IALProtocolStructure {
	
			private int teamState;	  			
			private int mainCityLvl;	  			
			/// <summary>
			/// Holds raw longs written with a short count and no per-entry length prefix, unlike
			/// the structure lists below.
			/// </summary>
			private List<long> resourceList;		  			
			private int groupId;	  			
			private List<ZALSALIO_010_002_Iner_TeamActorAIValue> teamActorAIValue;		  			
			private List<ZALSALIO_010_002_Iner_ActorTeamCardInfo> cardInfoList;		  			
			private List<ZALSALIO_010_002_Iner_ActorTeamHeroInfo> heroInfoList;		  			
			private List<ZALSALIO_010_002_Iner_ActorTeamSkillInfo> teamSkillInfoList;		  			
			private List<ZALSALIO_010_002_Iner_TaskInfo> DealTaskList;		  			
			private List<ZALSALIO_010_002_Iner_TaskInfo> AllCurTaskList;		  			
			/// <summary>
			/// The field has the same name as its type. It is written last, after every list, with
			/// its own int length prefix.
			/// </summary>
			private ZALSALIO_010_002_Iner_DataAnalysis ZALSALIO_010_002_Iner_DataAnalysis;
		
	
		/// <summary>
		/// Starts every list empty and every scalar at zero, so a fresh instance writes zeros and
		/// empty counts. ReadUnzipBuf later appends to these same lists rather than replacing them.
		/// </summary>
		public ZALSALIO_010_002_Iner_Team () {
			teamState = 0;	  
			mainCityLvl = 0;	  
			resourceList = new List<long>();	    		
			groupId = 0;	  
			teamActorAIValue = new List<ZALSALIO_010_002_Iner_TeamActorAIValue>();	    		
			cardInfoList = new List<ZALSALIO_010_002_Iner_ActorTeamCardInfo>();	    		
			heroInfoList = new List<ZALSALIO_010_002_Iner_ActorTeamHeroInfo>();	    		
			teamSkillInfoList = new List<ZALSALIO_010_002_Iner_ActorTeamSkillInfo>();	    		
			DealTaskList = new List<ZALSALIO_010_002_Iner_TaskInfo>();	    		
			AllCurTaskList = new List<ZALSALIO_010_002_Iner_TaskInfo>();	    		
			this.ZALSALIO_010_002_Iner_DataAnalysis = new ZALSALIO_010_002_Iner_DataAnalysis();
		}
		
		/// <summary>
		/// Zero main and sub orders are used by the nested structures in this file. makeFullPackage
		/// still writes these two zero bytes as the header.
		/// </summary>
		public byte getMainOrder(){
				return  0;
		}
		
		public byte getSubOrder(){
				return  0;
		}
		
		public int getTeamState(){
				return this.teamState;
		}
		
		public void setTeamState(int _teamState){
				teamState = _teamState;
		}
		public int getMainCityLvl(){
				return this.mainCityLvl;
		}
		
		public void setMainCityLvl(int _mainCityLvl){
				mainCityLvl = _mainCityLvl;
		}
		/// <summary>
		/// Returns the live list, so a caller that adds or removes entries through it changes what
		/// PutUnzipBuf writes and what GetBufSize counts.
		/// </summary>
		public List<long> getResourceList(){
			return this.resourceList;
		}
		
		public void addResourceList(long _resourceList){
			 this.resourceList.Add(_resourceList);
		}
		
		public int getGroupId(){
				return this.groupId;
		}
		
		public void setGroupId(int _groupId){
				groupId = _groupId;
		}
		public List<ZALSALIO_010_002_Iner_TeamActorAIValue> getTeamActorAIValue(){
			return this.teamActorAIValue;
		}
		
		public void addTeamActorAIValue(ZALSALIO_010_002_Iner_TeamActorAIValue _teamActorAIValue){
			 this.teamActorAIValue.Add(_teamActorAIValue);
		}
		public List<ZALSALIO_010_002_Iner_ActorTeamCardInfo> getCardInfoList(){
			return this.cardInfoList;
		}
		
		public void addCardInfoList(ZALSALIO_010_002_Iner_ActorTeamCardInfo _cardInfoList){
			 this.cardInfoList.Add(_cardInfoList);
		}
		public List<ZALSALIO_010_002_Iner_ActorTeamHeroInfo> getHeroInfoList(){
			return this.heroInfoList;
		}
		
		public void addHeroInfoList(ZALSALIO_010_002_Iner_ActorTeamHeroInfo _heroInfoList){
			 this.heroInfoList.Add(_heroInfoList);
		}
		public List<ZALSALIO_010_002_Iner_ActorTeamSkillInfo> getTeamSkillInfoList(){
			return this.teamSkillInfoList;
		}
		
		public void addTeamSkillInfoList(ZALSALIO_010_002_Iner_ActorTeamSkillInfo _teamSkillInfoList){
			 this.teamSkillInfoList.Add(_teamSkillInfoList);
		}
		public List<ZALSALIO_010_002_Iner_TaskInfo> getDealTaskList(){
			return this.DealTaskList;
		}
		
		public void addDealTaskList(ZALSALIO_010_002_Iner_TaskInfo _DealTaskList){
			 this.DealTaskList.Add(_DealTaskList);
		}
		public List<ZALSALIO_010_002_Iner_TaskInfo> getAllCurTaskList(){
			return this.AllCurTaskList;
		}
		
		public void addAllCurTaskList(ZALSALIO_010_002_Iner_TaskInfo _AllCurTaskList){
			 this.AllCurTaskList.Add(_AllCurTaskList);
		}
		/// <summary>
		/// Returns the held instance itself, so changes made through it are what PutUnzipBuf
		/// writes.
		/// </summary>
		public ZALSALIO_010_002_Iner_DataAnalysis getZALSALIO_010_002_Iner_DataAnalysis(){
				return this.ZALSALIO_010_002_Iner_DataAnalysis;
		}
		
		/// <summary>
		/// Replaces the nested instance by reference. ReadUnzipBuf fills whichever instance is held
		/// when it runs.
		/// </summary>
		public void setZALSALIO_010_002_Iner_DataAnalysis(ZALSALIO_010_002_Iner_DataAnalysis _ZALSALIO_010_002_Iner_DataAnalysis){
				this.ZALSALIO_010_002_Iner_DataAnalysis = _ZALSALIO_010_002_Iner_DataAnalysis;
		}
		
		/// <summary>
		/// Sums a fixed base of 52 with each list's share: one SHORT count per list and
		/// MemSize.LONG per resource. The AI value, card and both task lists add an INT prefix plus
		/// the element's own GetBufSize per entry, and hero and skill entries add a flat 48 and 41
		/// each.
		/// </summary>
		public int GetBufSize(){
		
			int _retSize = 52;
			 //计算变量resourceList的长度   每个长度为 MemSize.LONG	
			_retSize += MemSize.SHORT + resourceList.Count*MemSize.LONG;	//计算List大小
			//计算vector数组变量teamActorAIValue长度 
			_retSize += MemSize.SHORT;	//计算List大小
			// Each entry costs its INT length prefix plus its own body size, which mirrors the
			// pair PutUnzipBuf emits for that entry.
			for(int i=0; i<teamActorAIValue.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += teamActorAIValue[i].GetBufSize();	    
			}
			
			//计算vector数组变量cardInfoList长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<cardInfoList.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += cardInfoList[i].GetBufSize();	    
			} 
			//计算变量heroInfoList的长度   每个长度为 48		
			_retSize += MemSize.SHORT + heroInfoList.Count*48;	//计算List大小
			//计算变量teamSkillInfoList的长度   每个长度为 41		
			_retSize += MemSize.SHORT + teamSkillInfoList.Count*41;	//计算List大小
			//计算vector数组变量DealTaskList长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<DealTaskList.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += DealTaskList[i].GetBufSize();	    
			}
			
			//计算vector数组变量AllCurTaskList长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<AllCurTaskList.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += AllCurTaskList[i].GetBufSize();	    
			} 
			return _retSize;
		}
		
		/// <summary>
		/// Runs the same sum as GetBufSize but starts from 54, two more than its base. The extra
		/// two match the main and sub order bytes that makeFullPackage writes before the body.
		/// </summary>
		public int GetFullPackBufSize(){
		
			int _retSize = 54;
			 //计算变量resourceList的长度   每个长度为 MemSize.LONG	
			_retSize += MemSize.SHORT + resourceList.Count*MemSize.LONG;	//计算List大小
			//计算vector数组变量teamActorAIValue长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<teamActorAIValue.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += teamActorAIValue[i].GetBufSize();	    
			}
			
			//计算vector数组变量cardInfoList长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<cardInfoList.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += cardInfoList[i].GetBufSize();	    
			} 
			//计算变量heroInfoList的长度   每个长度为 48		
			_retSize += MemSize.SHORT + heroInfoList.Count*48;	//计算List大小
			//计算变量teamSkillInfoList的长度   每个长度为 41		
			_retSize += MemSize.SHORT + teamSkillInfoList.Count*41;	//计算List大小
			//计算vector数组变量DealTaskList长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<DealTaskList.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += DealTaskList[i].GetBufSize();	    
			}
			
			//计算vector数组变量AllCurTaskList长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<AllCurTaskList.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += AllCurTaskList[i].GetBufSize();	    
			} 
			return _retSize;
		}
		
		/// <summary>
		/// Reads fields in exactly the order PutUnzipBuf writes them, so any change to order or
		/// types on one side must be made on the other. Scalars are overwritten, but every list is
		/// appended to, so reading twice into one instance keeps the entries from both reads.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf){
		
			teamState = _buf.getInt();		
			
			mainCityLvl = _buf.getInt();		
			//遍历变量resourceList
 			short resourceListSize = _buf.getShort();		
			// A count of zero or below skips the loop and leaves resourceList unchanged.
			for (int i = 0; i < resourceListSize; ++i){
				
				long resourceListTempValue = 0;
				resourceListTempValue = _buf.getLong();
				resourceList.Add(resourceListTempValue);
 			}				
			
			groupId = _buf.getInt();		
			
			//遍历vector数组变量teamActorAIValue
			short teamActorAIValueSize = _buf.getShort();		
			for (int i = 0; i < teamActorAIValueSize; ++i){
				
				ZALSALIO_010_002_Iner_TeamActorAIValue teamActorAIValueTempValue = new ZALSALIO_010_002_Iner_TeamActorAIValue();
					int teamActorAIValue_Tmp_Len = _buf.getInt();     //取得结构大小
					int teamActorAIValue_Tmp_Pos = _buf.getCurPos();  //取得结构偏移，由于调用结构体读取，游标会偏移，后面需要根据大小进行设置
				teamActorAIValueTempValue.ReadUnzipBuf(_buf);
					// The declared length, not the element reader, decides where the next element
					// starts. If the reader consumes 10 bytes but the prefix says 14, the last 4
					// are skipped; if it consumes more than the prefix says, the cursor is moved
					// back.
					_buf.setPosition(teamActorAIValue_Tmp_Pos + teamActorAIValue_Tmp_Len);
				teamActorAIValue.Add(teamActorAIValueTempValue);
 			}				
			//遍历vector数组变量cardInfoList
			short cardInfoListSize = _buf.getShort();		
			for (int i = 0; i < cardInfoListSize; ++i){
				
				ZALSALIO_010_002_Iner_ActorTeamCardInfo cardInfoListTempValue = new ZALSALIO_010_002_Iner_ActorTeamCardInfo();
					int cardInfoList_Tmp_Len = _buf.getInt();     //取得结构大小
					int cardInfoList_Tmp_Pos = _buf.getCurPos();  //取得结构偏移，由于调用结构体读取，游标会偏移，后面需要根据大小进行设置
				cardInfoListTempValue.ReadUnzipBuf(_buf);
					_buf.setPosition(cardInfoList_Tmp_Pos + cardInfoList_Tmp_Len);
				cardInfoList.Add(cardInfoListTempValue);
 			}				
			//遍历变量heroInfoList
 			short heroInfoListSize = _buf.getShort();		
			// Like the other structure lists, each hero entry is framed by an int length that is
			// read before its body.
			for (int i = 0; i < heroInfoListSize; ++i){
				
				ZALSALIO_010_002_Iner_ActorTeamHeroInfo heroInfoListTempValue = new ZALSALIO_010_002_Iner_ActorTeamHeroInfo();
					int heroInfoList_Tmp_Len = _buf.getInt();     //取得结构大小
					int heroInfoList_Tmp_Pos = _buf.getCurPos();  //取得结构偏移，由于调用结构体读取，游标会偏移，后面需要根据大小进行设置
				heroInfoListTempValue.ReadUnzipBuf(_buf);
					_buf.setPosition(heroInfoList_Tmp_Pos + heroInfoList_Tmp_Len);
				heroInfoList.Add(heroInfoListTempValue);
 			}				
			
			//遍历变量teamSkillInfoList
 			short teamSkillInfoListSize = _buf.getShort();		
			for (int i = 0; i < teamSkillInfoListSize; ++i){
				
				ZALSALIO_010_002_Iner_ActorTeamSkillInfo teamSkillInfoListTempValue = new ZALSALIO_010_002_Iner_ActorTeamSkillInfo();
					int teamSkillInfoList_Tmp_Len = _buf.getInt();     //取得结构大小
					int teamSkillInfoList_Tmp_Pos = _buf.getCurPos();  //取得结构偏移，由于调用结构体读取，游标会偏移，后面需要根据大小进行设置
				teamSkillInfoListTempValue.ReadUnzipBuf(_buf);
					_buf.setPosition(teamSkillInfoList_Tmp_Pos + teamSkillInfoList_Tmp_Len);
				teamSkillInfoList.Add(teamSkillInfoListTempValue);
 			}				
			//遍历vector数组变量DealTaskList
			short DealTaskListSize = _buf.getShort();		
			for (int i = 0; i < DealTaskListSize; ++i){
				
				ZALSALIO_010_002_Iner_TaskInfo DealTaskListTempValue = new ZALSALIO_010_002_Iner_TaskInfo();
					int DealTaskList_Tmp_Len = _buf.getInt();     //取得结构大小
					int DealTaskList_Tmp_Pos = _buf.getCurPos();  //取得结构偏移，由于调用结构体读取，游标会偏移，后面需要根据大小进行设置
				DealTaskListTempValue.ReadUnzipBuf(_buf);
					_buf.setPosition(DealTaskList_Tmp_Pos + DealTaskList_Tmp_Len);
				DealTaskList.Add(DealTaskListTempValue);
 			}				
			//遍历vector数组变量AllCurTaskList
			short AllCurTaskListSize = _buf.getShort();		
			for (int i = 0; i < AllCurTaskListSize; ++i){
				
				ZALSALIO_010_002_Iner_TaskInfo AllCurTaskListTempValue = new ZALSALIO_010_002_Iner_TaskInfo();
					int AllCurTaskList_Tmp_Len = _buf.getInt();     //取得结构大小
					int AllCurTaskList_Tmp_Pos = _buf.getCurPos();  //取得结构偏移，由于调用结构体读取，游标会偏移，后面需要根据大小进行设置
				AllCurTaskListTempValue.ReadUnzipBuf(_buf);
					_buf.setPosition(AllCurTaskList_Tmp_Pos + AllCurTaskList_Tmp_Len);
				AllCurTaskList.Add(AllCurTaskListTempValue);
 			}				
			
			//解析struct变量:FightData长度  实际解析按照实际的类的结构为准 ！！！
 			int FightData_Len = _buf.getInt();			
			int FightData_Pos = _buf.getCurPos();
			this.ZALSALIO_010_002_Iner_DataAnalysis.ReadUnzipBuf(_buf);
			 _buf.setPosition(FightData_Pos + FightData_Len);		
			
		}
	
		
		/// <summary>
		/// Writes into a buffer that the caller has already sized, normally from GetBufSize. Each
		/// count is cast to short, which keeps only the low 16 bits, so 40000 entries would be
		/// written as -25536 and read back as no entries.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf){
		
			_buf.putInt(teamState);
			_buf.putInt(mainCityLvl);
			//put变量resourceList， вектор 
			_buf.putShort((short)resourceList.Count);
			for(int i=0; i<resourceList.Count; ++i){
				
				_buf.putLong(resourceList[i]);
			}
			_buf.putInt(groupId);
			//解析vector数组变量teamActorAIValue
			_buf.putShort((short)teamActorAIValue.Count);
  			for (int i = 0; i < teamActorAIValue.Count; ++i){
				// The prefix is the element's GetBufSize, which the reader relies on to find the
				// next element. That method must therefore count exactly what the element's
				// PutUnzipBuf writes.
				_buf.putInt(teamActorAIValue[i].GetBufSize());
		 		teamActorAIValue[i].PutUnzipBuf(_buf);		 
			}
			//解析vector数组变量cardInfoList
			_buf.putShort((short)cardInfoList.Count);
  			for (int i = 0; i < cardInfoList.Count; ++i){
				_buf.putInt(cardInfoList[i].GetBufSize());
		 		cardInfoList[i].PutUnzipBuf(_buf);		 
			}
			//put变量heroInfoList， вектор 
			_buf.putShort((short)heroInfoList.Count);
			for(int i=0; i<heroInfoList.Count; ++i){
				_buf.putInt(heroInfoList[i].GetBufSize());
				heroInfoList[i].PutUnzipBuf(_buf);
			}	
			
			//put变量teamSkillInfoList， вектор 
			_buf.putShort((short)teamSkillInfoList.Count);
			for(int i=0; i<teamSkillInfoList.Count; ++i){
				_buf.putInt(teamSkillInfoList[i].GetBufSize());
				teamSkillInfoList[i].PutUnzipBuf(_buf);
			}	
			//解析vector数组变量DealTaskList
			_buf.putShort((short)DealTaskList.Count);
  			for (int i = 0; i < DealTaskList.Count; ++i){
				_buf.putInt(DealTaskList[i].GetBufSize());
		 		DealTaskList[i].PutUnzipBuf(_buf);		 
			}
			//解析vector数组变量AllCurTaskList
			_buf.putShort((short)AllCurTaskList.Count);
  			for (int i = 0; i < AllCurTaskList.Count; ++i){
				_buf.putInt(AllCurTaskList[i].GetBufSize());
		 		AllCurTaskList[i].PutUnzipBuf(_buf);		 
			}
			 //解析struct变量:ZALSALIO_010_002_Iner_DataAnalysis长度  实际解析按照实际的类的结构为准 ！！！	
			_buf.putInt(this.ZALSALIO_010_002_Iner_DataAnalysis.GetBufSize());
			this.ZALSALIO_010_002_Iner_DataAnalysis.PutUnzipBuf(_buf);
		}
        //制作有包头的包 [两字节协议号][内容]
        /// <summary>
        /// 制作全包
        /// </summary>
        /// <returns>[两字节协议号][内容]</returns>
        public byte[] makeFullPackage()
        {
		    ALProtocolBuf _recBuf;
		    // Allocates the body size plus 2 for the two single-byte order fields that are written
		    // first. For a body of 60 this allocates 62.
		    int len = GetBufSize()+2; 
			_recBuf = ALProtocolBuf.allocate(len);
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
	
 	
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {  
			// A null buffer is ignored: nothing is written and no error is raised.
			if(null == _recBuf){
				return ;
			}
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
        }
 
        public byte[] makePackage()
        {
		    ALProtocolBuf _recBuf;
		    // Allocates the body only, without order bytes, so GetBufSize must cover everything
		    // PutUnzipBuf writes into this buffer.
		    int len = GetBufSize();
			_recBuf = ALProtocolBuf.allocate(len);
			
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
 
        public void readPackage(ALProtocolBuf _buf)
        {
			// Reads the body starting at the buffer's current position. No order bytes are
			// consumed, so a caller holding a full package must move past those two bytes first.
			ReadUnzipBuf(_buf); 
        }
	
        public void readPackage(byte[] _buf)
        {
			// Wraps the array in a new buffer and parses it as a body; no order bytes are read.
			ALProtocolBuf _aLProtocolBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_aLProtocolBuf); 
        }
	

	}
	
	
	//自定义结构 TeamActorAIValue
	public class ZALSALIO_010_002_Iner_TeamActorAIValue : _IALProtocolStructure {
	
			private long actorId;	  			
			/// <summary>
			/// Each entry is framed by an int length on both write and read, and GetBufSize counts
			/// each entry at a flat 12.
			/// </summary>
			private List<ZALSALIO_010_002_Iner_ActorAIValueInfo> aiValueList;
		
	
		/// <summary>
		/// Starts with actorId zero and an empty list, so a fresh instance writes as a zero long
		/// and a zero count.
		/// </summary>
		public ZALSALIO_010_002_Iner_TeamActorAIValue () {
			actorId = 0;	  
			aiValueList = new List<ZALSALIO_010_002_Iner_ActorAIValueInfo>();	    		
		}
		
		public byte getMainOrder(){
				return  0;
		}
		
		public byte getSubOrder(){
				return  0;
		}
		
		public long getActorId(){
				return this.actorId;
		}
		
		public void setActorId(long _actorId){
				actorId = _actorId;
		}
		public List<ZALSALIO_010_002_Iner_ActorAIValueInfo> getAiValueList(){
			return this.aiValueList;
		}
		
		public void addAiValueList(ZALSALIO_010_002_Iner_ActorAIValueInfo _aiValueList){
			 this.aiValueList.Add(_aiValueList);
		}
		
		/// <summary>
		/// Adds a base of 8, one SHORT count and 12 per entry. With three entries the result is 8 +
		/// SHORT + 36.
		/// </summary>
		public int GetBufSize(){
		
			int _retSize = 8;
			//计算变量aiValueList的长度   每个长度为 12		
			_retSize += MemSize.SHORT + aiValueList.Count*12;	//计算List大小
			return _retSize;
		}
		
		/// <summary>
		/// Equals GetBufSize plus 2 for the order bytes: 10 + SHORT + 12 per entry.
		/// </summary>
		public int GetFullPackBufSize(){
		
			int _retSize = 10;
			//计算变量aiValueList的长度   每个长度为 12		
			_retSize += MemSize.SHORT + aiValueList.Count*12;	//计算List大小
			return _retSize;
		}
		
		/// <summary>
		/// Reads actorId before the count, the order PutUnzipBuf uses. The entries are appended to
		/// whatever aiValueList already holds.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf){
		
			actorId = _buf.getLong();		
			
			//遍历变量aiValueList
 			short aiValueListSize = _buf.getShort();		
			for (int i = 0; i < aiValueListSize; ++i){
				
				ZALSALIO_010_002_Iner_ActorAIValueInfo aiValueListTempValue = new ZALSALIO_010_002_Iner_ActorAIValueInfo();
					int aiValueList_Tmp_Len = _buf.getInt();     //取得结构大小
					int aiValueList_Tmp_Pos = _buf.getCurPos();  //取得结构偏移，由于调用结构体读取，游标会偏移，后面需要根据大小进行设置
				aiValueListTempValue.ReadUnzipBuf(_buf);
					_buf.setPosition(aiValueList_Tmp_Pos + aiValueList_Tmp_Len);
				aiValueList.Add(aiValueListTempValue);
 			}				
		}
	
		
		/// <summary>
		/// The long comes first and the count second; ReadUnzipBuf depends on this order.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf){
		
			_buf.putLong(actorId);
			//put变量aiValueList， вектор 
			_buf.putShort((short)aiValueList.Count);
			for(int i=0; i<aiValueList.Count; ++i){
				_buf.putInt(aiValueList[i].GetBufSize());
				aiValueList[i].PutUnzipBuf(_buf);
			}
		}
        //制作有包头的包 [两字节协议号][内容]
        /// <summary>
        /// 制作全包
        /// </summary>
        /// <returns>[两字节协议号][内容]</returns>
        public byte[] makeFullPackage()
        {
		    // Allocates GetBufSize plus 2. With no entries this is 10 + SHORT.
		    ALProtocolBuf _recBuf;
		    int len = GetBufSize()+2; 
			_recBuf = ALProtocolBuf.allocate(len);
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
	
 	
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {  
			if(null == _recBuf){
				return ;
			}
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
        }
 
        public byte[] makePackage()
        {
		    ALProtocolBuf _recBuf;
		    int len = GetBufSize();
			_recBuf = ALProtocolBuf.allocate(len);
			
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
 
        public void readPackage(ALProtocolBuf _buf)
        {
			ReadUnzipBuf(_buf); 
        }
	
        public void readPackage(byte[] _buf)
        {
			ALProtocolBuf _aLProtocolBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_aLProtocolBuf); 
        }
	

	}
	
	
	//自定义结构 TarInfo
	public class ZALSALIO_010_002_Iner_TarInfo : _IALProtocolStructure {
	
			private int type;	  			
			/// <summary>
			/// Kept by reference: setInfoBuffer stores the caller's array, so later changes to that
			/// array show up in what is written.
			/// </summary>
			private byte[] infoBuffer;
		
	
		public ZALSALIO_010_002_Iner_TarInfo () {
			type = 0;	  
			infoBuffer = null;	    		
		}
		
		public byte getMainOrder(){
				return  0;
		}
		
		public byte getSubOrder(){
				return  0;
		}
		
		public int getType(){
				return this.type;
		}
		
		public void setType(int _type){
				type = _type;
		}
		public byte[] getInfoBuffer(){
				return this.infoBuffer;
		}
		
		public void setInfoBuffer(byte[] _infoBuffer){
				infoBuffer = _infoBuffer;
		}
		
		/// <summary>
		/// Adds a base of 4, an INT-sized field and the array length, with a null array counted as
		/// zero bytes. A 10-byte buffer gives 4 + INT + 10, and null gives 4 + INT.
		/// </summary>
		public int GetBufSize(){
		
			int _retSize = 4;
			 //计算vector动态长度数组byte[] infoBuffer 	
			_retSize += MemSize.INT + (infoBuffer==null?0:infoBuffer.Length );
			return _retSize;
		}
		
		public int GetFullPackBufSize(){
		
			int _retSize = 6;
			 //计算vector动态长度数组byte[] infoBuffer 	
			_retSize += MemSize.INT + (infoBuffer==null?0:infoBuffer.Length );
			return _retSize;
		}
		
		/// <summary>
		/// type is read first, then infoBuffer is replaced by whatever array getByteBuffer returns.
		/// Unlike the lists, no earlier content is kept.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf){
		
			type = _buf.getInt();		
			infoBuffer = _buf.getByteBuffer();		
		}
	
		
		/// <summary>
		/// Writes type and then the byte array, the same pair that ReadUnzipBuf reads back with
		/// getInt and getByteBuffer.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf){
		
			_buf.putInt(type);
			_buf.putByteBuffer(infoBuffer);
		}
        //制作有包头的包 [两字节协议号][内容]
        /// <summary>
        /// 制作全包
        /// </summary>
        /// <returns>[两字节协议号][内容]</returns>
        public byte[] makeFullPackage()
        {
		    ALProtocolBuf _recBuf;
		    // For a 10-byte infoBuffer this allocates 4 + INT + 10 + 2.
		    int len = GetBufSize()+2; 
			_recBuf = ALProtocolBuf.allocate(len);
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
	
 	
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {  
			if(null == _recBuf){
				return ;
			}
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
        }
 
        public byte[] makePackage()
        {
		    ALProtocolBuf _recBuf;
		    int len = GetBufSize();
			_recBuf = ALProtocolBuf.allocate(len);
			
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
 
        public void readPackage(ALProtocolBuf _buf)
        {
			ReadUnzipBuf(_buf); 
        }
	
        public void readPackage(byte[] _buf)
        {
			ALProtocolBuf _aLProtocolBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_aLProtocolBuf); 
        }
	

	}
	
	
	//自定义结构 TaskInfo
	public class ZALSALIO_010_002_Iner_TaskInfo : _IALProtocolStructure {
	
			private long taskId;	  			
			/// <summary>
			/// Each target is framed by an int length that ReadUnzipBuf uses to move the cursor
			/// after that target.
			/// </summary>
			private List<ZALSALIO_010_002_Iner_TaskTarget> DealTargetList;
		
	
		public ZALSALIO_010_002_Iner_TaskInfo () {
			taskId = 0;	  
			DealTargetList = new List<ZALSALIO_010_002_Iner_TaskTarget>();	    		
		}
		
		public byte getMainOrder(){
				return  0;
		}
		
		public byte getSubOrder(){
				return  0;
		}
		
		public long getTaskId(){
				return this.taskId;
		}
		
		public void setTaskId(long _taskId){
				taskId = _taskId;
		}
		public List<ZALSALIO_010_002_Iner_TaskTarget> getDealTargetList(){
			return this.DealTargetList;
		}
		
		public void addDealTargetList(ZALSALIO_010_002_Iner_TaskTarget _DealTargetList){
			 this.DealTargetList.Add(_DealTargetList);
		}
		
		/// <summary>
		/// Adds a base of 8, a SHORT count and, per target, an INT prefix plus the target's own
		/// size. Two targets holding 5 data bytes each add 2 × (INT + 4 + INT + 5).
		/// </summary>
		public int GetBufSize(){
		
			int _retSize = 8;
			//计算vector数组变量DealTargetList长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<DealTargetList.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += DealTargetList[i].GetBufSize();	    
			} 
			return _retSize;
		}
		
		public int GetFullPackBufSize(){
		
			int _retSize = 10;
			//计算vector数组变量DealTargetList长度 
			_retSize += MemSize.SHORT;	//计算List大小
			for(int i=0; i<DealTargetList.Count; ++i)
			{ 
				_retSize += MemSize.INT;
 				_retSize += DealTargetList[i].GetBufSize();	    
			} 
			return _retSize;
		}
		
		/// <summary>
		/// Reads taskId before the targets, matching PutUnzipBuf. The targets are appended to the
		/// existing list, not swapped in.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf){
		
			taskId = _buf.getLong();		
			//遍历vector数组变量DealTargetList
			short DealTargetListSize = _buf.getShort();		
			for (int i = 0; i < DealTargetListSize; ++i){
				
				ZALSALIO_010_002_Iner_TaskTarget DealTargetListTempValue = new ZALSALIO_010_002_Iner_TaskTarget();
					int DealTargetList_Tmp_Len = _buf.getInt();     //取得结构大小
					int DealTargetList_Tmp_Pos = _buf.getCurPos();  //取得结构偏移，由于调用结构体读取，游标会偏移，后面需要根据大小进行设置
				DealTargetListTempValue.ReadUnzipBuf(_buf);
					_buf.setPosition(DealTargetList_Tmp_Pos + DealTargetList_Tmp_Len);
				DealTargetList.Add(DealTargetListTempValue);
 			}				
		}
	
		
		/// <summary>
		/// The length written before each target comes from that target's GetBufSize. This is what
		/// lets the reader skip to the next target.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf){
		
			_buf.putLong(taskId);
			//解析vector数组变量DealTargetList
			_buf.putShort((short)DealTargetList.Count);
  			for (int i = 0; i < DealTargetList.Count; ++i){
				_buf.putInt(DealTargetList[i].GetBufSize());
		 		DealTargetList[i].PutUnzipBuf(_buf);		 
			}
		}
        //制作有包头的包 [两字节协议号][内容]
        /// <summary>
        /// 制作全包
        /// </summary>
        /// <returns>[两字节协议号][内容]</returns>
        public byte[] makeFullPackage()
        {
		    ALProtocolBuf _recBuf;
		    // With no targets this allocates 8 + SHORT + 2.
		    int len = GetBufSize()+2; 
			_recBuf = ALProtocolBuf.allocate(len);
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
	
 	
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {  
			if(null == _recBuf){
				return ;
			}
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
        }
 
        public byte[] makePackage()
        {
		    ALProtocolBuf _recBuf;
		    int len = GetBufSize();
			_recBuf = ALProtocolBuf.allocate(len);
			
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
 
        public void readPackage(ALProtocolBuf _buf)
        {
			ReadUnzipBuf(_buf); 
        }
	
        public void readPackage(byte[] _buf)
        {
			ALProtocolBuf _aLProtocolBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_aLProtocolBuf); 
        }
	

	}
	
	
	//自定义结构 TaskTarget
	public class ZALSALIO_010_002_Iner_TaskTarget : _IALProtocolStructure {
	
			private int targetType;	  			
			/// <summary>
			/// May stay null; GetBufSize counts a null array as zero bytes.
			/// </summary>
			private byte[] data;
		
	
		/// <summary>
		/// Starts with no data array, so a fresh target's size is 4 + INT.
		/// </summary>
		public ZALSALIO_010_002_Iner_TaskTarget () {
			targetType = 0;	  
			data = null;	    		
		}
		
		public byte getMainOrder(){
				return  0;
		}
		
		public byte getSubOrder(){
				return  0;
		}
		
		public int getTargetType(){
				return this.targetType;
		}
		
		public void setTargetType(int _targetType){
				targetType = _targetType;
		}
		public byte[] getData(){
				return this.data;
		}
		
		public void setData(byte[] _data){
				data = _data;
		}
		
		/// <summary>
		/// Adds a base of 4, an INT-sized field and the data length. Five data bytes give 4 + INT +
		/// 5.
		/// </summary>
		public int GetBufSize(){
		
			int _retSize = 4;
			 //计算vector动态长度数组byte[] data 	
			_retSize += MemSize.INT + (data==null?0:data.Length );
			return _retSize;
		}
		
		public int GetFullPackBufSize(){
		
			int _retSize = 6;
			 //计算vector动态长度数组byte[] data 	
			_retSize += MemSize.INT + (data==null?0:data.Length );
			return _retSize;
		}
		
		/// <summary>
		/// targetType is read before data, the order PutUnzipBuf writes them in. The data array is
		/// replaced outright.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf){
		
			targetType = _buf.getInt();		
			data = _buf.getByteBuffer();		
		}
	
		
		/// <summary>
		/// Writes the int first and then the byte array through putByteBuffer.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf){
		
			_buf.putInt(targetType);
			_buf.putByteBuffer(data);
		}
        //制作有包头的包 [两字节协议号][内容]
        /// <summary>
        /// 制作全包
        /// </summary>
        /// <returns>[两字节协议号][内容]</returns>
        public byte[] makeFullPackage()
        {
		    ALProtocolBuf _recBuf;
		    // For five data bytes this allocates 4 + INT + 5 + 2.
		    int len = GetBufSize()+2; 
			_recBuf = ALProtocolBuf.allocate(len);
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
	
 	
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {  
			if(null == _recBuf){
				return ;
			}
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
        }
 
        public byte[] makePackage()
        {
		    ALProtocolBuf _recBuf;
		    int len = GetBufSize();
			_recBuf = ALProtocolBuf.allocate(len);
			
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
 
        public void readPackage(ALProtocolBuf _buf)
        {
			ReadUnzipBuf(_buf); 
        }
	
        public void readPackage(byte[] _buf)
        {
			ALProtocolBuf _aLProtocolBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_aLProtocolBuf); 
        }
	

	}
	
	
	/**
	 * 战斗模块信息返回
	 */
	public class ZALSALIO_010_002_RetCurBattleInfo : _IALProtocolStructure{
	
			/// <summary>
			/// The only field. This class stores and passes on the array reference and does no
			/// processing of its content.
			/// </summary>
			private byte[] zippedBattleInfo;
		
	
		public ZALSALIO_010_002_RetCurBattleInfo () {
			zippedBattleInfo = null;	    		
		}
		
		/// <summary>
		/// Orders 10 and 2 are the two bytes makeFullPackage writes ahead of the body. The nested
		/// structures above use 0 and 0 instead.
		/// </summary>
		public byte getMainOrder(){
				return  10;
		}
		
		public byte getSubOrder(){
				return  2;
		}
		
		public byte[] getZippedBattleInfo(){
				return this.zippedBattleInfo;
		}
		
		public void setZippedBattleInfo(byte[] _zippedBattleInfo){
				zippedBattleInfo = _zippedBattleInfo;
		}
		
		/// <summary>
		/// There are no fixed fields, so the size is an INT-sized field plus the array length. A
		/// 100-byte array gives INT + 100, and a null array gives INT alone.
		/// </summary>
		public int GetBufSize(){
		
			int _retSize = 0;
			 //计算vector动态长度数组byte[] zippedBattleInfo 	
			_retSize += MemSize.INT + (zippedBattleInfo==null?0:zippedBattleInfo.Length );
			return _retSize;
		}
		
		/// <summary>
		/// Two more than GetBufSize, for the main and sub order bytes.
		/// </summary>
		public int GetFullPackBufSize(){
		
			int _retSize = 2;
			 //计算vector动态长度数组byte[] zippedBattleInfo 	
			_retSize += MemSize.INT + (zippedBattleInfo==null?0:zippedBattleInfo.Length );
			return _retSize;
		}
		
		/// <summary>
		/// The body is the byte array alone, so reading replaces zippedBattleInfo with whatever
		/// getByteBuffer returns.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf){
		
			zippedBattleInfo = _buf.getByteBuffer();		
		}
	
		
		public void PutUnzipBuf(ALProtocolBuf _buf){
		
			_buf.putByteBuffer(zippedBattleInfo);
		}
        //制作有包头的包 [两字节协议号][内容]
        /// <summary>
        /// 制作全包
        /// </summary>
        /// <returns>[两字节协议号][内容]</returns>
        public byte[] makeFullPackage()
        {
		    ALProtocolBuf _recBuf;
		    // For a 100-byte array this allocates INT + 102.
		    int len = GetBufSize()+2; 
			_recBuf = ALProtocolBuf.allocate(len);
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
	
 	
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {  
			// As in the other classes, a null buffer returns at once and nothing is written.
			if(null == _recBuf){
				return ;
			}
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
        }
 
        public byte[] makePackage()
        {
		    ALProtocolBuf _recBuf;
		    int len = GetBufSize();
			_recBuf = ALProtocolBuf.allocate(len);
			
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
 
        public void readPackage(ALProtocolBuf _buf)
        {
			ReadUnzipBuf(_buf); 
        }
	
        /// <summary>
        /// Wraps the array and reads the body directly, so the input must not start with the 10 and
        /// 2 order bytes.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
			ALProtocolBuf _aLProtocolBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_aLProtocolBuf); 
        }
	

	}
	
	
	/**
	 * 战斗开始
	 */
	public class ZALSALIO_010_003_BattleStart : _IALProtocolStructure{
	
			/// <summary>
			/// A single long that forms the whole body of this message.
			/// </summary>
			private long curBattleTickTime;
		
	
		public ZALSALIO_010_003_BattleStart () {
			curBattleTickTime = 0;	    		
		}
		
		/// <summary>
		/// Orders 10 and 3 are written as the first two bytes by makeFullPackage.
		/// </summary>
		public byte getMainOrder(){
				return  10;
		}
		
		public byte getSubOrder(){
				return  3;
		}
		
		public long getCurBattleTickTime(){
				return this.curBattleTickTime;
		}
		
		public void setCurBattleTickTime(long _curBattleTickTime){
				curBattleTickTime = _curBattleTickTime;
		}
		
		/// <summary>
		/// A fixed body of 8 with no variable parts; makeFullPackage adds 2 to this.
		/// </summary>
		public int GetBufSize(){
		
			int _retSize = 8;
			return _retSize;
		}
		
		public int GetFullPackBufSize(){
		
			// Always 10: the fixed body of 8 plus the two order bytes.
			int _retSize = 10;
			return _retSize;
		}
		
		/// <summary>
		/// Reads a single long and nothing else, matching PutUnzipBuf.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf){
		
			curBattleTickTime = _buf.getLong();		
		}
	
		
		public void PutUnzipBuf(ALProtocolBuf _buf){
		
			// The whole body is this one long.
			_buf.putLong(curBattleTickTime);
		}
        //制作有包头的包 [两字节协议号][内容]
        /// <summary>
        /// 制作全包
        /// </summary>
        /// <returns>[两字节协议号][内容]</returns>
        public byte[] makeFullPackage()
        {
		    ALProtocolBuf _recBuf;
		    // Always 10, the fixed body size plus the two order bytes.
		    int len = GetBufSize()+2; 
			_recBuf = ALProtocolBuf.allocate(len);
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
	
 	
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {  
			if(null == _recBuf){
				return ;
			}
            _recBuf.put((byte)getMainOrder());  //两字节协议号
            _recBuf.put((byte)getSubOrder());  //两字节协议号
			PutUnzipBuf(_recBuf);
        }
 
        public byte[] makePackage()
        {
		    ALProtocolBuf _recBuf;
		    int len = GetBufSize();
			// Allocates exactly 8, enough for the one long with no header.
			_recBuf = ALProtocolBuf.allocate(len);
			
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
 
        public void readPackage(ALProtocolBuf _buf)
        {
			ReadUnzipBuf(_buf); 
        }
	
        public void readPackage(byte[] _buf)
        {
			// Wraps the array and reads one long from it, with no order bytes skipped first.
			ALProtocolBuf _aLProtocolBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_aLProtocolBuf); 
        }
	

	}
	

}
