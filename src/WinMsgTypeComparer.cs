/*
 * Compares WinMsgType values with == and hashes each by its int cast.
 */
using System.Collections.Generic;

public class WinMsgTypeComparer : IEqualityComparer<WinMsgType>
{
    public bool Equals(WinMsgType x, WinMsgType y)
    {
        return x == y;
    }

    public int GetHashCode(WinMsgType obj)
    {
        return (int) obj;
    }
}
