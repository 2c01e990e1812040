/*
 * Carries a task notification made of two 64-bit ids, an instance id and the reference id that
 * replaces it, and turns it into protocol bytes and back. The body is the two longs in a fixed
 * order, 16 bytes. makeFullPackage puts the main and sub order bytes 12 and 16 in front of the
 * body, while makePackage and readPackage handle the bare body only. Reading has to follow
 * PutUnzipBuf's field order, because nothing in the bytes marks which long is which.
 */
using UnityEngine;
using PelneVia;

////任务///////////////////////////////////////////////
//任务引用变更
namespace ZALSALIO
{
	namespace p012_TaskOp
	{
		public class ZALSALIO_012_016_OnTaskReplaceRefChged : _IALProtocolStructure
		{
			private			long				instanceId				;
			private			long				toReplaceRefId			;


			//构造函数样例
			public ZALSALIO_012_016_OnTaskReplaceRefChged()
			{
				//new & init value
				instanceId				= 0		;
				toReplaceRefId			= 0		;

			}

			public byte getMainOrder()
			{
				return 12;
			}
			public byte getSubOrder()
			{
				return 16;
			}

			//set&get
			public long getInstanceId()
			{
				return instanceId;
			}
			public void setInstanceId(long _instanceId)
			{
				instanceId = _instanceId;
			}
			public long getToReplaceRefId()
			{
				return toReplaceRefId;
			}
			public void setToReplaceRefId(long _toReplaceRefId)
			{
				toReplaceRefId = _toReplaceRefId;
			}

			public int GetBufSize()
			{
				// Two longs at 8 bytes each. This has to match what PutUnzipBuf writes, because
				// makePackage allocates its buffer at exactly this size.
				int _buffSize = 16;
				return _buffSize;
			}

		    //////////////////////////////////////////////////

		    public int GetFullPackBufSize()
		    {
			    // The extra 2 is the order-byte header that makeFullPackage writes ahead of the
			    // body.
			    int _buffSize = 2 + 16;
			    return _buffSize;
		    }

		    /////////////////////////////////////////////////

		    public void ReadUnzipBuf( ALProtocolBuf _buf)
		    {
	            instanceId = _buf.getLong();

	            toReplaceRefId = _buf.getLong();

		    }

		    public void PutUnzipBuf( ALProtocolBuf _buf)
		    {

			    _buf.putLong(instanceId);

			    _buf.putLong(toReplaceRefId);

		    }

		    /////////////////////////////////////////////////

		    public byte[] makeFullPackage()
		    {
			    // With 16 for the body this allocates 18 bytes, the same figure GetFullPackBufSize
			    // returns.
			    int _buffSize = this.GetBufSize()+2;
			    ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);

			    _buf.put(12);
			    _buf.put(16);

			    PutUnzipBuf(_buf);

			    return _buf.getBuf();
		    }

            /// <summary>
            /// Writes header and body at the caller's buffer position and does not check the room
            /// left there; a null buffer makes the call do nothing.
            /// </summary>
            public void makeFullPackage(ALProtocolBuf _recBuf)
            {
                if (_recBuf == null)
                {
                    return;
                }

                _recBuf.put(12);
                _recBuf.put(16);

                PutUnzipBuf(_recBuf);

            }

		    /////////////////////////////////////////////////

		    public byte[] makePackage()
			{
				int _buffSize = this.GetBufSize();
				ALProtocolBuf _buf = ALProtocolBuf.allocate(_buffSize);
	
				this.PutUnzipBuf(_buf);

				return _buf.getBuf();
			}

			public void readPackage(byte[] _buf)
			{
                // The array has to start at instanceId, with no order bytes in front.
                ALProtocolBuf _protocolBuf = new ALProtocolBuf(_buf);

                ReadUnzipBuf(_protocolBuf);

			}

            public void readPackage(ALProtocolBuf _buf)
            {
                ReadUnzipBuf(_buf);
            }
		}
	}
}
