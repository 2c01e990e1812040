/*
 * Holds seven Int32 totals and one Int64 maxPopulationCount and converts them to and from a fixed
 * 36-byte record. Every field has a plain getter and setter. The wire order is the declaration
 * order, used the same way by PutUnzipBuf and ReadUnzipBuf. makePackage and readPackage handle the
 * bare record, while makeFullPackage adds two zero order bytes in front.
 */
using System;
using PelneVia;

namespace ZALSALIO.p010_BattleOp
{
    public class ZALSALIO_010_002_Iner_DataAnalysis : _IALProtocolStructure
    {
        private Int32 totalKillNum;
        private Int32 totalHeroKill;
        private Int32 totalKillDie;
        private Int32 totalDragonKill;
        /// <summary>
        /// maxPopulationCount is the only 8-byte field; it sits fifth on the wire, between
        /// totalDragonKill and miningSameTime.
        /// </summary>
        private Int64 maxPopulationCount;
        private Int32 miningSameTime;
        private Int32 skillBreakDown;
        private Int32 skillBeBreakDown;

        public ZALSALIO_010_002_Iner_DataAnalysis()
        {
            totalKillNum = 0;
            totalHeroKill = 0;
            totalKillDie = 0;
            totalDragonKill = 0;
            maxPopulationCount = 0;
            miningSameTime = 0;
            skillBreakDown = 0;
            skillBeBreakDown = 0;
        }
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        public Int32 getTotalKillNum()
        {
            return totalKillNum;
        }
        public void setTotalKillNum(Int32 _totalKillNum)
        {
            totalKillNum = _totalKillNum;
        }
        public Int32 getTotalHeroKill()
        {
            return totalHeroKill;
        }
        public void setTotalHeroKill(Int32 _totalHeroKill)
        {
            totalHeroKill = _totalHeroKill;
        }
        public Int32 getTotalKillDie()
        {
            return totalKillDie;
        }
        public void setTotalKillDie(Int32 _totalKillDie)
        {
            totalKillDie = _totalKillDie;
        }
        public Int32 getTotalDragonKill()
        {
            return totalDragonKill;
        }
        public void setTotalDragonKill(Int32 _totalDragonKill)
        {
            totalDragonKill = _totalDragonKill;
        }
        public Int64 getMaxPopulationCount()
        {
            return maxPopulationCount;
        }
        public void setMaxPopulationCount(Int64 _maxPopulationCount)
        {
            maxPopulationCount = _maxPopulationCount;
        }
        public Int32 getMiningSameTime()
        {
            return miningSameTime;
        }
        public void setMiningSameTime(Int32 _miningSameTime)
        {
            miningSameTime = _miningSameTime;
        }
        public Int32 getSkillBreakDown()
        {
            return skillBreakDown;
        }
        public void setSkillBreakDown(Int32 _skillBreakDown)
        {
            skillBreakDown = _skillBreakDown;
        }
        public Int32 getSkillBeBreakDown()
        {
            return skillBeBreakDown;
        }
        public void setSkillBeBreakDown(Int32 _skillBeBreakDown)
        {
            skillBeBreakDown = _skillBeBreakDown;
        }
        /// <summary>
        /// Seven Int32 fields at 4 bytes plus one Int64 at 8 give 28 + 8 = 36. The value is fixed
        /// because the record has no variable-length parts.
        /// </summary>
        public Int32 GetBufSize()
        {
            Int32 _retBufSize =
                36 
                ;

            return _retBufSize;
        }
        public Int32 GetFullPackBufSize()
        {
            Int32 _retBufSize =
                38 
                ;

            return _retBufSize;
        }
        /// <summary>
        /// Each read must match the width written for that field; decoding maxPopulationCount with
        /// getInt would shift the last three counters by 4 bytes.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            totalKillNum = _buf.getInt();
            totalHeroKill = _buf.getInt();
            totalKillDie = _buf.getInt();
            totalDragonKill = _buf.getInt();
            maxPopulationCount = _buf.getLong();
            miningSameTime = _buf.getInt();
            skillBreakDown = _buf.getInt();
            skillBeBreakDown = _buf.getInt();
        }
        /// <summary>
        /// Writes exactly the 36 bytes GetBufSize reports, in declaration order.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(totalKillNum);
            _buf.putInt(totalHeroKill);
            _buf.putInt(totalKillDie);
            _buf.putInt(totalDragonKill);
            _buf.putLong(maxPopulationCount);
            _buf.putInt(miningSameTime);
            _buf.putInt(skillBreakDown);
            _buf.putInt(skillBeBreakDown);
        }
        public Byte[] makeFullPackage()
        {
            // The two added bytes are the main and sub order bytes, both 0 here, giving the 38
            // bytes GetFullPackBufSize reports.
            Int32 _allBufSize = GetBufSize() + 2;
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            _retBuf.put(getMainOrder());
            _retBuf.put(getSubOrder());
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // Does nothing for a null buffer; otherwise appends 38 bytes at its current position.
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
            // Allocates exactly the record size, since no order bytes are written.
            Int32 _allBufSize = GetBufSize();
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        /// <summary>
        /// Wraps the array and decodes from it; the array must contain the bare record, not the
        /// output of makeFullPackage.
        /// </summary>
        public void readPackage(Byte[] _buf)
        {
            ALProtocolBuf _rBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(_rBuf);
        }
        /// <summary>
        /// Lets a caller decode this record from a buffer it is already reading, starting where
        /// that buffer stands.
        /// </summary>
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
}
