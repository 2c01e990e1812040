using System;

/// <summary>
/// 服务器记录信息: client data of one type (EWCGClientDataType) that the server keeps for the
/// player as bytes. sendRequest asks for it; initData reads the answer, marks it inited and runs
/// the registered delegates once; saveData sends the subclass's bytes back to be kept.
/// </summary>
public abstract class _AWCGRemarkInfo
{
    private EWCGClientDataType _m_eDataType;
    private bool _m_bIsInit;
    private Action _m_dInitDoneDelegate;

    protected _AWCGRemarkInfo(EWCGClientDataType _dataType)
    {
        _m_eDataType = _dataType;
        _m_bIsInit = false;
        _m_dInitDoneDelegate = null;
    }

    protected abstract byte[] _makeData();
    protected abstract void _readData(byte[] _data);

    public bool isInit { get { return _m_bIsInit; } }

    public void regDelegate(Action _delegate)
    {
        _m_dInitDoneDelegate += _delegate;
    }

    public void sendRequest()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_011_ClientDataOp.make_001_ReqQueryClientData((int)_m_eDataType));
    }

    public void initData(byte[] _data)
    {
        _readData(_data);
        _m_bIsInit = true;

        Action doneDelegate = _m_dInitDoneDelegate;
        _m_dInitDoneDelegate = null;
        if (null != doneDelegate)
        {
            doneDelegate();
        }
    }

    public void saveData()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_011_ClientDataOp.make_002_ReqSaveClientData((int)_m_eDataType, _makeData()));
    }
}
