/*
 * Hashes a string's bytes in the platform default encoding with MD5 and returns the 16-byte digest
 * as 32 uppercase hex characters.
 */
using System.Text;
using System.Security.Cryptography;

public class WCGPHPAccessToolByMD5  
{
	public WCGPHPAccessToolByMD5(){}

	public static string getMD5(string input)
	{
		MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
		byte[] buffer = MD5.ComputeHash(Encoding.Default.GetBytes(input));
		StringBuilder sb=new StringBuilder();
		for(int i=0;i<buffer.Length;i++)
		{
			sb.Append(buffer[i].ToString("X2"));
		}
		return sb.ToString();
	}
}
