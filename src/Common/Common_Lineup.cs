/*
 * Holds a player's lineup: race id, city level, and two lists of Common_ActorInfo cards, with
 * soldier and building cards first and hero cards second. Each list goes out as a 2-byte count
 * followed by its entries, and ReadUnzipBuf rebuilds both lists in that order. GetBufSize,
 * PutUnzipBuf and ReadUnzipBuf must keep the two lists in the same sequence.
 */
using System.Collections.Generic;
using PelneVia;

namespace Common
{
	/// <summary>
	/// Lineup of one player: race, city level, the soldier and building cards and the hero cards. Each card is
	/// framed by its own length prefix.
	/// </summary>
	public class Common_Lineup : _IALProtocolStructure
	{
		//种族id
		private long raceId;
		//主城等级
		private int cityLvl;
		//士兵与建筑卡列表
		private List<Common_ActorInfo> actorList;
		//英雄卡列表
		private List<Common_ActorInfo> heroActorList;

		public Common_Lineup()
		{
			raceId = 0;
			cityLvl = 0;
			// Both lists start empty, so a new lineup writes two zero counts.
			actorList = new List<Common_ActorInfo>();
			heroActorList = new List<Common_ActorInfo>();
		}

		//主序号
		public byte getMainOrder()
		{
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//种族id
		public long getRaceId()
		{
			return raceId;
		}
		public void setRaceId(long _raceId)
		{
			raceId = _raceId;
		}

		//主城等级
		public int getCityLvl()
		{
			return cityLvl;
		}
		public void setCityLvl(int _cityLvl)
		{
			cityLvl = _cityLvl;
		}

		//士兵与建筑卡列表
		public List<Common_ActorInfo> getActorList()
		{
			return actorList;
		}
		/// <summary>
		/// Adds to the same list instance that getActorList returns, so the card is counted and
		/// written on the next serialization.
		/// </summary>
		public void addActorList(Common_ActorInfo _actorList)
		{
			actorList.Add(_actorList);
		}

		//英雄卡列表
		public List<Common_ActorInfo> getHeroActorList()
		{
			return heroActorList;
		}
		public void addHeroActorList(Common_ActorInfo _heroActorList)
		{
			heroActorList.Add(_heroActorList);
		}

		//包体字节数
		public int GetBufSize()
		{
			// The fixed part is 8 + 4 plus 2 for each list count, giving 16 bytes. Each card adds
			// 4 plus its own GetBufSize, so two actor cards of 30 bytes and one hero of 40 give 16
			// + 68 + 44 = 128.
			int size = 0;
			size += 8;	//raceId
			size += 4;	//cityLvl
			size += 2;	//actorList count
			for (int i = 0; i < actorList.Count; i++)
			{
				size += 4 + actorList[i].GetBufSize();
			}
			size += 2;	//heroActorList count
			for (int i = 0; i < heroActorList.Count; i++)
			{
				size += 4 + heroActorList[i].GetBufSize();
			}
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			raceId = _buf.getLong();
			cityLvl = _buf.getInt();
			// After each card, the position moves to the prefix's end mark. The next card or the
			// hero count is then read from where the writer put it, even if a card's read consumes
			// fewer bytes.
			short actorListCount = _buf.getShort();
			for (int i = 0; i < actorListCount; i++)
			{
				Common_ActorInfo item = new Common_ActorInfo();
				int itemLength = _buf.getInt();
				int itemPos = _buf.getCurPos();
				item.ReadUnzipBuf(_buf);
				_buf.setPosition(itemPos + itemLength);
				actorList.Add(item);
			}
			// The hero count is read only after every soldier and building card, matching the
			// write order.
			short heroActorListCount = _buf.getShort();
			for (int i = 0; i < heroActorListCount; i++)
			{
				Common_ActorInfo item = new Common_ActorInfo();
				int itemLength = _buf.getInt();
				int itemPos = _buf.getCurPos();
				item.ReadUnzipBuf(_buf);
				_buf.setPosition(itemPos + itemLength);
				heroActorList.Add(item);
			}
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(raceId);
			_buf.putInt(cityLvl);
			_buf.putShort((short)actorList.Count);
			for (int i = 0; i < actorList.Count; i++)
			{
				_buf.putInt(actorList[i].GetBufSize());
				actorList[i].PutUnzipBuf(_buf);
			}
			// The hero list goes after the full soldier and building list. Swapping the two blocks
			// on one side alone would misread both.
			_buf.putShort((short)heroActorList.Count);
			for (int i = 0; i < heroActorList.Count; i++)
			{
				_buf.putInt(heroActorList[i].GetBufSize());
				heroActorList[i].PutUnzipBuf(_buf);
			}
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			int size = GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//将完整协议包写入指定缓存
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// A null target buffer means no output.
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}

		//生成包体
		public byte[] makePackage()
		{
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			// Expects the body alone, as makePackage produces.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
