/*
 * Base types for forms and grids. FixedDialogBlack gives each dialog a fixed border, no maximize
 * box, and centering over its parent. The other classes only derive, and qwerh adds a settable
 * list of row numbers.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FlexCell;

namespace ExcelPlus
{
    //固定大小的对话框
    public class FixedDialogBlack : Form
    {
        public FixedDialogBlack()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class MySplitContainer : SplitContainer
    {
    }

    //qwery 的表格
    public class qwerj : Grid
    {
    }
}

namespace ExcelPlus.UserControls
{
    //qwets 的表格
    public class qwerh : Grid
    {
        public new List<int> SelectedRows { get; set; }
    }
}
