using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// The countdown to an equitable arena's next free try, as the arena list rows and the detail
/// panel show it: hours:minutes:seconds in a label, redrawn each whole second, with its objects
/// shown while it runs. An arena without a next free time (-1) shows none.
/// </summary>
public class WCGEquitableArenaCountDown
{
    private Text _m_tLabel;
    private List<GameObject> _m_lShowList;
    private System.Action _m_dOnDone;
    private WCGMonoTaskFrameCall _m_ftFrameTask;
    private float _m_fEndTime;
    private long _m_lLastShowTime;

    public WCGEquitableArenaCountDown(Text _label, List<GameObject> _showList, System.Action _onDone)
    {
        _m_tLabel = _label;
        _m_lShowList = _showList;
        _m_dOnDone = _onDone;
        _m_lLastShowTime = -1;
    }

    public void start(WCGEquitableArenaInfo _info)
    {
        stop();

        if (null == _info || _info.NextFreeuUseTime < 0 || _info.NextFreeuUseTime <= Time.realtimeSinceStartup)
        {
            return;
        }

        // NextFreeuUseTime is a deadline on Time.realtimeSinceStartup's clock.
        _m_fEndTime = _info.NextFreeuUseTime;
        _m_lLastShowTime = -1;
        ALUGUICommon.setGameObjEnable(_m_lShowList, true);
        _update();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    public void stop()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
        ALUGUICommon.setGameObjEnable(_m_lShowList, false);
    }

    private void _update()
    {
        long leftTime = (long)(_m_fEndTime - Time.realtimeSinceStartup);
        if (leftTime <= 0)
        {
            stop();
            if (null != _m_dOnDone)
            {
                _m_dOnDone();
            }
            return;
        }

        if (leftTime == _m_lLastShowTime)
        {
            return;
        }
        _m_lLastShowTime = leftTime;
        ALUGUICommon.setLabelTxt(_m_tLabel, string.Format("{0:D2}:{1:D2}:{2:D2}", leftTime / 3600, (leftTime % 3600) / 60, leftTime % 60));
    }
}
