/*
 * Scrambles strings reversibly. DataEncrypt turns a number into a key string. Encrypt interleaves
 * the text bytes with the key bytes, adds 3 to every even-position byte and returns Base64.
 * DataDecrypy must receive the same number so Decrypt rebuilds the same key, undoes the shift and
 * strips the key bytes out again.
 */
using System;
using System.Text;

public class EncryptionManager {
    public static string DataEncrypt(string value, double second) {
        // The key is the remainder written as text. For example, second 123456 gives 23456 and the
        // key "23456".
        return Encrypt(value, (second % 100000).ToString());
    }

    public static string DataDecrypy(string value, double second) {
        return Decrypt(value, (second % 100000).ToString());
    }

    /// <summary>
    /// 以最简单的方法加密字符串。
    /// </summary>
    /// <param name="original">要加密的字符串。</param>
    /// <param name="key">密钥，将密钥强制转换为字节数组之后，尽量让其长度大于或等于原始值。</param>
    /// <returns>加密之后的字符串。</returns>
    private static string Encrypt(string original, string key) {

        // 强制将字符串转换为字节数组
        byte[] originalBytes = Encoding.Default.GetBytes(original);
        byte[] keyBytes = Encoding.Default.GetBytes(key);

        // 加密处理
        return Convert.ToBase64String(Encrypt(originalBytes, keyBytes));
    }

    /// <summary>
    /// 以最简单的方法解密已经加密的字符串。
    /// </summary>
    /// <param name="original">已经加密的字符串。</param>
    /// <param name="key">密钥，将密钥强制转换为字节数组之后，尽量让其长度大于或等于原始值。</param>
    /// <returns>解密之后的字符串。</returns>
    private static string Decrypt(string original, string key) {
        return Decrypt(original, key, Encoding.Default);
    }

    /// <summary>
    /// 以最简单的方法解密已经加密的字符串。
    /// </summary>
    /// <param name="encrypted">已经加密的字符串。</param>
    /// <param name="key">密钥，将密钥强制转换为字节数组之后，尽量让其长度大于或等于原始值。</param>
    /// <param name="encoding">当原始字符串是采用特殊编码方式 (如中文) 时，请指定字符串的编码，否则将会产生乱码。</param>
    /// <returns>解密之后的字符串。</returns>
    private static string Decrypt(string encrypted, string key, Encoding encoding) {

        // 强制将字符串转换为字节数组
        byte[] encryptedBytes = Convert.FromBase64String(encrypted);
        // The key is always encoded with Encoding.Default, whatever encoding is passed in for the
        // result.
        byte[] keyBytes = Encoding.Default.GetBytes(key);

        // 解密处理
        return encoding.GetString(Decrypt(encryptedBytes, keyBytes));
    }

    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="original">数据</param>
    /// <param name="key">随机数</param>
    /// <returns></returns>
    private static byte[] Encrypt(byte[] original, byte[] key) {

        // 将两个字节数组使用简单的方式合并在一起
        byte[] merged = new byte[original.Length + key.Length];
        int n = 0;
        // For example, original "ab" with key "123" gives a and 1. At the last data byte it writes
        // b and then the rest of the key, 2 and 3, giving a1b23. If the key is shorter than the
        // data, the later data bytes follow with no key bytes between them.
        for (int i = 0; i < original.Length; i++) {
            merged[n] = original[i];
            n++;
            if (i < key.Length) {
                if (i == original.Length - 1) {
                    for (int j = i; j < key.Length; j++) {
                        merged[n] = key[j];
                        n++;
                    }
                }
                else {
                    merged[n] = key[i];
                    n++;
                }
            }
        }
        for (int i = 0; i < merged.Length; i++) {
            if (i % 2 == 0) {
                // Convert.ToByte throws OverflowException when an even-position byte is above 252.
                merged[i] = Convert.ToByte(merged[i] + 3);
            }
        }

        return merged;
    }

    /// <summary>
    /// 解密
    /// </summary>
    /// <param name="encrypted">合并后的字符串（数据+随机数）</param>
    /// <param name="key">随机数</param>
    /// <returns></returns>
    private static byte[] Decrypt(byte[] encrypted, byte[] key) {

        for (int i = 0; i < encrypted.Length; i++) {
            if((i%2==0)) {
                // This changes the passed array in place. A byte below 3 at an even position makes
                // Convert.ToByte throw.
                encrypted[i] = Convert.ToByte(encrypted[i] - 3);
            }
        }
        // 创建用于存储恢复扰频字节的临时数组
        byte[] original = new byte[encrypted.Length - key.Length];

        // 第一步，拆分原始字符数组
        // 这个过程是将原始数据解密后的时候抽离掉随机生成的字符串内容

        int n = 0, m = 0;
        for (int i = 0; i < encrypted.Length; i++) {
            // 尽量将原始字符放置在两倍随机数组的长度范围内
            if (n < original.Length) {
                // 逆向操作就是简单了
                original[n] = encrypted[i];
                n++;
            }
            else {
                break;
            }

            // 如果碰到随机数组，只管跳跃
            if (m < key.Length) {
                // Key bytes are found by comparing the next byte with key[m], not by their
                // position. For a1b23 this copies a, skips 1, copies b, skips 2, then stops
                // because original is full.
                if (i < encrypted.Length - 1 && encrypted[i + 1] == key[m]) {
                    i++;
                    m++;
                }
            }
        }

        return original;
    }
}
