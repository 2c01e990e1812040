/*
 * Pairs an area id with the group it belongs to and converts these two Int32 values to and from an
 * 8-byte record; the full package adds the two zero order bytes in front.
 */
using System;
using PelneVia;

namespace ZALSALIO.p010_BattleOp
{
    public class ZALSALIO_010_002_Iner_Area : _IALProtocolStructure
    {
        private Int32 areaId;
        private Int32 belongGroup;

        public ZALSALIO_010_002_Iner_Area()
        {
            areaId = 0;
            belongGroup = 0;
        }
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        public Int32 getAreaId()
        {
            return areaId;
        }
        public void setAreaId(Int32 _areaId)
        {
            areaId = _areaId;
        }
        public Int32 getBelongGroup()
        {
            return belongGroup;
        }
        public void setBelongGroup(Int32 _belongGroup)
        {
            belongGroup = _belongGroup;
        }
        /// <summary>
        /// Two Int32 fields at 4 bytes each give 8; the full form is 10 bytes once the order bytes
        /// are included.
        /// </summary>
        public Int32 GetBufSize()
        {
            Int32 _retBufSize =
                8 
                ;

            return _retBufSize;
        }
        public Int32 GetFullPackBufSize()
        {
            Int32 _retBufSize =
                10 
                ;

            return _retBufSize;
        }
        /// <summary>
        /// areaId comes first and belongGroup second, matching PutUnzipBuf, so the reads consume
        /// the same 8 bytes it writes.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            areaId = _buf.getInt();
            belongGroup = _buf.getInt();
        }
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(areaId);
            _buf.putInt(belongGroup);
        }
        public Byte[] makeFullPackage()
        {
            Int32 _allBufSize = GetBufSize() + 2;
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            _retBuf.put(getMainOrder());
            _retBuf.put(getSubOrder());
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is skipped without error; otherwise the 10-byte full package is
            // written where the buffer currently stands.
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
        /// <summary>
        /// The array must hold the bare 8-byte record with no order bytes. Passing makeFullPackage
        /// output would read the two zero header bytes as part of areaId.
        /// </summary>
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
