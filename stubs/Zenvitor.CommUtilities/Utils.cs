// Stand-in for the maker's common library (Zenvitor.CommUtilities): Utils.
// EncryptString/DecryptString: the reversible encoding of the Online edition's start argument
// ("parent=..&lang=..&channel=..&handle=.."). The text's UTF-8 bytes, XORed with the key's UTF-8
// bytes when a key is given, written as URL-safe Base64 without padding ('-' for '+', '_' for '/').
// DecryptString gives "" for anything that is not such an encoding (it never throws).
using System;
using System.Text;

namespace Zenvitor.CommUtilities
{
    public static class Utils
    {
        private static readonly Encoding strictUtf8 = new UTF8Encoding(false, true);

        public static string EncryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }
            byte[] bytes = Xor(strictUtf8.GetBytes(text), key);
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        public static string DecryptString(string code, string key)
        {
            try
            {
                if (string.IsNullOrEmpty(code))
                {
                    return "";
                }
                string base64 = code.Trim().Replace('-', '+').Replace('_', '/');
                switch (base64.Length % 4)
                {
                    case 1: return "";
                    case 2: base64 += "=="; break;
                    case 3: base64 += "="; break;
                }
                byte[] bytes = Xor(Convert.FromBase64String(base64), key);
                string text = strictUtf8.GetString(bytes);
                foreach (char c in text)
                {
                    if (char.IsControl(c))
                    {
                        return "";
                    }
                }
                return text;
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static byte[] Xor(byte[] data, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return data;
            }
            byte[] k = Encoding.UTF8.GetBytes(key);
            var result = new byte[data.Length];
            for (int n = 0; n < data.Length; n++)
            {
                result[n] = (byte)(data[n] ^ k[n % k.Length]);
            }
            return result;
        }
    }
}
