/// <summary>
/// The state the PHP login verification answers in PHPLoginCallBackData.state.
/// </summary>
public enum EWCGPHPLoginVerifyCallBackState
{
    //验证成功
    VERIFY_UID_SUC = 1003,
}
