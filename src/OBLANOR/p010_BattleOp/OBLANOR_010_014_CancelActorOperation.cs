/*
 * Encodes and decodes a message of a client operation serial, an actor serial and an operation id.
 * Its byte layout matches order 10/13, and only the sub order byte 14 written by makeFullPackage
 * sets it apart. Writes go through PutUnzipBuf and reads through ReadUnzipBuf, always in the order
 * serial, actor serial, operation id.
 */
using PelneVia;

namespace OBLANOR.p010_BattleOp
{
	/// <summary>
	/// Order 10/14: cancel an operation of one actor.
	/// </summary>
	public class OBLANOR_010_014_CancelActorOperation : _IALProtocolStructure
	{
		//客户端操作序列号
		private long clientOpSerialize;
		//角色序列号
		private long actorSerialize;
		//操作id
		private int operationId;

		public OBLANOR_010_014_CancelActorOperation()
		{
			clientOpSerialize = 0;
			actorSerialize = 0;
			operationId = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 10;
		}

		//副序号
		public byte getSubOrder()
		{
			return 14;
		}

		//客户端操作序列号
		public long getClientOpSerialize()
		{
			return clientOpSerialize;
		}
		public void setClientOpSerialize(long _clientOpSerialize)
		{
			clientOpSerialize = _clientOpSerialize;
		}

		//角色序列号
		public long getActorSerialize()
		{
			return actorSerialize;
		}
		public void setActorSerialize(long _actorSerialize)
		{
			actorSerialize = _actorSerialize;
		}

		//操作id
		public int getOperationId()
		{
			return operationId;
		}
		public void setOperationId(int _operationId)
		{
			operationId = _operationId;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Two longs and one int: 8 + 8 + 4 = 20 bytes.
			int size = 0;
			size += 8;	//clientOpSerialize
			size += 8;	//actorSerialize
			size += 4;	//operationId
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			// Full packet is 22 bytes, of which the first 2 are the order bytes 10 and 14.
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Must read in exactly the order PutUnzipBuf writes, or operationId picks up bytes of
			// another field.
			clientOpSerialize = _buf.getLong();
			actorSerialize = _buf.getLong();
			operationId = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientOpSerialize);
			_buf.putLong(actorSerialize);
			_buf.putInt(operationId);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Allocates 22 bytes and fills them with the order bytes followed by the body.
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
			// Null input leaves the call with nothing written.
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
			// The result lacks the sub order byte, so it is indistinguishable from a 10/13 body.
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		/// <summary>
		/// Decodes from the caller's buffer, which must already be positioned at the body.
		/// </summary>
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
