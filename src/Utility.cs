/*
 * Reads single values from INI-style text files and counts the decimal digits of a number. Both
 * helpers keep no state. The INI lookup reads the whole file on every call, so repeated lookups
 * rescan it.
 */
using System;
using System.IO;
using System.Text;

namespace RA3100FileConverterWPF
{
    /// <summary>
    /// 共通処理
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// INIファイルの値を取得する(ファイル・セクション・キーがなければ空文字)
        /// </summary>
        /// <param name="strFilePath">INIファイルパス</param>
        /// <param name="strSection">セクション名</param>
        /// <param name="strKey">キー名</param>
        /// <param name="encFile">ファイルのエンコーディング</param>
        /// <returns>値</returns>
        public static string GetIniValueString(string strFilePath, string strSection, string strKey, Encoding encFile)
        {
            bool bolSectionFlag = false;
            int intPos;

            if (!File.Exists(strFilePath))
            {
                return string.Empty;
            }

            foreach (string strLine in File.ReadAllLines(strFilePath, encFile))
            {
                string strTrimLine = strLine.Trim();

                // A bracketed line switches the current section. The flag turns on only when the
                // trimmed name matches case-insensitively, so "[ Main ]" matches "main", and it
                // turns off for any other section. Later keys are therefore tested only under a
                // matching header.
                if (strTrimLine.StartsWith("[") && strTrimLine.EndsWith("]"))
                {
                    // セクション行
                    bolSectionFlag = string.Equals(strTrimLine.Substring(1, strTrimLine.Length - 2).Trim(), strSection, StringComparison.OrdinalIgnoreCase);
                    continue;
                }

                intPos = strTrimLine.IndexOf('=');
                // Lines starting with ';' are skipped, and so are lines with no key before '='.
                // The first '=' splits the line, so "a = b = c" gives "b = c". The first match in
                // file order wins, even across repeated sections.
                if (bolSectionFlag && !strTrimLine.StartsWith(";") && 0 < intPos
                    && string.Equals(strTrimLine.Substring(0, intPos).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                {
                    return strTrimLine.Substring(intPos + 1).Trim();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 数値の10進桁数を取得する
        /// </summary>
        /// <param name="lngValue">数値</param>
        /// <returns>桁数</returns>
        public static int GetDigits(long lngValue)
        {
            // The sign is dropped, so -123 gives 3 and 0 gives 1. Math.Abs throws
            // OverflowException for long.MinValue.
            return Math.Abs(lngValue).ToString().Length;
        }
    }
}
