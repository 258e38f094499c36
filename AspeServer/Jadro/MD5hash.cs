/*
 * Computes the MD5 digest of a text's UTF-8 bytes with an MD5 instance supplied by the caller and
 * returns it as a lowercase hex string.
 */
using System.Security.Cryptography;
using System.Text;

namespace AspeServer.Jadro
{
    /// <summary>
    /// MD5 otisk textu jako šestnáctkový řetězec (malá písmena).
    /// </summary>
    public static class MD5hash
    {
        public static string GetMd5Hash(MD5 md5Hash, string input)
        {
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                // "x2" pads each byte to two digits, so 0x0A gives "0a" and a 16-byte digest
                // always yields 32 characters.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
