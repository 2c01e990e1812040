/*
 * Turns a string into its UTF-8 bytes and returns them as a standard Base64 string.
 */
using System;
using System.Text;

public class WCGPHPAccessToolByBase64  
{
	public WCGPHPAccessToolByBase64(){}

	//base64 编码
	public static string encode(string _value)
	{
		byte[] clearBytes =System.Text.Encoding.UTF8.GetBytes(_value);                          
		string cipherString  =Convert.ToBase64String(clearBytes); 
		return cipherString;
	}
}
