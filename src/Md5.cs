using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The hash that the score server checks: the MD5 of the text's UTF-8 bytes, as lowercase hex.
/// </summary>
public class Md5
{
    public static string Md5Sum(string strToEncrypt)
    {
        byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
        StringBuilder hashString = new StringBuilder();
        foreach (byte b in hashBytes)
            hashString.Append(b.ToString("x2"));
        return hashString.ToString();
    }
}
