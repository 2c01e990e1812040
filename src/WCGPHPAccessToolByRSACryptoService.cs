using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// RSA encryption of the data the client sends to the PHP login service with the service's
/// public key: the UTF-8 bytes in blocks that fit the key (PKCS#1 v1.5 padding), the encrypted
/// blocks joined and given as Base64. The key is the .NET XML form ("&lt;RSAKeyValue&gt;...") or
/// PEM / Base64 of the public key. The client holds no private key.
/// </summary>
public class WCGPHPAccessToolByRSACryptoService
{
    private string _m_sPublicKey;

    public WCGPHPAccessToolByRSACryptoService(string _privateKey, string _publicKey)
    {
        _m_sPublicKey = _publicKey;
    }

    public string encrypt(string _data)
    {
        using (RSA rsa = RSA.Create())
        using (MemoryStream result = new MemoryStream())
        {
            _importPublicKey(rsa, _m_sPublicKey);

            byte[] data = Encoding.UTF8.GetBytes(_data ?? string.Empty);
            int blockSize = rsa.KeySize / 8 - 11;
            int offset = 0;
            do
            {
                int len = Math.Min(blockSize, data.Length - offset);
                byte[] block = new byte[len];
                Buffer.BlockCopy(data, offset, block, 0, len);
                byte[] encBlock = rsa.Encrypt(block, RSAEncryptionPadding.Pkcs1);
                result.Write(encBlock, 0, encBlock.Length);
                offset += len;
            }
            while (offset < data.Length);

            return Convert.ToBase64String(result.ToArray());
        }
    }

    private static void _importPublicKey(RSA _rsa, string _key)
    {
        string key = (_key ?? string.Empty).Trim();
        if (key.StartsWith("<"))
        {
            _rsa.FromXmlString(key);
        }
        else if (key.StartsWith("-----"))
        {
            _rsa.ImportFromPem(key);
        }
        else
        {
            _rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(key), out _);
        }
    }
}
