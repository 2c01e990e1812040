/*
 * Drives the push service on main id 7: initialising it, switching pushes off or on, reading that
 * switch, and managing the alias and tags. The init and push-stop calls keep caller delegates in
 * fields combined with +=, so several callers waiting at once are all called by one reply. The
 * reply clears them only when it reports success. The alias and tag calls take no callback and
 * ignore empty strings.
 */
using System;

public class WCGSDKMainId007ProtocolMgr : WCGSingleton<WCGSDKMainId007ProtocolMgr>
{
    public WCGSDKMainId007ProtocolMgr()
    {

    }

    private Action _m_dInitSDKSuc;
    public void reqInitPushSDK(Action _delegate)
    {
        if (_delegate != null)
        {
            // Delegates accumulate here. On a failed reply they stay registered and run together
            // on a later successful one.
            _m_dInitSDKSuc += _delegate;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(7, 1, new WCGSDK2GC_007_001_RetInitPushSDK(), null);
    }

    public void retInitPushSDK(bool _isSuc)
    {
        // Only a successful reply invokes the waiting delegates and then clears them.
        if (_m_dInitSDKSuc != null && _isSuc)
        {
            _m_dInitSDKSuc();
            _m_dInitSDKSuc = null;
        }
    }

    private Action<bool> _m_dSetPushStop;
    public void reqSetPushStop(bool _isStop, Action<bool> _delegate)
    {
        if (_delegate != null)
        {
            // Combined rather than assigned, so an earlier caller still waiting is not dropped.
            _m_dSetPushStop += _delegate;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(7, 2, new WCGSDK2GC_007_002_RetSetPushStop(), WCGGC2SDK_007_002_ReqSetPushStop.makeData(_isStop));
    }

    public void retSetPushStop(bool _isSuc, bool _isStop)
    {
        if (_m_dSetPushStop != null && _isSuc)
        {
            // Callers receive the stop state reported in the reply, not the value they asked for.
            _m_dSetPushStop(_isStop);
            _m_dSetPushStop = null;
        }
    }

    private Action<bool> _m_dGetPushStop;
    public void reqGetPushStop(Action<bool> _delegate)
    {
        if (_delegate != null)
        {
            _m_dGetPushStop += _delegate;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(7, 3, new WCGSDK2GC_007_003_RetGetPushStop(), null);
    }

    public void retGetPushStop(bool _isSuc, bool _isStop)
    {
        // Same rule as retSetPushStop: a failed reply keeps the delegates for the next successful
        // one.
        if (_m_dGetPushStop != null && _isSuc)
        {
            _m_dGetPushStop(_isStop);
            _m_dGetPushStop = null;
        }
    }

    public void reqSetAlias(string _alias)
    {
        // Null or empty aliases are not sent.
        if (string.IsNullOrEmpty(_alias))
        {
            return;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(7, 4, new WCGSDK2GC_007_004_RetSetAlias(), WCGGC2SDK_007_004_ReqSetAlias.makeData(_alias));
    }

    public void retSetAlias(bool _isSuc)
    {

    }

    public void reqSetTag(string _tag)
    {
        // Tag calls share this rule: a null or empty tag returns before any request is built.
        if (string.IsNullOrEmpty(_tag))
        {
            return;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(7, 5, new WCGSDK2GC_007_005_RetSetTag(), WCGGC2SDK_007_005_ReqSetTag.makeData(_tag));
    }

    public void retSetTag(bool _isSuc)
    {

    }

    public void reqAddTag(string _tag)
    {
        if (string.IsNullOrEmpty(_tag))
        {
            return;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(7, 6, new WCGSDK2GC_007_006_RetAddTag(), WCGGC2SDK_007_006_ReqAddTag.makeData(_tag));
    }

    public void retAddTag(bool _isSuc)
    {

    }

    public void reqDeleteTag(string _tag)
    {
        if (string.IsNullOrEmpty(_tag))
        {
            return;
        }
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(7, 7, new WCGSDK2GC_007_007_RetDeleteTag(), WCGGC2SDK_007_007_ReqDeleteTag.makeData(_tag));
    }

    public void retDeleteTag(bool _isSuc)
    {

    }

    public void reqClearAllTag()
    {
        WCGSingleton<WCGSDKAccessMgr>.instance.connectUnityToSDK(7, 8, new WCGSDK2GC_007_008_RetClearAllTag(), null);
    }

    public void retClearAllTag(bool _isSuc)
    {

    }
}
