/*
 * Builds MD5 signatures over sorted parameter strings and fetches text over HTTP. CreatUrl sorts
 * the caller's "name=value" strings with BubbleSort, joins them with "&", appends the key and
 * hashes the result with GetMD5 in the given charset. Get_Http stands apart and returns any
 * failure as text instead of throwing.
 */
namespace Gateway
{
    using System;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.IO;

    public class AliPay
    {
        /// <summary>
        /// Returns the digest as 32 lowercase hex characters. ToString("x") drops a leading zero,
        /// so PadLeft restores it: byte 0x0a gives "a", then "0a". The charset decides which bytes
        /// are hashed.
        /// </summary>
        public static string GetMD5(string s, string _input_charset)
        {
            MD5 md = new MD5CryptoServiceProvider();
            byte[] bytes = Encoding.GetEncoding(_input_charset).GetBytes(s);
            byte[] item = md.ComputeHash(bytes);
            StringBuilder builder = new StringBuilder(32);
            for (int i = 0; i < item.Length; i++)
            {
                builder.Append(item[i].ToString("x").PadLeft(2, '0'));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Sorts in place by ordinal order and returns the same array. Each pass walks from the end
        /// down to i, carrying the smallest remaining string to index i, and a pass with no swap
        /// ends the loop. For example, {"b=2","a=1"} needs one swap in pass 0.
        /// </summary>
        public static string[] BubbleSort(string[] r)
        {
            int num;
            string str;
            for (int i = 0; i < r.Length; i++)
            {
                bool swapped = false;
                num = r.Length - 2;
                while (num >= i)
                {
                    if (string.CompareOrdinal(r[num + 1], r[num]) < 0)
                    {
                        str = r[num + 1];
                        r[num + 1] = r[num];
                        r[num] = str;
                        swapped = true;
                    }
                    num--;
                }
                if (!swapped)
                {
                    break;
                }
            }
            return r;
        }

        public static string CreatUrl(string[] para, string _input_charset, string sign_type, string key)
        {
            // The caller's array is reordered too.
            string[] strArray = BubbleSort(para);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < strArray.Length; i++)
            {
                if (i == (strArray.Length - 1))
                {
                    builder.Append(strArray[i]);
                }
                else
                {
                    builder.Append(strArray[i] + "&");
                }
            }
            // The key follows the last pair with no separator, so {"b=2","a=1"} with key "K"
            // hashes "a=1&b=2K". An empty array hashes the key alone.
            builder.Append(key);
            string str = GetMD5(builder.ToString(), _input_charset);
            return str;
        }

        /// <summary>
        /// Timeout is in milliseconds. Lines are joined without line breaks and decoded with the
        /// system default encoding.
        /// </summary>
        public static string Get_Http(string a_strUrl, int timeout)
        {
            string str;
            try
            {
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(a_strUrl);
                request.Timeout = timeout;
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream, Encoding.Default);
                StringBuilder builder = new StringBuilder();
                while (-1 != reader.Peek())
                {
                    builder.Append(reader.ReadLine());
                }
                str = builder.ToString();
            }
            catch (Exception exception)
            {
                // Callers can tell failure from a body only by this prefix.
                str = "错误：" + exception.Message;
            }
            return str;
        }
    }
}
