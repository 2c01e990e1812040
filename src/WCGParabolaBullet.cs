/*
 * Simulates a mortar-style shell: CheckEnd decides the hit purely from travelled distance, while
 * TickFrame draws a parabolic arc in view space. No actors are swept in flight and the logic keeps
 * no per-frame position, so serialization only rebuilds the sender radius. The arc is uniform
 * horizontal motion toward the target plus a vertical term that blends start and target heights
 * with a gravity bulge.
 */
using UnityEngine;
using PelneVia;

public class WCGParabolaBullet : WCGBasicBullet
{
    /// <summary>
    /// View-space gravity; negative, so 0.5*g*t*(t-T) is positive between launch and landing and
    /// lifts the shell.
    /// </summary>
    private float _m_fGravity = -10f;
    private float _m_fTotalTime;
    private float _m_fPassTime;
    protected long _m_lSenderRadius;

    public WCGParabolaBullet()
    {

    }

    public override bool CheckEnd(long _timeLine)
    {
        long iMoveDis = _m_sBulletRef.speed * (_timeLine - _m_lBeginTime) / 1000;
        // Lands when travelled distance plus both radii reach the begin-to-target distance, then
        // triggers on the original target.
        if (iMoveDis + _m_lSenderRadius + _m_sTarget.radius >= DLMapPos.Distance(_m_sTarget.tarPos, _m_vBeginPos).v)
        {
            _triggerEffect(_m_sTarget, _timeLine);
            WCGCommonActionMonoTask.dealAction(_dealEndSfx);
            return true;
        }
        return false;
    }

    /*
     * 迫击炮炮弹按重力平抛的路线给炮弹偏移，即加上 0.5*g*t*(t-T)坐标。
     */
    public override void TickFrame(double _frameTime)
    {
        if (_m_gBulletRootObj == null)
        {
            return;
        }

        // Seconds since launch; the timeline difference is divided by 1000.
        _m_fPassTime = (float)((_frameTime - this._m_lBeginTime) / 1000.0);
        float fDeltaY;
        //参考视图的位置
        Vector3 vTargetViewPos = _m_sTarget.tarViewPos + calcCurrentHitOffset();
        Vector3 vAxzBulletVec = vTargetViewPos - _m_vViewBeginPos;

        //和普通的子弹轨迹一样，在x和z方向是匀速运动
        #region CalMoveLen
        fDeltaY = vAxzBulletVec.y;
        vAxzBulletVec.y = 0;
        // Horizontal distance only; zero means no direction, so the frame is skipped.
        float fLength = vAxzBulletVec.magnitude;
        if (fLength == 0)
        {
            return;
        }
        vAxzBulletVec = vAxzBulletVec / fLength;

        // Flight time in seconds: horizontal view length ×100, minus both radii, over speed; e.g.
        // length 6, radii 0, speed 300 gives 2 s.
        _m_fTotalTime = (fLength * 100 - this._m_lSenderRadius - _m_sTarget.radius) / (float)_m_sBulletRef.speed;
        if (_m_fTotalTime == 0)
        {
            return;
        }
        #endregion

        //垂直方向都是一个加速度为g的匀加速运动，所以可以分成两个部分，x/v=t ， 即x/v/t是单位时间内该变
        //后一个部分0.5*gt^2按每帧时间更新
        float fBulletLength = fDeltaY * _m_fPassTime / _m_fTotalTime + (float)0.5 * _m_fGravity * _m_fPassTime * (_m_fPassTime - _m_fTotalTime);
        Vector3 vViewPos = _m_gBulletRootObj.transform.position;
        // Horizontal position: speed/100 per second along the direction, starting past the sender
        // radius with a 0.01 nudge.
        Vector3 pos = _m_vViewBeginPos + vAxzBulletVec * (((float)(_m_sBulletRef.speed) / 100 * _m_fPassTime) + ((float)_m_lSenderRadius / 100) + 0.01f);
        // Vertical offset is the height difference scaled by t/T plus 0.5*g*t*(t-T); with T 2 and
        // t 1 the gravity part is 0.5*-10*1*-1 = 5, and it is zero at t 0 and t T.
        pos.y += fBulletLength;



        //如果位置和旧位置一致则不计算角度了。。。
        if (pos == vViewPos)
        {
            // Unchanged position gives no direction for LookRotation, so only the position is set.
            setBulletPosAndRotation(pos);
        }
        else
        {
            // Faces along the movement since the object's last drawn position.
            setBulletPosAndRotation(pos, Quaternion.LookRotation(pos - vViewPos));
        }

        //子弹落地之后取消子弹特效
        if (_m_fPassTime >= _m_fTotalTime)
        {
            // Visual end when the flight time is used up; the logic hit is decided in CheckEnd.
            _dealEndSfx();
        }
    }

    #region BulletLogic
    //Parabola 不需要传递数据
    protected override byte[] toByteBuff()
    {
        // Zero-length buffer: the arc is recomputed from time, so no state is sent.
        var buff = ALProtocolBuf.allocate(0);
        return buff.getBuf();
    }

    protected override void fromByteBuff(byte[] _buff)
    {
        // Sender radius is the only state rebuilt, taken from the sender reference.
        _m_lSenderRadius = _m_lActorSender == null ? 0 : _m_lActorSender.radius;
    }

    public static WCGParabolaBullet CreateParabolaBullet(LANRARIABulletRefObj bulletRef,
                                                         WCGActorLogic _caster,
                                                         _AWCGAIBasicTarInfo _target,
                                                         DLMapPos _bulletCreatePos,
                                                         WCGActorLogic _sender,
                                                         long _timeline)
    {
        // Only the launch position, sender, radius and start time are needed; the arc is derived
        // each frame.
        WCGParabolaBullet bullet = new WCGParabolaBullet();
        bullet._m_sCaster = _caster;
        bullet._m_sTarget = _target;
        bullet._m_sBulletRef = bulletRef;

        bullet._m_vBeginPos.set(_bulletCreatePos);
        bullet._m_lActorSender = _sender;
        bullet._m_lSenderRadius = _sender == null ? 0 : _sender.radius;
        bullet._m_lBeginTime = _timeline;

        return bullet;
    }
    #endregion

    #region BulletView
    protected override void _beforeCreateBullet()
    {
        if (_m_lActorSender != null)
        {
            // View start from the sender's view position or from the mapped logic start, plus the
            // send offset; TickFrame measures the arc from here.
            _m_vViewBeginPos = _m_lActorSender.ViewPos + calcCurrentSendBulletOffset();
        }
        else
        {
            _m_vViewBeginPos = _m_vBeginPos.ToVector3(_AWCGGStageBattle.instance.BattleMgr.Map) + calcCurrentSendBulletOffset();
        }
    }
    #endregion
}
