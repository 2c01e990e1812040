/*
 * Carries the 0x1/0xa system notice: an Int32 clientType, a content string and a list of string
 * parameters. The parameters are written as a 16-bit count followed by each string as putString
 * writes it. Unlike the struct lists in the other messages here, they carry no 4-byte length
 * prefix. GetBufSize therefore adds up ALProtocolCommon.GetStringBufSize for each string, so its
 * result follows the text that is actually held.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PelneVia;
namespace ZALSALIO.p001_BasicOp {
	/// <summary>
	/// 获得系统消息
	/// </summary>
	public class ZALSALIO_001_010_RetSystemNotice : _IALProtocolStructure
	{
		
		//信息类型

		private Int32 clientType;
		
		//消息内容

		private string content;
		
		//参数列表

		private List<string> param;
		
		public ZALSALIO_001_010_RetSystemNotice()
		{
			clientType = 0;
			content = string.Empty;
			param = new List<string>();
		}

		public byte getMainOrder()
		{
			return 0x1;
		}
		
		public byte getSubOrder()
		{
			return 0xa;
		}
		
		public Int32 getClientType()
		{
			return clientType;		
		}
		
		public void setClientType(Int32 _clientType)
		{
			clientType = _clientType;		
		}
		
		public string getContent()
		{
			return content;		
		}
		
		public void setContent(string _content)
		{
			content = _content;		
		}
		
		/// <summary>
		/// Returns the live list. Edits by the caller change what is serialized next.
		/// </summary>
		public List<string> getParam()
		{
			return param;		
		}
		
		public void addParam(string _param)
		{
			param.Add(_param);		
		}
		
		/// <summary>
		/// The base of 4 is clientType and the fixed 2 is the parameter count. Example: with two
		/// parameters the total is 4 + 2 + GetStringBufSize(content) + GetStringBufSize(p0) +
		/// GetStringBufSize(p1).
		/// </summary>
		public int GetBufSize()
		{
			//获取数据的大小

			int bufSize = 4;
			bufSize += ALProtocolCommon.GetStringBufSize(content);
			bufSize += 2;
			for(int i = 0; i < param.Count; i++)
			{
				bufSize += ALProtocolCommon.GetStringBufSize(param[i]);
				
			}
			
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			//获取数据的大小

			int bufSize = 6;
			bufSize += ALProtocolCommon.GetStringBufSize(content);
			bufSize += 2;
			for(int i = 0; i < param.Count; i++)
			{
				bufSize += ALProtocolCommon.GetStringBufSize(param[i]);
				
			}
			
			return bufSize;
		}

		/// <summary>
		/// Reads clientType, content, a short count, then that many strings. Each string is taken
		/// straight from the buffer with no per-item seek, so the reader depends on getString
		/// consuming exactly what putString wrote.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			clientType = _buf.getInt();
			content = _buf.getString();
			// A zero or negative count adds no parameters. Parameters are appended to any that are
			// already held.
			short paramSize = _buf.getShort();
			for(int i = 0; i < paramSize; i++)
			{
				string paramMsg = new String(' ', 0);
				paramMsg = _buf.getString();
				param.Add(paramMsg);
			}
		}
		
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(clientType);
			_buf.putString(content);
			// The count goes out as a 16-bit short, which ReadUnzipBuf reads back with getShort.
			_buf.putShort((short)param.Count);
			for(int i = 0; i < param.Count; i++)
			{
				_buf.putString(param[i]);
				
			}
		}
		/// <summary>
		/// 制作全包
		/// </summary>
		/// <returns>The full package.</returns>
		public byte[] makeFullPackage()
		{
			int length = GetBufSize() + 2;//2 协议包 MAIN SUB
			ALProtocolBuf _buf = ALProtocolBuf.allocate(length);
			_buf.put(this.getMainOrder());
			_buf.put(this.getSubOrder());
			this.PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
			{
				return;
			}
			_recBuf.put(this.getMainOrder());
			_recBuf.put(this.getSubOrder());
			this.PutUnzipBuf(_recBuf);
		}
		/// <summary>
		/// 序列化
		/// </summary>
		/// <returns>The package.</returns>
		public byte[] makePackage()
		{
			int length = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(length);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_buf">_buf.</param>
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf ubuf = new ALProtocolBuf(_buf);
			this.ReadUnzipBuf(ubuf);
		}
		public void readPackage(ALProtocolBuf _buf)
		{
			this.ReadUnzipBuf(_buf);
		}
	}


}
