/*
 * Models a movement profile in seconds. Speed ramps linearly from initSpeed to destSpeed over
 * accTime, holds destSpeed until totalTime, then ramps down to zero over decTime. Elapsed time is
 * read from the battle manager's frame clock against beginTimeMS. The constructor or initInfo
 * derives the rates once, and curSpeed and curDistancePer are evaluated on every read, so their
 * values follow the frame clock.
 */
using UnityEngine;

//变速度估值器
//起始速度V0，液动期间匀加速度a，位移距离L，液动时间T
//若中间段匀速，则
//起始速度V0，接触匀速当前速度v1，液动期间匀加/减速度a，位移距离L，液动时间T
public class AccDecFade
{
    //可直接访问数据变量
    public float initSpeed;
    public float destSpeed;
    public float totalTime;
    public float distance;

    //辅助计算数据
    private float accSpeed;
    private float accTime;

    private float decSpeed;
    private float decTime;

    public double beginTimeMS;

    public AccDecFade()
    {
        beginTimeMS = 0;

        initSpeed = 0;
        destSpeed = 0;
        totalTime = 0;
        distance = 0;

        accTime = 0;
        accSpeed = 0;

        decTime = 0;
        decSpeed = 0;
    }

    public AccDecFade(float _initSpeed, float _accTime, float _distance, float _totalTime)
    {
        beginTimeMS = _AWCGGStageBattle.instance.BattleMgr.FrameTimeMS;

        initSpeed = _initSpeed;
        destSpeed = _distance / _totalTime;
        totalTime = _totalTime;
        distance = _distance;

        accTime = _accTime;
        accSpeed = (destSpeed - initSpeed) / accTime;

        // Distance covered during the ramp, as a trapezoid area; the slowing tail after totalTime
        // is sized so its own triangle covers this same distance.
        float area = (initSpeed + destSpeed) * accTime / 2;

        // Example with initSpeed 0, accTime 0.05, distance 10 and totalTime 1.1: destSpeed ≈ 9.09,
        // accSpeed ≈ 181.8, area ≈ 0.227, decTime = 0.05 and decSpeed ≈ 181.8.
        decTime = 2 * area / destSpeed;
        decSpeed = destSpeed / decTime;
    }

    public void initInfo(float _initSpeed, float _accTime, float _distance, float _totalTime)
    {
        // Same derivation as the constructor, and the clock restarts at the current frame, so a
        // pooled instance can be set up again for a new movement.
        beginTimeMS = _AWCGGStageBattle.instance.BattleMgr.FrameTimeMS;

        initSpeed = _initSpeed;
        destSpeed = _distance / _totalTime;
        totalTime = _totalTime;
        distance = _distance;

        accTime = _accTime;
        accSpeed = (destSpeed - initSpeed) / accTime;

        float area = (initSpeed + destSpeed) * accTime / 2;

        decTime = 2 * area / destSpeed;
        decSpeed = destSpeed / decTime;
    }

    public override string ToString()
    {
        return string.Format("initSpeed;{0} destSpeed;{1} totalTime;{2} distance;{3} accSpeed;{4} accTime;{5} decSpeed;{6} decTime;{7} beginTimeMS;{8}",
            initSpeed, destSpeed, totalTime, distance, accSpeed, accTime, decSpeed, decTime, beginTimeMS);
    }

    public float curSpeed
    {
        get
        {
            // Frame time is in milliseconds; dividing by 1000 puts elapsed time in the same
            // seconds as accTime and totalTime.
            float passedTime = (float)((_AWCGGStageBattle.instance.BattleMgr.FrameTimeMS - beginTimeMS) / 1000);

            if (passedTime < accTime)
            {
                return initSpeed + accSpeed * passedTime;
            }
            else if (passedTime < totalTime)
            {
                return destSpeed;
            }
            else if (passedTime < totalTime + decTime)
            {
                return destSpeed - decSpeed * (passedTime - totalTime);
            }

            // Once the slowing tail has ended, the speed is reported as zero.
            return 0;
        }
    }

    public float curDistancePer
    {
        get
        {
            //长度为0的情况
            if (distance <= 0)
            {
                // A zero or negative distance counts as already complete, which also keeps the
                // final division from using it.
                return 1;
            }

            float passedTime = (float)((_AWCGGStageBattle.instance.BattleMgr.FrameTimeMS - beginTimeMS) / 1000);
            float passedDis = 0;

            if (passedTime < accTime)
            {
                // Average of the start speed and the current speed, multiplied by elapsed time.
                passedDis = ((initSpeed + initSpeed + accSpeed * passedTime) / 2) * passedTime;
            }
            else if (passedTime < totalTime)
            {
                passedDis = ((initSpeed + destSpeed) / 2) * accTime + destSpeed * (passedTime - accTime);
            }
            else if (passedTime < totalTime + decTime)
            {
                // Full ramp plus full cruise, plus the trapezoid of the slowing tail covered so
                // far.
                passedDis = ((initSpeed + destSpeed) / 2) * accTime + destSpeed * (totalTime - accTime)
                    + ((destSpeed + (destSpeed - (decSpeed) * (passedTime - totalTime)))/2) * (passedTime - totalTime);
            }
            else
            {
                // Past the tail, the fraction is pinned to exactly 1.
                passedDis = distance;
            }

            return passedDis / distance;
        }
    }
}
