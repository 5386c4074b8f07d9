/*
 * Converts strings to and from Base64 through a chosen text encoding, UTF-8 by default, and
 * returns the input unchanged when conversion fails. UTF8Code round-trips a string through UTF-8.
 */
using UnityEngine;
using System;
using System.Text;
namespace Common
{
    /// <summary>
    /// 加密base64
    /// </summary>
    public sealed class Base64
    {
        /// <summary>
        /// 加密
        /// </summary>
        public static string EncodeBase64(Encoding encode, string source)
        {
            string result = string.Empty;

            // GetBytes sits outside the try, so its errors, such as a null source, reach the
            // caller; only the Base64 step is caught.
            byte[] bytes = encode.GetBytes(source);
            try
            { 
                result=Convert.ToBase64String(bytes);
            }
            catch
            {
                result = source;
            }
            return result;
        }

        public static string EncodeBase64(string source)
        {
            return Base64.EncodeBase64(Encoding.UTF8, source);
        }


        /// <summary>
        /// 解密
        /// </summary>
        public static string DecodeBase64(Encoding encode, string result)
        {
            string decode = String.Empty;
            try
            {
                // Text that is not valid Base64 lands in the catch and comes back unchanged, so a
                // failed decode looks like plain text.
                byte[] bytes = Convert.FromBase64String(result);
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

        public static string DecodeBase64(string result)
        {
            return Base64.DecodeBase64(Encoding.UTF8, result);
        }
    }


    public class UTF8Code
    {
        /// <summary>
        /// make string to UTF8
        /// </summary>
        public static string UTF8String(string input)
        {
            UTF8Encoding Uft8Encoding = new UTF8Encoding();
            // With the default UTF8Encoding, unpaired surrogates are replaced in this round trip;
            // other text comes back equal.
            byte[] bytes = Uft8Encoding.GetBytes(input);
            return Uft8Encoding.GetString(bytes);
        }
    }
}
