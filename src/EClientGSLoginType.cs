/// <summary>
/// NORMAL is 0 and is the default; WITH_RELOGIN_KEY is the login that carries a relogin key.
/// </summary>
public enum EClientGSLoginType
{
    NORMAL,
    WITH_RELOGIN_KEY
}
