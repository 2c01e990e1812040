/*
 * Shows a buff's remaining time. Every frame, each WCGGGUIMonoPlayerBuffShow writes the text that
 * the singleton manager gets for its buffID from the one registered _IWCGPlayerBuffInterface
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// 道具buff展示管理器
// 需要继承这个接口 负责相关数据
public class WCGPlayerBuffShowMgr : WCGSingleton<WCGPlayerBuffShowMgr>
{
    _IWCGPlayerBuffInterface _m_tPlayerBuffObj;

    public void regShowMgr(_IWCGPlayerBuffInterface _obj)
    {
        this._m_tPlayerBuffObj = _obj;
    }
    // 获得剩余时间 _buffID
    public string getLeftTime(int _buffID)
    {
        if (_m_tPlayerBuffObj == null)
        {
            // Without a registered object, the label receives null.
            return null;
        }
        return _m_tPlayerBuffObj.getLeftTime(_buffID);
    }
}

// 玩家buff自定义展示
public class WCGGGUIMonoPlayerBuffShow : _AALBasicUIWndMono
{
    public Text leftTimeText;
    public int buffID;
    public void Update()
    {
        ALUGUICommon.setLabelTxt(leftTimeText, WCGSingleton<WCGPlayerBuffShowMgr>.instance.getLeftTime(buffID));
    }

}
