/*
 * Carries two groups of three values, needShowClock with its show and end clock times and
 * needShowTimeline with its show and end timeline times, and serialises them as a fixed 34-byte
 * record. Encoding and decoding mirror each other field by field, with each flag written directly
 * before its two times. makePackage gives the bare record, makeFullPackage adds two leading order
 * bytes, and readPackage expects the bare form.
 */
using System;
using PelneVia;

namespace ZALSALIO.p010_BattleOp
{
    public class ZALSALIO_010_002_Iner_ActorTipInfo : _IALProtocolStructure
    {
        /// <summary>
        /// The flag and the two times in each group are independent values; nothing here checks
        /// that an end time comes after its show time.
        /// </summary>
        private Boolean needShowClock;
        private Int64 showClockTime;
        private Int64 endClockTime;
        private Boolean needShowTimeline;
        private Int64 showTimelineTime;
        private Int64 endTimelineTime;

        public ZALSALIO_010_002_Iner_ActorTipInfo()
        {
            needShowClock = false;
            showClockTime = 0;
            endClockTime = 0;
            needShowTimeline = false;
            showTimelineTime = 0;
            endTimelineTime = 0;
        }
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        public Boolean getNeedShowClock()
        {
            return needShowClock;
        }
        public void setNeedShowClock(Boolean _needShowClock)
        {
            needShowClock = _needShowClock;
        }
        public Int64 getShowClockTime()
        {
            return showClockTime;
        }
        public void setShowClockTime(Int64 _showClockTime)
        {
            showClockTime = _showClockTime;
        }
        public Int64 getEndClockTime()
        {
            return endClockTime;
        }
        public void setEndClockTime(Int64 _endClockTime)
        {
            endClockTime = _endClockTime;
        }
        public Boolean getNeedShowTimeline()
        {
            return needShowTimeline;
        }
        public void setNeedShowTimeline(Boolean _needShowTimeline)
        {
            needShowTimeline = _needShowTimeline;
        }
        public Int64 getShowTimelineTime()
        {
            return showTimelineTime;
        }
        public void setShowTimelineTime(Int64 _showTimelineTime)
        {
            showTimelineTime = _showTimelineTime;
        }
        public Int64 getEndTimelineTime()
        {
            return endTimelineTime;
        }
        public void setEndTimelineTime(Int64 _endTimelineTime)
        {
            endTimelineTime = _endTimelineTime;
        }
        /// <summary>
        /// 34 = two Boolean flags at 1 byte each plus four Int64 times at 8 bytes each;
        /// GetFullPackBufSize adds the 2 order bytes for 36.
        /// </summary>
        public Int32 GetBufSize()
        {
            Int32 _retBufSize =
                34 
                ;

            return _retBufSize;
        }
        public Int32 GetFullPackBufSize()
        {
            Int32 _retBufSize =
                36 
                ;

            return _retBufSize;
        }
        /// <summary>
        /// The order is flag, show time, end time for the clock group, then the same for the
        /// timeline group. Reading in any other order would shift every later field. Any nonzero
        /// flag byte reads as true.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            needShowClock = (_buf.get() != 0);
            showClockTime = _buf.getLong();
            endClockTime = _buf.getLong();
            needShowTimeline = (_buf.get() != 0);
            showTimelineTime = _buf.getLong();
            endTimelineTime = _buf.getLong();
        }
        /// <summary>
        /// Flags go out as exactly 1 or 0, so a round trip through ReadUnzipBuf restores the same
        /// Boolean values.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.put(needShowClock ? (Byte)1 : (Byte)0);
            _buf.putLong(showClockTime);
            _buf.putLong(endClockTime);
            _buf.put(needShowTimeline ? (Byte)1 : (Byte)0);
            _buf.putLong(showTimelineTime);
            _buf.putLong(endTimelineTime);
        }
        public Byte[] makeFullPackage()
        {
            // Sizes the buffer for the two order bytes plus the 34-byte record, which matches
            // GetFullPackBufSize.
            Int32 _allBufSize = GetBufSize() + 2;
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            _retBuf.put(getMainOrder());
            _retBuf.put(getSubOrder());
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer makes this a no-op; otherwise 36 bytes are appended at the buffer's
            // current position.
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
            // No order bytes are written here, so the result is the plain 34-byte record that
            // readPackage(Byte[]) decodes directly.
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
