using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The "strID" signature sent with each legacy call: a SHA-256 hex digest of the signed values and
/// the UTC date.
/// </summary>
public static class SecurityEncryption
{
    public static string CreateSignatureGet(params string[] values)
    {
        return Sign(string.Join("|", values));
    }

    /// <summary>
    /// Signature of the calls that sign no values (inserts, updates and full lists).
    /// </summary>
    public static string CreateSignatureInsertUpdateGetALL()
    {
        return Sign(string.Empty);
    }

    private static string Sign(string text)
    {
        using (SHA256 sha = SHA256.Create())
        {
            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text + "|" + DateTime.UtcNow.ToString("yyyyMMdd")));
            StringBuilder hex = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                hex.Append(b.ToString("x2"));
            }
            return hex.ToString();
        }
    }
}
