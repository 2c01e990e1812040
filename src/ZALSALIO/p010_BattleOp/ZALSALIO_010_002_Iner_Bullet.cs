/*
 * Describes one bullet: two Int64 ids, a nested target record, a nested map position, two more
 * Int64 values and an opaque byte array. It converts these to and from binary. Each nested record
 * is written behind an Int32 length taken from its own GetBufSize. On reading, that length sets
 * where the next field starts, however many bytes the nested reader consumed. Both nested objects
 * are created in the constructor so that sizing, writing and reading can call into them at once.
 */
using System;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
    public class ZALSALIO_010_002_Iner_Bullet : _IALProtocolStructure
    {
        private Int64 bulletId;
        private Int64 casterSid;
        private ZALSALIO_010_002_Iner_TarInfo targetInfo;
        private Common_MapPos beginPos;
        private Int64 sendBulletSid;
        private Int64 beginTime;
        private Byte[] bulletBuff;

        public ZALSALIO_010_002_Iner_Bullet()
        {
            bulletId = 0;
            casterSid = 0;
            targetInfo = new ZALSALIO_010_002_Iner_TarInfo();
            beginPos = new Common_MapPos();
            sendBulletSid = 0;
            beginTime = 0;
            bulletBuff = null;
        }
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        public Int64 getBulletId()
        {
            return bulletId;
        }
        public void setBulletId(Int64 _bulletId)
        {
            bulletId = _bulletId;
        }
        public Int64 getCasterSid()
        {
            return casterSid;
        }
        public void setCasterSid(Int64 _casterSid)
        {
            casterSid = _casterSid;
        }
        public ZALSALIO_010_002_Iner_TarInfo getTargetInfo()
        {
            return targetInfo;
        }
        public void setTargetInfo(ZALSALIO_010_002_Iner_TarInfo _targetInfo)
        {
            targetInfo = _targetInfo;
        }
        public Common_MapPos getBeginPos()
        {
            return beginPos;
        }
        public void setBeginPos(Common_MapPos _beginPos)
        {
            beginPos = _beginPos;
        }
        public Int64 getSendBulletSid()
        {
            return sendBulletSid;
        }
        public void setSendBulletSid(Int64 _sendBulletSid)
        {
            sendBulletSid = _sendBulletSid;
        }
        public Int64 getBeginTime()
        {
            return beginTime;
        }
        public void setBeginTime(Int64 _beginTime)
        {
            beginTime = _beginTime;
        }
        public Byte[] getBulletBuff()
        {
            return bulletBuff;
        }
        public void setBulletBuff(Byte[] _bulletBuff)
        {
            bulletBuff = _bulletBuff;
        }
        /// <summary>
        /// 44 covers the four Int64 fields (32 bytes) together with the beginPos section and its
        /// 4-byte length prefix. Only targetInfo and bulletBuff vary, each counted as a 4-byte
        /// prefix plus its contents, with a null bulletBuff counted as 0.
        /// </summary>
        public Int32 GetBufSize()
        {
            Int32 _retBufSize =
                44 
                ;
            _retBufSize += 4 + targetInfo.GetBufSize();
            _retBufSize += 4 + ((bulletBuff == null) ? 0 : bulletBuff.Length);

            return _retBufSize;
        }
        public Int32 GetFullPackBufSize()
        {
            Int32 _retBufSize =
                46 
                ;
            _retBufSize += 4 + targetInfo.GetBufSize();
            _retBufSize += 4 + ((bulletBuff == null) ? 0 : bulletBuff.Length);

            return _retBufSize;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            bulletId = _buf.getLong();
            casterSid = _buf.getLong();
            // The length prefix and start position are captured before the nested read so the
            // cursor can be reset afterwards.
            Int32 _size_targetInfo = _buf.getInt();
            Int32 _pos_targetInfo = _buf.getCurPos();
            targetInfo.ReadUnzipBuf(_buf);
            // Jumping to start + size skips any bytes the nested reader left unread. Example: size
            // 20 at position 100 moves the cursor to 120 even if ReadUnzipBuf consumed only 16.
            _buf.setPosition(_pos_targetInfo + _size_targetInfo);
            Int32 _size_beginPos = _buf.getInt();
            Int32 _pos_beginPos = _buf.getCurPos();
            beginPos.ReadUnzipBuf(_buf);
            _buf.setPosition(_pos_beginPos + _size_beginPos);
            sendBulletSid = _buf.getLong();
            beginTime = _buf.getLong();
            // bulletBuff is replaced by the decoded array, not filled in place.
            bulletBuff = _buf.getByteBuffer();
        }
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(bulletId);
            _buf.putLong(casterSid);
            // The prefix comes from the nested object's own GetBufSize, which must equal what its
            // PutUnzipBuf then writes, or ReadUnzipBuf would reposition to the wrong offset.
            _buf.putInt(targetInfo.GetBufSize());
            targetInfo.PutUnzipBuf(_buf);
            _buf.putInt(beginPos.GetBufSize());
            beginPos.PutUnzipBuf(_buf);
            _buf.putLong(sendBulletSid);
            _buf.putLong(beginTime);
            _buf.putByteBuffer(bulletBuff);
        }
        public Byte[] makeFullPackage()
        {
            // Same layout as makePackage, with the two zero order bytes in front.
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
