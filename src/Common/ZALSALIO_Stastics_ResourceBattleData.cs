/*
 * Holds a list of long statistics, a long value and a float waste amount, and serializes them
 * through ALProtocolBuf. The list goes first, as a 2-byte count and 8 bytes per value, then the
 * long and the 4-byte float. TeamDataItem keeps these records in a length-prefixed list with
 * GetBufSize as each length, and ReadUnzipBuf must read in the order PutUnzipBuf writes.
 */
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// Battle statistics of one resource of a team.
	/// </summary>
	public class ZALSALIO_Stastics_ResourceBattleData:PelneVia._IALProtocolStructure
	{
	    //统计数据
	    private List<long> dataList;
	    //资源相关数值
	    private long resAbout;
	    //浪费量
	    private float wasteData;
	    public ZALSALIO_Stastics_ResourceBattleData()
	    {
	        // The list starts empty. GetBufSize and PutUnzipBuf read its Count, so a null list
	        // passed to setDataList would make them throw.
	        dataList=new List<long>();
	        resAbout=0;
	        wasteData=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 0;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 0;
	    }
	    //统计数据
	    public List<long> getDataList()
	    {
	        return dataList;
	    }
	    //统计数据
	    public void setDataList(List<long> _dataList)
	    {
	        dataList=_dataList;
	    }
	    //资源相关数值
	    public long getResAbout()
	    {
	        return resAbout;
	    }
	    //资源相关数值
	    public void setResAbout(long _resAbout)
	    {
	        resAbout=_resAbout;
	    }
	    //浪费量
	    public float getWasteData()
	    {
	        return wasteData;
	    }
	    //浪费量
	    public void setWasteData(float _wasteData)
	    {
	        wasteData=_wasteData;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // With three values the list takes 2 + 3 × 8 = 26 bytes, and adding 8 + 4 gives 38
	        // bytes in total.
	        nCount+=2+dataList.Count*8;	//统计数据
	        nCount+=8;	//资源相关数值
	        nCount+=4;	//浪费量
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
	        //统计数据: short count, then the entries
	        short dataListCount=_buf.getShort();
	        for(int i=0;i<dataListCount;i++)
	        {
	            // Entries are appended without clearing the list first, so a second read into the
	            // same object adds to the old values.
	            dataList.Add(_buf.getLong());
	        }
	        resAbout=_buf.getLong();		//资源相关数值
	        wasteData=_buf.getFloat();		//浪费量
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The count is cast to short for its 2-byte field and read back with getShort.
	        _buf.putShort((short)dataList.Count);		//统计数据
	        for(int i=0;i<dataList.Count;i++)
	        {
	            _buf.putLong(dataList[i]);
	        }
	        _buf.putLong(resAbout);		//资源相关数值
	        _buf.putFloat(wasteData);		//浪费量
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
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
	        _recBuf.put(this.getMainOrder());
	        _recBuf.put(this.getSubOrder());
	        PutUnzipBuf(_recBuf);
	    }
	    //生成数据流包(不含协议头)
	    public byte[] makePackage()
	    {
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        // Expects the stream without the two order bytes, as makePackage returns it. Reading
	        // starts at the list count.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
