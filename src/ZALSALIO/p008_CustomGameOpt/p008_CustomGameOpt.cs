/*
 * Defines reply messages for main order 8, with sub orders 1 to 4, on the same
 * _IALProtocolStructure pattern as the other protocol classes. Each class has private fields, a
 * body of constant size written and read in field order, and an optional two-byte main and sub
 * order header added by makeFullPackage. Sub orders 1, 3 and 4 carry only a 4-byte errorCode, and
 * sub order 2 adds an 8-byte targetUid after it. No nested structures appear, so no length
 * prefixes or position jumps are needed.
 */
using UnityEngine;
using PelneVia;

namespace ZALSALIO.p008_CustomGameOpt
{
    /// <summary>
    /// The body is just the 4-byte errorCode, so the full package is 6 bytes. The code's values are
    /// not interpreted here.
    /// </summary>
    public class ZALSALIO_008_001_RetSetupCustomTeam : _IALProtocolStructure
    {
        private int errorCode;

        public ZALSALIO_008_001_RetSetupCustomTeam()
        {
            errorCode = 0;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 1;
        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int _errorCode)
        {
            errorCode = _errorCode;
        }

        /// <summary>
        /// The size is fixed at 4 bytes because the body holds only one int.
        /// </summary>
        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 4;
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        /// <summary>
        /// Reads the int from the buffer's current position, which must already be past any order
        /// bytes.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            errorCode = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(errorCode);
        }

        /// <summary>
        /// Allocates 4 + 2 bytes and writes 8, 1 and the error code, filling the buffer exactly.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(8);
            tBuf.put(1);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        /// <summary>
        /// Returns without writing anything when the buffer is null.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(8);
            _recBuf.put(1);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Carries errorCode and then targetUid, for a body of 4 + 8 = 12 bytes, or 14 with the order
    /// bytes.
    /// </summary>
    public class ZALSALIO_008_002_RetInviteIntoCustomTeam : _IALProtocolStructure
    {
        private int errorCode;
        private long targetUid;

        public ZALSALIO_008_002_RetInviteIntoCustomTeam()
        {
            errorCode = 0;
            targetUid = 0;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 2;
        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int _errorCode)
        {
            errorCode = _errorCode;
        }

        public long getTargetUid()
        {
            return targetUid;
        }

        public void setTargetUid(long _targetUid)
        {
            targetUid = _targetUid;
        }

        /// <summary>
        /// Adds 4 bytes for the int and 8 for the long. The sum must match PutUnzipBuf, because
        /// makePackage allocates exactly this size.
        /// </summary>
        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 4;
            nSize += 8;
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        /// <summary>
        /// The int comes before the long. Reading them in the other order would misplace both,
        /// because their widths differ.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            errorCode = _buf.getInt();
            targetUid = _buf.getLong();
        }

        /// <summary>
        /// Writes in the same order ReadUnzipBuf reads, so that a round trip returns the same pair.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(errorCode);
            _buf.putLong(targetUid);
        }

        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(8);
            tBuf.put(2);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        /// <summary>
        /// Returns silently on a null buffer. Otherwise it writes 8, 2 and the 12-byte body.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(8);
            _recBuf.put(2);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Uses the same 4-byte errorCode layout as sub order 1, under sub order 3.
    /// </summary>
    public class ZALSALIO_008_003_RetRejectJoinCustomTeam : _IALProtocolStructure
    {
        private int errorCode;

        public ZALSALIO_008_003_RetRejectJoinCustomTeam()
        {
            errorCode = 0;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 3;
        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int _errorCode)
        {
            errorCode = _errorCode;
        }

        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 4;
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            errorCode = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(errorCode);
        }

        /// <summary>
        /// Writes 8, 3 and then the error code into a buffer of 6 bytes.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(8);
            tBuf.put(3);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(8);
            _recBuf.put(3);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Uses the same 4-byte errorCode layout as sub orders 1 and 3, under sub order 4.
    /// </summary>
    public class ZALSALIO_008_004_RetAcceptJoinCustomTeam : _IALProtocolStructure
    {
        private int errorCode;

        public ZALSALIO_008_004_RetAcceptJoinCustomTeam()
        {
            errorCode = 0;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 4;
        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int _errorCode)
        {
            errorCode = _errorCode;
        }

        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 4;
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            errorCode = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(errorCode);
        }

        /// <summary>
        /// Writes 8, 4 and then the error code into a buffer of 6 bytes.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(8);
            tBuf.put(4);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(8);
            _recBuf.put(4);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        /// <summary>
        /// Treats the array as a 4-byte body with no order bytes in front.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
}
