/*
 * Converts strings to and from URL form encoding. encode keeps letters, digits and - _ . ~, turns
 * spaces into '+', and writes every other character as percent-escaped UTF-8 bytes. decode turns
 * '+' back into a space and reads each %XX pair as a value. Two private helpers map a value from 0
 * to 15 to an uppercase hex digit and a hex digit back to its value.
 */
using System;

/// <summary>
/// URL 头码工具
/// </summary>
public class WCGPHPAccessToolByURLCode
{
    /// <summary>
    /// URL加码
    /// </summary>
    /// <param name="str">String</param>
    /// <returns>String</returns>
    public static string encode(string str)
    {
        string strRet = string.Empty;

        int strReallen = str.Length;
        
        for (int i = 0; i < strReallen; ++i)
        {
            // Only ASCII letters, digits and the four unreserved marks pass through; other
            // letters, such as accented ones, fall to the escaping branch.
            if (str[i] >= 'A' && str[i] <= 'Z' || str[i] >= 'a' && str[i] <= 'z' || str[i] >= '0' && str[i] <= '9' || str[i] == '-' || str[i] == '_' || str[i] == '.' || str[i] == '~')
            {
                strRet += str[i];
            }
            else if (str[i] == ' ')
            {
                strRet += "+";
            }
            else
            {
                // Other characters become their UTF-8 bytes, each as % and two hex digits, high part first: '/' is 47, 47 >>
                // 4 = 2 and 47 % 16 = 15, giving "%2F".
                int charCount = char.IsHighSurrogate(str[i]) && i + 1 < strReallen && char.IsLowSurrogate(str[i + 1]) ? 2 : 1;
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str.Substring(i, charCount));
                // Skips the low surrogate already encoded with its high one, so a surrogate pair's
                // four UTF-8 bytes come out as one sequence.
                i += charCount - 1;
                foreach (byte b in bytes)
                {
                    strRet += '%';
                    strRet += CalcCodeTo16((char)(b >> 4));
                    strRet += CalcCodeTo16((char)(b % 16));
                }
            }
        }

        return strRet;
    }

    /// <summary>
    /// URL解码
    /// </summary>
    /// <param name="str">String</param>
    /// <returns>String</returns>
    public static string decode(string str)
    {
        string strRet = string.Empty;

        int strReallen = str.Length;
        
        for (int i = 0; i < strReallen; ++i)
        {
            if (str[i] == '+')
            {
                strRet += ' ';
            }
            else if (str[i] == '%')
            {
                // The first digit after '%' is the high nibble despite its name: "2F" gives 2 * 16
                // + 15 = 47, which is '/'.
                char numL = CalcCodeTo10(str[++i]);

                char numH = CalcCodeTo10(str[++i]);

                strRet += (char)(numL * 16 + numH);
            }
            else
            {
                strRet += str[i];
            }
        }

        return strRet;
    }

    /// <summary>
    /// 将Char 转为 16进制
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    private static char CalcCodeTo16(char x)
    {
        // Values 10 to 15 add 55 to reach 'A' to 'F' (10 + 55 = 65), and values 0 to 9 add 48 to
        // reach '0' to '9'.
        return ((char)(x > 9 ? x + 55 : x + 48));
    }

    /// <summary>
    /// 将16进制的code 转为十进制
    /// </summary>
    /// <param name="x"></param>
    /// <returns></returns>
    private static char CalcCodeTo10(char x)
    {
        char ch;
        if (x >= 'A' && x <= 'Z')
        {
            ch = ((char)(x - 'A' + 10));
        }
        else if (x >= 'a' && x <= 'z')
        {
            ch = ((char)(x - 'a' + 10));
        }
        else if (x >= '0' && x <= '9')
        {
            ch = ((char)(x - '0'));
        }
        else
        {
            // Characters that are not letters or digits count as 0 instead of raising an error.
            ch = ((char)0);
        }

        return ch;
    }
}
