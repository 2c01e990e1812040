/// <summary>
/// 账户信息
/// </summary>
public class WCGAccountInfo
{
    /// <summary>
    /// Public, unvalidated data holder: nothing here checks its fields, so any of them may be null.
    /// </summary>
    public string userName;
    public string password;
    /// <summary>
    /// 玩家自己输入的值
    /// </summary>
    public string customMsg;

    /// <summary>
    /// The parameterless form leaves all three fields null; the other constructor copies its
    /// arguments as given.
    /// </summary>
    public WCGAccountInfo()
    {
        userName = null;
        password = null;
        customMsg = null;
    }

    public WCGAccountInfo(string _userName,string _password,string _customMsg)
    {
        userName = _userName;
        password = _password;
        customMsg = _customMsg;
    }
}
