/*
 * Bundles a start time in milliseconds, a command type and an opaque byte array, and serialises
 * them as an Int64, an Int32 and a byte-buffer section, in that order. The array is never
 * inspected here. It is stored and returned by reference, so changes made to it after
 * setCommandInfoBuffer show up in the next encoding.
 */
using System;
using PelneVia;

namespace ZALSALIO.p010_BattleOp
{
    public class ZALSALIO_010_002_Iner_BattleCommandInfo : _IALProtocolStructure
    {
        private Int64 startTimeMS;
        private Int32 commandType;
        private Byte[] commandInfoBuffer;

        public ZALSALIO_010_002_Iner_BattleCommandInfo()
        {
            startTimeMS = 0;
            commandType = 0;
            commandInfoBuffer = null;
        }
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        public Int64 getStartTimeMS()
        {
            return startTimeMS;
        }
        public void setStartTimeMS(Int64 _startTimeMS)
        {
            startTimeMS = _startTimeMS;
        }
        public Int32 getCommandType()
        {
            return commandType;
        }
        public void setCommandType(Int32 _commandType)
        {
            commandType = _commandType;
        }
        public Byte[] getCommandInfoBuffer()
        {
            return commandInfoBuffer;
        }
        public void setCommandInfoBuffer(Byte[] _commandInfoBuffer)
        {
            commandInfoBuffer = _commandInfoBuffer;
        }
        /// <summary>
        /// The 12 bytes cover startTimeMS and commandType; the array adds 4 bytes plus its length,
        /// and a null array counts as length 0. Example: a 10-byte array gives 12 + 4 + 10 = 26, or
        /// 28 for the full package.
        /// </summary>
        public Int32 GetBufSize()
        {
            Int32 _retBufSize =
                12 
                ;
            _retBufSize += 4 + ((commandInfoBuffer == null) ? 0 : commandInfoBuffer.Length);

            return _retBufSize;
        }
        public Int32 GetFullPackBufSize()
        {
            Int32 _retBufSize =
                14 
                ;
            _retBufSize += 4 + ((commandInfoBuffer == null) ? 0 : commandInfoBuffer.Length);

            return _retBufSize;
        }
        /// <summary>
        /// commandInfoBuffer is replaced by whatever getByteBuffer returns; it is not filled in
        /// place.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            startTimeMS = _buf.getLong();
            commandType = _buf.getInt();
            commandInfoBuffer = _buf.getByteBuffer();
        }
        /// <summary>
        /// The field order here must match ReadUnzipBuf and the size sum in GetBufSize; a null
        /// array is passed as is to putByteBuffer.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(startTimeMS);
            _buf.putInt(commandType);
            _buf.putByteBuffer(commandInfoBuffer);
        }
        public Byte[] makeFullPackage()
        {
            // GetBufSize depends on the array length, so the allocation follows whatever array is
            // set at the time of each call.
            Int32 _allBufSize = GetBufSize() + 2;
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            _retBuf.put(getMainOrder());
            _retBuf.put(getSubOrder());
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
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
