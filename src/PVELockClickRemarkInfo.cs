/// <summary>
///  PVE中 - 关卡锁点击信息类
/// </summary>

public class PVELockClickRemarkInfo : _AWCGRemarkInfo
{
    private bool _m_hasNew;

    public PVELockClickRemarkInfo()
        : base(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK)
    {
        _m_hasNew = false;
    }

    public bool HasNew
    {
        get { return _m_hasNew; }
    }

    /// <summary>
    /// Stores the flag as a single byte, 1 for true and 0 for false, which is the layout that
    /// _readData reads back.
    /// </summary>
    protected override byte[] _makeData()
    {
        byte[] _result = new byte[1];
        if (_m_hasNew)
        {
            _result[0] = 1;
        }
        else
        {
            _result[0] = 0;
        }
        return _result;
    }

    protected override void _readData(byte[] _data)
    {
        if (_data == null)
        {
            return;
        }
        // A null or empty payload leaves the flag unchanged. Otherwise any nonzero first byte
        // reads as true.
        if (_data.Length < 1)
        {
            return;
        }
        //从数组中取值
        _m_hasNew = _data[0] == 0 ? false : true;
    }

    /// <summary>
    /// Both setters save right after changing the flag, so each call persists at once.
    /// </summary>
    public void SetHasNew()
    {
        _m_hasNew = true;
        this.saveData();
    }

    public void SetClickNew()
    {
        _m_hasNew = false;
        this.saveData();
    }
}
