/*
 * Holds the logged-in operator and a flag per authority name, set by Login. TranslateToAuts
 * decodes the stored bytes, and GetOPAuthorityIndex checks an authority by name.
 */
using System;

namespace ExcelPlus
{
    //登录的操作员和他的权限
    public static class qwern
    {
        public static readonly string[] Names = { "商品资料", "会员资料", "供应商资料", "员工资料", "仓库资料", "支出项目", "收入项目", "现金银行" };

        public static int Id;
        public static bool[] Authorities = new bool[Names.Length];

        //qx 每个权限一个字节，NULL 没有权限
        public static bool[] TranslateToAuts(byte[] buffer)
        {
            bool[] auts = new bool[Names.Length];
            // A shorter buffer leaves later authorities false, and extra bytes are ignored.
            for (int i = 0; buffer != null && i < auts.Length && i < buffer.Length; i++)
            {
                auts[i] = buffer[i] != 0;
            }
            return auts;
        }

        public static bool GetOPAuthorityIndex(string name, out int index)
        {
            // An unknown name gives -1 and returns false; the && keeps Authorities[-1] from being
            // read.
            index = Array.IndexOf(Names, name);
            return index >= 0 && Authorities[index];
        }
    }
}
