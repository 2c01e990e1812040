/*
 * Carries the reply to picking up season balance rewards: a rank reward id with its item list and
 * a grade reward id with its item list, converted to and from bytes. Both halves use the same
 * pattern, an int id, then a short count, then items each prefixed by a 4-byte length. GetBufSize,
 * PutUnzipBuf and ReadUnzipBuf handle the rank half first and the grade half second, and that
 * order must stay the same in all three for the bytes to line up. The full-package forms add main
 * order 3 and sub order 9 in front.
 */
using System.Collections.Generic;

namespace ZALSALIO.p003_NormalOp
{
	/// <summary>
	/// Reply to picking up the season balance rewards: the rank reward and the grade reward.
	/// </summary>
	public class ZALSALIO_003_009_RetPickUpSeasonBalanceReward:PelneVia._IALProtocolStructure
	{
	    //排名奖励id
	    private int rankRewardId;
	    //排名奖励物品
	    private List<Common.ZALSALIO_UniformItem> rankRewards;
	    //段位奖励id
	    private int gradesRewardId;
	    //段位奖励物品
	    private List<Common.ZALSALIO_UniformItem> gradesRewards;
	    public ZALSALIO_003_009_RetPickUpSeasonBalanceReward()
	    {
	        rankRewardId=0;
	        // Both lists start empty rather than null because the size, write and read steps use
	        // their Count and Add without checking.
	        rankRewards=new List<Common.ZALSALIO_UniformItem>();
	        gradesRewardId=0;
	        gradesRewards=new List<Common.ZALSALIO_UniformItem>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 3;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 9;
	    }
	    //排名奖励id
	    public int getRankRewardId()
	    {
	        return rankRewardId;
	    }
	    //排名奖励id
	    public void setRankRewardId(int _rankRewardId)
	    {
	        rankRewardId=_rankRewardId;
	    }
	    //排名奖励物品
	    public List<Common.ZALSALIO_UniformItem> getRankRewards()
	    {
	        return rankRewards;
	    }
	    //排名奖励物品
	    public void setRankRewards(List<Common.ZALSALIO_UniformItem> _rankRewards)
	    {
	        rankRewards=_rankRewards;
	    }
	    //段位奖励id
	    public int getGradesRewardId()
	    {
	        return gradesRewardId;
	    }
	    //段位奖励id
	    public void setGradesRewardId(int _gradesRewardId)
	    {
	        gradesRewardId=_gradesRewardId;
	    }
	    //段位奖励物品
	    public List<Common.ZALSALIO_UniformItem> getGradesRewards()
	    {
	        return gradesRewards;
	    }
	    //段位奖励物品
	    public void setGradesRewards(List<Common.ZALSALIO_UniformItem> _gradesRewards)
	    {
	        gradesRewards=_gradesRewards;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // Example: one 12-byte rank item and no grade items give 4 + 2 + (4+12) + 4 + 2 = 28
	        // bytes, 30 with the header.
	        int nCount=0;
	        nCount+=4;	//排名奖励id
	        nCount+=2;	//排名奖励物品
	        // Each item adds its 4-byte length prefix on top of its own GetBufSize.
	        for(int i=0;i<rankRewards.Count;i++)
	        {
	            nCount+=4+rankRewards[i].GetBufSize();
	        }
	        nCount+=4;	//段位奖励id
	        nCount+=2;	//段位奖励物品
	        // The grade list is sized the same way as the rank list, independently of it.
	        for(int i=0;i<gradesRewards.Count;i++)
	        {
	            nCount+=4+gradesRewards[i].GetBufSize();
	        }
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The rank reward id comes first, ahead of its item count, matching the write order in
	        // PutUnzipBuf.
	        rankRewardId=_buf.getInt();		//排名奖励id
	        //排名奖励物品: short count, then the entries
	        short rankRewardsCount=_buf.getShort();
	        // Items are appended to rankRewards as it stands, so decoding into a fresh instance
	        // yields only the decoded items.
	        for(int i=0;i<rankRewardsCount;i++)
	        {
	            Common.ZALSALIO_UniformItem rankRewardsItem=new Common.ZALSALIO_UniformItem();
	            int rankRewardsLen=_buf.getInt();
	            int rankRewardsPos=_buf.getCurPos();
	            rankRewardsItem.ReadUnzipBuf(_buf);
	            // Setting the position from the declared length, not from what the item read,
	            // keeps gradesRewardId at the offset the writer used.
	            _buf.setPosition(rankRewardsPos+rankRewardsLen);
	            rankRewards.Add(rankRewardsItem);
	        }
	        gradesRewardId=_buf.getInt();		//段位奖励id
	        //段位奖励物品: short count, then the entries
	        short gradesRewardsCount=_buf.getShort();
	        // The grade items are read with the same length-then-skip steps, right after
	        // gradesRewardId.
	        for(int i=0;i<gradesRewardsCount;i++)
	        {
	            Common.ZALSALIO_UniformItem gradesRewardsItem=new Common.ZALSALIO_UniformItem();
	            int gradesRewardsLen=_buf.getInt();
	            int gradesRewardsPos=_buf.getCurPos();
	            gradesRewardsItem.ReadUnzipBuf(_buf);
	            _buf.setPosition(gradesRewardsPos+gradesRewardsLen);
	            gradesRewards.Add(gradesRewardsItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(rankRewardId);		//排名奖励id
	        // Each count is a 16-bit short, the 2 bytes GetBufSize reserves per list.
	        _buf.putShort((short)rankRewards.Count);		//排名奖励物品
	        for(int i=0;i<rankRewards.Count;i++)
	        {
	            // The length prefix is the item's GetBufSize, which the reader adds to the item
	            // start to find the next field.
	            _buf.putInt(rankRewards[i].GetBufSize());
	            rankRewards[i].PutUnzipBuf(_buf);
	        }
	        _buf.putInt(gradesRewardId);		//段位奖励id
	        _buf.putShort((short)gradesRewards.Count);		//段位奖励物品
	        for(int i=0;i<gradesRewards.Count;i++)
	        {
	            _buf.putInt(gradesRewards[i].GetBufSize());
	            gradesRewards[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // The capacity is header plus body, which only fits if GetBufSize agrees with every
	        // write in PutUnzipBuf.
	        int nCapacity=GetBufSize()+2;
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        _buf.put(this.getMainOrder());
	        _buf.put(this.getSubOrder());
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //写入调用者的缓冲区(需已留足空间)，空缓冲区不处理
	    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
	    {
	        if(_recBuf==null)
	        {
	            return;
	        }
	        // Header and body go from the buffer's current position onward, taking
	        // GetFullPackBufSize bytes.
	        _recBuf.put(this.getMainOrder());
	        _recBuf.put(this.getSubOrder());
	        PutUnzipBuf(_recBuf);
	    }
	    //生成数据流包(不含协议头)
	    public byte[] makePackage()
	    {
	        // The capacity equals GetBufSize exactly.
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        // The first value read is rankRewardId, so the array must start with the body, as
	        // makePackage produces it.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
