using System.Security.Cryptography;
using System.Text;

namespace clsComFile
{
    public class main
    {
        private const string gc_KeyChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        // 영문자와 숫자로 된 임의의 키 생성
        public static string RandomKeyString(int dwLength)
        {
            byte[] pRandom = new byte[dwLength];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(pRandom);
            }

            StringBuilder sb = new StringBuilder(dwLength);
            foreach (byte b in pRandom)
            {
                sb.Append(gc_KeyChars[b % gc_KeyChars.Length]);
            }
            return sb.ToString();
        }
    }
}
