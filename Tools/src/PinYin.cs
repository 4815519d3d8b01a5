/*
 * Converts Chinese characters to pinyin readings and initials, and finds the characters for a
 * reading, using the PyCode.codes table and the PyHash.hashes index into it. Each codes entry is
 * read as a reading in the first six columns, padded so that Trim removes the padding, followed
 * from position 7 by the characters with that reading. A character's code modulo the table length
 * picks a bucket of entry indices in hashes, and only those entries are scanned. The Encoding
 * overloads convert their input and output around the plain string methods.
 */
using System;
using System.Text;

namespace Tools
{
    /// <summary>
    /// 汉字转拼音
    /// </summary>
    public class PinYin
    {
        /// <summary>
        /// 获取中文文本的拼音简拼
        /// </summary>
        /// <param name="text">要获取拼音简拼的中文文本</param>
        /// <returns>text的拼音简拼，如果text为空则返回空字符串""</returns>
        public static string GetInitials(string text)
        {
            // Each character contributes the first letter of its reading, and a character without
            // an entry contributes itself. The result is upper-cased, so a reading such as zhong
            // gives Z. text must not be null.
            text = text.Trim();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                string py = PinYin.GetPinyin(text[i]);
                if (py != "")
                    sb.Append(py[0]);
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 获取中文文本的拼音简拼
        /// </summary>
        /// <param name="text">要获取拼音简拼的中文文本</param>
        /// <param name="encoding">文本text所使用的编码格式</param>
        /// <returns>text的拼音简拼，如果text为空则返回空字符串""</returns>
        public static string GetInitials(string text, Encoding encoding)
        {
            string t = PinYin.ConvertEncoding(text, encoding, Encoding.UTF8);
            return PinYin.ConvertEncoding(PinYin.GetInitials(t), Encoding.UTF8, encoding);
        }

        /// <summary>
        /// 获取中文文本的拼音
        /// </summary>
        /// <param name="text">要获取拼音的中文文本</param>
        /// <returns>text的拼音，如果text为空则返回空字符串""</returns>
        public static string GetPinyin(string text)
        {
            StringBuilder sb = new StringBuilder();
            // Every character becomes one item followed by a space, and the final Trim drops the
            // trailing one, so readings come out space-separated.
            for (int i = 0; i < text.Length; i++)
            {
                string py = PinYin.GetPinyin(text[i]);
                if (py != "")
                    sb.Append(py);
                sb.Append(" ");
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// 获取中文文本的拼音
        /// </summary>
        /// <param name="text">要获取拼音的中文文本</param>
        /// <param name="encoding">文本text所使用的编码格式</param>
        /// <returns>text的拼音，如果text为空则返回空字符串""</returns>
        public static string GetPinyin(string text, Encoding encoding)
        {
            string t = PinYin.ConvertEncoding(text.Trim(), encoding, Encoding.UTF8);
            return PinYin.ConvertEncoding(PinYin.GetPinyin(t), Encoding.UTF8, encoding);
        }

        /// <summary>
        /// 获取拼音对应的中文文本
        /// </summary>
        /// <param name="pinyin">要获取中文文本的拼音</param>
        /// <returns>pinyin对应的中文文本，如果pinyin为空则返回空字符串""</returns>
        public static string GetChineseText(string pinyin)
        {
            string patt = pinyin.Trim().ToLower();
            foreach (string code in PyCode.codes)
            {
                // Requiring a space or colon right after the reading keeps a short reading from
                // matching a longer one, so zh won't match an entry for zhong. The first matching
                // entry wins, and its characters from position 7 onward are returned; no match
                // gives an empty string.
                if (code.StartsWith(patt + " ") || code.StartsWith(patt + ":"))
                    return code.Substring(7);
            }
            return "";
        }

        /// <summary>
        /// 获取拼音对应的中文文本
        /// </summary>
        /// <param name="pinyin">要获取中文文本的拼音</param>
        /// <param name="encoding">文本pinyin所使用的编码格式</param>
        /// <returns>pinyin对应的中文文本，如果pinyin为空则返回空字符串""</returns>
        public static string GetChineseText(string pinyin, Encoding encoding)
        {
            string t = PinYin.ConvertEncoding(pinyin, encoding, Encoding.UTF8);
            return PinYin.ConvertEncoding(PinYin.GetChineseText(t), Encoding.UTF8, encoding);
        }

        /// <summary>
        /// 获取单个字符的拼音
        /// </summary>
        /// <param name="ch">要获取拼音的字符</param>
        /// <returns>若ch为汉字，返回ch的拼音，如果ch不是汉字则返回原字符</returns>
        public static string GetPinyin(char ch)
        {
            short hash = PinYin.GetHashIndex(ch);
            // Only the entries listed in the character's bucket are searched. The first entry
            // whose character list contains ch supplies the reading.
            for (int i = 0; i < PyHash.hashes[hash].Length; i++)
            {
                short code = PyHash.hashes[hash][i];
                int index = PyCode.codes[code].IndexOf(ch, 7);
                if (index != -1)
                    return PyCode.codes[code].Substring(0, 6).Trim();
            }
            return ch.ToString();
        }

        /// <summary>
        /// 获取单个字符的拼音
        /// </summary>
        /// <param name="ch">要获取拼音的字符</param>
        /// <param name="encoding">字符ch所使用的编码格式</param>
        /// <returns>若ch为汉字，返回ch的拼音，如果ch不是汉字则返回原字符</returns>
        public static string GetPinyin(char ch, Encoding encoding)
        {
            ch = PinYin.ConvertEncoding(ch.ToString(), encoding, Encoding.UTF8)[0];
            return PinYin.ConvertEncoding(PinYin.GetPinyin(ch), Encoding.UTF8, encoding);
        }

        /// <summary>
        /// 转换文本编码格式
        /// </summary>
        /// <param name="text">要转换编码格式的文本</param>
        /// <param name="srcEncoding">原文本的编码格式</param>
        /// <param name="dstEncoding">目标编码格式</param>
        /// <returns>编码格式转换之后的text</returns>
        public static string ConvertEncoding(string text, Encoding srcEncoding, Encoding dstEncoding)
        {
            // A .NET string is already UTF-16, so the round trip through bytes returns the same
            // text wherever both encodings can represent each character. A character that one of
            // them can't encode is replaced by that encoding's fallback.
            byte[] srcBytes = srcEncoding.GetBytes(text);
            byte[] dstBytes = Encoding.Convert(srcEncoding, dstEncoding, srcBytes);
            return dstEncoding.GetString(dstBytes);
        }

        /// <summary>
        /// 获取ch在hash表的索引
        /// </summary>
        /// <param name="ch">要获取索引的字符</param>
        /// <returns>ch的hash索引</returns>
        private static short GetHashIndex(char ch)
        {
            // The index runs from 0 to codes.Length - 1, so hashes needs at least that many
            // buckets.
            return (short)((uint)ch % PyCode.codes.Length);
        }
    }
}
