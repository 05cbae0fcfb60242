/*
 * Shared program-wide state and helpers. Stt and Ins each hold a command slot and a reader slot,
 * and Program.Open assigns the same SQLiteCommand to both, so any caller overwrites CommandText
 * and must close its reader before the next query. Ins also keeps the main and active forms and a
 * message filter, qweri, whose MouseDown event fires on any left click in the program.
 * GridAutoWidth sizes grid columns to their text, and SelectEventArgs carries the ids a lookup
 * selected.
 */
using System;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;
using FlexCell;

namespace ExcelPlus
{
    public delegate void deg();

    //快捷查询的窗体类别
    public enum qwerqi
    {
        pic商品资料,
        pic会员资料,
        pic供应商资料,
        pic员工资料,
        pic仓库资料,
        pic支出项目,
        pic收入项目,
        pic现金银行,
        pic辅助资料
    }

    //qwery 选中的编号
    public class SelectEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the array as given; the private setter keeps handlers from replacing it.
        /// </summary>
        public SelectEventArgs(int[] ids)
        {
            Ids = ids;
        }

        public int[] Ids { get; private set; }
    }

    //程序唯一数据库连接的命令
    public static class Stt
    {
        public static SQLiteCommand cmd;
        public static SQLiteDataReader reader;
        public static StringBuilder StringBuilder = new StringBuilder();

        public static void ClearStringBuider()
        {
            // Setting Length to 0 empties the builder but keeps its buffer for reuse.
            StringBuilder.Length = 0;
        }
    }

    public static class Ins
    {
        public static SQLiteCommand cmd;
        public static SQLiteDataReader reader;
        public static Form FMain;
        public static Form TopForm;
        public static qweri MsgFilter = new qweri();
        //快捷输入法的位置：X 在高16位，Y 在低16位
        public static int InputHelperLocation;

        //每列宽到最长的文字
        public static void GridAutoWidth(Grid grid)
        {
            // Starts at 1, so column 0 keeps its width, while every row from 0 is measured.
            for (int c = 1; c < grid.Cols; c++)
            {
                int width = 0;
                for (int r = 0; r < grid.Rows; r++)
                {
                    // Each column takes its longest measured text plus 8 pixels of padding, in the
                    // grid's font.
                    width = Math.Max(width, TextRenderer.MeasureText(grid.Cell(r, c).Text, grid.Font).Width + 8);
                }
                grid.Column(c).Width = width;
            }
        }
    }

    //程序内任何地方按下鼠标左键时触发 MouseDown
    public class qweri : IMessageFilter
    {
        public delegate void LeftButtonDown();

        public event LeftButtonDown MouseDown;

        public bool PreFilterMessage(ref Message m)
        {
            //WM_LBUTTONDOWN, WM_NCLBUTTONDOWN
            if ((m.Msg == 0x201 || m.Msg == 0xA1) && MouseDown != null)
            {
                MouseDown();
            }
            // Returning false lets every message continue to its window, so the event only
            // observes clicks.
            return false;
        }
    }
}
