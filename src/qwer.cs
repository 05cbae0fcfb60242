/*
 * GetInitials maps each Chinese character that GB2312 encodes in the ranges of starts to an
 * uppercase initial from letters, and uppercases other characters. qweaak holds the theme colors.
 */
using System;
using System.Drawing;
using System.Text;

namespace ExcelPlus
{
    public static class qwer
    {
        //GB2312 一级汉字中每个声母的第一个编码
        private static readonly int[] starts = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1 };
        private const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
        private static readonly Encoding gb2312 = Encoding.GetEncoding(936);

        //汉字换成拼音首字母（大写），其他字符照旧
        public static string GetInitials(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                byte[] bytes = gb2312.GetBytes(c.ToString());
                // Double-byte characters form a code from high and low bytes; single-byte ones
                // give 0.
                int code = bytes.Length == 2 ? bytes[0] << 8 | bytes[1] : 0;
                // starts ascends, so the last start not above code marks the range holding code,
                // and letters at the same index is its initial.
                int i = Array.FindLastIndex(starts, start => start <= code);
                // Codes before the first start or above 0xD7F9 keep the character; for example,
                // 'a' gives code 0, i = -1, and becomes 'A'.
                sb.Append(i >= 0 && code <= 0xD7F9 ? letters[i] : char.ToUpper(c));
            }
            return sb.ToString();
        }
    }

    //主题颜色
    public static class qweaak
    {
        public static Color C_主色调 = Color.FromArgb(214, 228, 242);
        public static Color C_深色调 = Color.FromArgb(0, 84, 147);
        public static Color C_A区 = Color.FromArgb(255, 255, 225);
        public static Color C_B区 = Color.White;
    }
}
