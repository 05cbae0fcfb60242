/*
 * Implements a topmost product-lookup dialog. Text typed into txt_key is matched against the spzlb
 * table in one of two ways: a 13-digit number is looked up directly by sptm, and any other text is
 * searched by pybm, with quick bursts of keystrokes delayed until typing pauses. grid1 lists the
 * distinct pp/spmc/dw/ggxh rows found, and choosing a row there fills grid2 with the matching id,
 * pybm and price rows. The user sets quantities in grid2 with the +/- keys, and btn_ok hands the
 * nonzero rows to a qwetagv top form. The fields key1, fieldName and the two grids are shared by
 * all of these steps.
 */
using FlexCell;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ExcelPlus
{
    public class qwetx : FixedDialogBlack
    {
        /// <summary>
        /// Used by ProcessCmdKey to queue a copy of a key message on the top form's window;
        /// PostMessage returns without waiting for that window to handle it.
        /// </summary>
        [DllImport("user32", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hwnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// fieldName starts as "sj", which is the price column used in queries until qwetx_Load or
        /// a caller picks another through ReSetHeader.
        /// </summary>
        public qwetx()
        {
            InitializeComponent();
            fieldName = "sj";
        }

        string[] headNames1;
        string[] headNames2;
        /// <summary>
        /// key1 holds the current search text; TextChanged sets it, OnTimer trims it and turns its
        /// spaces into '%', and getValues reads that edited form.
        /// </summary>
        string       key1  ;
        string       key2  ;
        string       result;

        /// <summary>
        /// Kept in a field so that ThreadJob can pass a delegate to Invoke, which runs OnTimer on
        /// the UI thread.
        /// </summary>
        private deg degWait;

        /// <summary>
        /// Redraw stays off while headers, widths and colours are set, and both grids are refreshed
        /// once at the end.
        /// </summary>
        private void qwetx_Load(object sender, EventArgs e)
        {
            grid1.AutoRedraw = false;
            grid2.AutoRedraw = false;

            headNames1 = new string[] { "品牌", "品名", "单位", "规格型号" };
            headNames2 = new string[] { "编号", "拼音编码", "售价", "数量" };

            // Each grid gets one column more than it has headers, because column 0 shows row
            // numbers and the data starts at column 1.
            grid1.Cols = headNames1.Length + 1;
            grid2.Cols = headNames2.Length + 1;

            grid1.RowColChange += new Grid.RowColChangeEventHandler(grid1_RowColChange);
            txt_key.KeyDown += new KeyEventHandler(txt_key_KeyDown);

            for (int i = 0; i < headNames1.Length; i++) { grid1.Cell(0, i + 1).Text = headNames1[i]; }
            for (int i = 0; i < headNames2.Length; i++) { grid2.Cell(0, i + 1).Text = headNames2[i]; }

            grid2.Column(2).Locked = true;
            grid1 .Locked = true;

            grid1.Column(0).Width = 30;//序列
            grid1.Column(1).Width = 60;//第一列
            grid1.Column(2).Width = 60;//第二列
            grid1.Column(3).Width = 30;//第三列
            grid1.Column(4).Width = 60;//最后列

            grid2.Column(0).Width = 30;//序列
            grid2.Column(1).Width = 30;//第一列
            grid2.Column(2).Width = 110;//第二列
            grid2.Column(3).Width = 45;//第三列
            grid2.Column(4).Width = 35;//最后列

            grid2.Cell(0, 3).ForeColor = System.Drawing.Color.Blue;
            grid2.Cell(0, 4).ForeColor = System.Drawing.Color.Blue;

            // Unpacks the position that qwetx_FormClosing stored: X is in the high 16 bits and Y
            // in the low 16. For example, X=100 and Y=200 are stored as 6553800, and 6553800 >> 16
            // gives 100 while (short)6553800 gives 200.
            Location = new System.Drawing.Point(Ins.InputHelperLocation >> 16, (short)Ins.InputHelperLocation);



            // The type of the top form chooses the price column. Three types use "jj", four use
            // "sj", and any other type keeps the "sj" set in the constructor.
            if (Ins.TopForm is qwerql||
                Ins.TopForm is qwerqx ||
                Ins.TopForm is qwerqc
                )
            {
                ReSetHeader("进价", "jj");
            }
            else if (
                Ins.TopForm is qwerqk ||
                Ins.TopForm is qwetm  ||
                Ins.TopForm is qwetn  ||
                Ins.TopForm is qwetagq


                )
            {
                ReSetHeader("售价", "sj");
            }


            grid1.AutoRedraw = true;
            grid2.AutoRedraw = true;
            grid1.Refresh();
            grid2.Refresh();
        }


        public void Theme_ColorChanged(object sender, EventArgs e)
        {
        }

        //重置标题
        public void ReSetHeader(string headName, string fieldName)
        {
            //sj 为默认售价
            //jj 为采购进价
            grid2.Cell(0, 3).Text = headName;
            // Changing the price column empties both grids and the search box, so no rows remain
            // that were loaded with the old column.
            this.fieldName = fieldName;
            grid1.Rows = 1;
            grid2.Rows = 1;
            txt_key.Text = "";
        }

        //设置颜色
        public void SetColors()
        {
            // Returns early once the form's controls are disposed, so the colours are not applied
            // to a closed dialog.
            if (grid1.IsDisposed) { return; }

            grid2.Cell(0, 4).ForeColor = qweaak.C_深色调;

            grid1.BackColorBkg = qweaak.C_主色调;
            grid2.BackColorBkg = qweaak.C_主色调;

            grid1.BackColor1 = qweaak.C_B区;
            grid2.BackColor1 = qweaak.C_B区;

            grid1.BackColorFixed = qweaak.C_主色调;
            grid2.BackColorFixed = qweaak.C_主色调;

            grid1.BackColorFixedSel = qweaak.C_A区;
            grid2.BackColorFixedSel = qweaak.C_A区;

            grid1.BackColorSel = qweaak.C_A区;
            grid2.BackColorSel = qweaak.C_A区;

            txt_key.BackColor = qweaak.C_A区;
            btn_ok.BackColor = qweaak.C_主色调;

            this.BackColor = qweaak.C_主色调;
        }

        private void grid1_RowColChange(object Sender, Grid.RowColChangeEventArgs e)
        {
            // Each move to a new row in grid1 reloads grid2 for that row; row 0 is the header row
            // and empties grid2.
            getValues(e.Row);
        }




        /// <summary>
        /// Runs on a thread-pool thread, so the search is passed through Invoke to reach the grids
        /// on the UI thread.
        /// </summary>
        private void ThreadJob(object obj)
        {
            System.Threading.Thread.Sleep(50);


            // Each keystroke less than 50 ms after the one before it, the first digit's own too,
            // returns from txt_key_TextChanged without a search and raises count, so this waits
            // until typing pauses and searches the final text. A 13-digit barcode sets count back
            // to 0, as it has been looked up already.
            while ((DateTime.Now - lastKeyPressTime).TotalMilliseconds < 50) { System.Threading.Thread.Sleep(10); }
            if (count > 0)
            {
                degWait = new deg(OnTimer);
                Invoke(degWait);
            }
        }


        private void txt_key_TextChanged(object sender, EventArgs e)
        {

            // Example: if "8" arrives 100 ms after the previous key, a ThreadJob is queued, and
            // because that same keystroke is less than 50 ms after the time just stored, count
            // becomes 1 and the method returns. Later keys that come within 50 ms of each other
            // keep raising count. When typing pauses, ThreadJob calls OnTimer.
            key1 = txt_key.Text;

            //数字键
            if (key1.Length == 1 && char.IsDigit(key1, 0))
            {
                lastKeyPressTime = DateTime.Now;
                count = 0;
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ThreadJob));
                //利用线程池来处理单字符输入，延迟50毫秒后再开始搜索
            }

            //长度13 && 为数字
            if (key1.Length == 13 && double.TryParse(key1, out doubleValue))
            {
                // The price column and the parsed number are written into the SQL text, and the
                // query returns at most one row.
                Stt.ClearStringBuider();
                Stt.StringBuilder.Append("select pp,spmc,dw,ggxh,id,pybm,");
                Stt.StringBuilder.Append(fieldName);
                Stt.StringBuilder.Append(" from spzlb where sptm = ");
                Stt.StringBuilder.Append(doubleValue);
                Stt.StringBuilder.Append(" limit 1");//加快速度，一般情况下我们输入条码都是唯一的	
                Stt.cmd.CommandText = Stt.StringBuilder.ToString();
                Stt.reader = Stt.cmd.ExecuteReader();
                if (Stt.reader.Read())
                {
                    grid1.AutoRedraw = false;
                    grid1.Rows = 2;
                    grid2.AutoRedraw = false;
                    grid2.Rows = 2;


                    // Columns 0–3 fill grid1 and columns 4–6 fill grid2 (id, pybm, price). The
                    // quantity starts at 1, so pressing OK right away adds one unit.
                    grid1.Cell(1, 1).Text = Convert.ToString(Stt.reader.GetValue(0));
                    grid1.Cell(1, 2).Text = Convert.ToString(Stt.reader.GetValue(1));
                    grid1.Cell(1, 3).Text = Convert.ToString(Stt.reader.GetValue(2));
                    grid1.Cell(1, 4).Text = Convert.ToString(Stt.reader.GetValue(3));
                    grid2.Cell(1, 1).Text = Convert.ToString(Stt.reader.GetValue(4));
                    grid2.Cell(1, 2).Text = Convert.ToString(Stt.reader.GetValue(5));

                    grid2.Cell(1, 3).Text = Convert.ToString(Stt.reader.GetValue(6));

                    grid2.Cell(1, 4).Text = "1";

                    grid1.AutoRedraw = true;
                    grid1.Refresh();
                    grid2.AutoRedraw = true;
                    grid2.Refresh();
                }
                Stt.reader.Close();
                // Setting count to 0 stops a pending ThreadJob from running a pybm search on the
                // barcode after it has been looked up.
                count = 0;
                return;//都找到啦
            }


            //输入法大约50ms输入一个字符
            if ((DateTime.Now - lastKeyPressTime).TotalMilliseconds < 50)
            {
                lastKeyPressTime = DateTime.Now;
                count++;
                return;
            }
            OnTimer();//输入停顿大约50ms后搜索
        }
        /// <summary>
        /// Time of the last keystroke that was counted as part of a fast burst; ThreadJob polls it
        /// to see when typing has stopped.
        /// </summary>
        private DateTime lastKeyPressTime;
        private int count;


        private void OnTimer()
        {
            // Spaces become SQL wildcards, so the parts of the key have to appear in the same
            // order: "ab cd" turns into the pattern "%ab%cd%".
            key1 = key1.Trim().Replace(' ', '%');
            if (string.IsNullOrEmpty(key1)) { return; }

            grid1.AutoRedraw = false;
            grid1.Rows = 1;
            results.Clear();


            Stt.cmd.CommandText = "select pp,spmc,dw,ggxh from spzlb where pybm like @key order by pp ";
            Stt.cmd.Parameters.AddWithValue("@key", '%' + key1 + '%');
            Stt.reader = Stt.cmd.ExecuteReader();



            int row = 1;
            while (Stt.reader.Read())
            {
                // The four column values are joined into one string so that results can filter out
                // rows that repeat the same pp/spmc/dw/ggxh.
                result = "";
                for (int i = 0; i < headNames1.Length; i++)
                {
                    result += Convert.ToString(Stt.reader.GetValue(i));
                }



                if (results.Contains(result) == false)
                {
                    results.Add(result);
                    grid1.Rows++;
                    for (int i = 0; i < headNames1.Length; i++)
                    {

                        grid1.Cell(row, i + 1).Text = Convert.ToString(Stt.reader.GetValue(i));
                    }
                    row++;
                }
            }
            Stt.reader.Close();

            // When anything was found, the columns are resized, the first row is selected and
            // grid2 is loaded for it right away.
            if (grid1.Rows > 1)
            {
                Ins.GridAutoWidth(grid1);
                grid1.Range(1, 0, 1, 0).SelectCells();
                getValues(1);
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }







        /// <summary>
        /// Holds the joined keys of the rows already shown by the current OnTimer search; each
        /// search clears it first.
        /// </summary>
        List<string> results = new List<string>();

        private void getValues(int row)
        {
            if (row == 0)
            {
                grid2.Rows = 1;
                return;
            }
            // Joins pp, spmc and dw, then a '%', then ggxh, and passes the result through
            // qwer.GetInitials; this becomes the second pybm pattern.
            key2 = grid1.Cell(row, 1).Text.Trim()
                 + grid1.Cell(row, 2).Text.Trim()
                 + grid1.Cell(row, 3).Text.Trim()

                 + '%'
                 + grid1.Cell(row, 4).Text.Trim()
                 ;

            key2 = qwer.GetInitials(key2);

            // With no key there is nothing to filter by, so grid2 is only emptied.
            if (string.IsNullOrEmpty(key1)) { grid2.Rows = 1; return; }

            grid2.AutoRedraw = false;
            grid2.Rows = 1;

            Stt.ClearStringBuider();
            Stt.StringBuilder.Append("select id,pybm,");
            Stt.StringBuilder.Append(fieldName);
            // A row must match both the typed key (upper-cased) and the pattern built from the
            // chosen grid1 row.
            Stt.StringBuilder.Append(" from spzlb where pybm like @key1 and pybm like @key2");
            Stt.cmd.CommandText = Stt.StringBuilder.ToString();
            Stt.cmd.Parameters.AddWithValue("@key1", '%' + key1.ToUpper() + '%');
            Stt.cmd.Parameters.AddWithValue("@key2", '%' + key2 + '%');
            Stt.reader = Stt.cmd.ExecuteReader();


            row = 1;
            while (Stt.reader.Read())
            {
                grid2.Rows++;


                // Only the first three columns are filled, leaving the quantity empty; an empty
                // quantity counts as 0 in btn_ok_Click and in the +/- keys.
                for (int i = 0; i < headNames2.Length - 1; i++)
                {
                    grid2.Cell(row, i + 1).Text = Convert.ToString(Stt.reader.GetValue(i));
                }
                row++;
            }
            Stt.reader.Close();


            if (grid2.Rows > 1) { grid2.Range(1, 0, 1, 0).SelectCells(); }


            grid2.AutoRedraw = true;
            grid2.Refresh();
        }







        //指示要查询的价格字段名
        private string fieldName;


        private int intValue;


        /// <summary>
        /// Runs before the focused control sees the key, so these keys also work while typing in
        /// txt_key.
        /// </summary>
        protected override bool ProcessCmdKey(ref  Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Add:    //数字加
                case Keys.Oemplus://加号=
                    // On the header row the key goes to the base handler. On any other row a
                    // quantity that is empty or not a number is read as 0, so "+" gives 1 and "-"
                    // gives -1.
                    intValue = grid2.ActiveCell.Row;
                    if (intValue == 0) { return base.ProcessCmdKey(ref msg, keyData); }
                    double.TryParse(grid2.Cell(intValue, 4).Text, out doubleValue);
                    grid2.Cell(intValue, 4).Text = (doubleValue += 1).ToString();
                    return true;
                case Keys.Subtract:    //数字减
                case Keys.OemMinus:            //减号-
                    intValue = grid2.ActiveCell.Row;
                    if (intValue == 0) { return base.ProcessCmdKey(ref msg, keyData); }
                    double.TryParse(grid2.Cell(intValue, 4).Text, out doubleValue);
                    grid2.Cell(intValue, 4).Text = (doubleValue -= 1).ToString();
                    return true;
                case Keys.Delete://键盘上的Del键
                case Keys.Multiply:
                case Keys.Divide://斜杠/
                case Keys.F2:// F2键  
                case Keys.F6://F6  
                case Keys.F8: //F8  
                    // These keys are passed on to the top form only when it is a qwerqk; in every
                    // case the dialog reports them as handled.
                    if (Ins.TopForm is qwerqk)
                    {
                        PostMessage(Ins.TopForm.Handle, msg.Msg, msg.WParam, msg.LParam);
                    }

                    return true;

                case Keys.Escape://Esc
                    // Esc moves between the search box and the first quantity cell of grid2.
                    if (txt_key.Focused == true)
                    {
                        if (grid2.Rows > 1) { grid2.Cell(1, 4).SetFocus(); }
                    }
                    else
                    {
                        txt_key.Focus();
                    }
                    return true;
            }//end switch
            return base.ProcessCmdKey(ref msg, keyData);
        }








        /// <summary>
        /// Plain Up/Down move the selection in grid2 and Ctrl+Up/Down move it in grid1. The test j
        /// &gt; 0 keeps the selection off the header row, and j &lt; Rows stops it at the last row.
        /// </summary>
        private void txt_key_KeyDown(object sender, KeyEventArgs e)
        {
            //up和down控制方向键
            if (e.KeyData == Keys.Up)
            {
                int j = grid2.ActiveCell.Row;
                j--;
                if (j < grid2.Rows && j > 0)
                {
                    grid2.Range(j, 0, j, 0).SelectCells();
                    grid2.Cell(j, 1).EnsureVisible();
                }
                e.Handled = true;
            }
            else if (e.KeyData == Keys.Down)
            {
                int j = grid2.ActiveCell.Row;
                j++;
                if (j < grid2.Rows && j > 0)
                {
                    grid2.Range(j, 0, j, 0).SelectCells();
                    grid2.Cell(j, 1).EnsureVisible();
                }
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.Up))
            {
                int j = grid1.ActiveCell.Row;
                j--;
                if (j < grid1.Rows && j > 0)
                {
                    grid1.Range(j, 0, j, 0).SelectCells();
                    grid1.Cell(j, 1).EnsureVisible();
                }
                e.Handled = true;
            }
            else if (e.KeyData == (Keys.Control | Keys.Down))
            {
                int j = grid1.ActiveCell.Row;
                j++;
                if (j < grid1.Rows && j > 0)
                {
                    grid1.Range(j, 0, j, 0).SelectCells();
                    grid1.Cell(j, 1).EnsureVisible();
                }
                e.Handled = true;
            }
        }






        private SaleItemList args;
        private double doubleValue;




        /// <summary>
        /// Also runs when Enter is pressed, because AcceptButton is btn_ok. It does nothing unless
        /// the top form is a qwetagv.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (Ins.TopForm == null) { return; }
            if (Ins.TopForm.IsDisposed) { return; }
            if (Ins.TopForm is qwetagv)
            {
                args = new SaleItemList();
                for (int i = 1;
                    i < grid2.Rows;
                    i++)
                {
                    // Only rows with a nonzero quantity and an integer id are sent, and a price
                    // that is not a number is sent as 0.
                    if (double.TryParse(grid2.Cell(i, 4).Text.Trim(), out double quantity) && quantity != 0)
                    {
                        if (int.TryParse(grid2.Cell(i, 1).Text, out int id))
                        {
                            double.TryParse(grid2.Cell(i, 3).Text.Trim(), out double price);
                            args.Id.Add(id);
                            args.Price.Add(price);
                            args.Quantity.Add(quantity);
                        }
                    }
                }

                (Ins.TopForm as qwetagv).InputHelper(args);
                // After the hand-off the search text is selected, so the next thing typed replaces
                // it.
                txt_key.SelectAll();
                txt_key.Focus();
            }
        }

        private void qwetx_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Packs the location for qwetx_Load; the ushort cast keeps a negative Y from writing
            // sign bits over the X stored in the high half.
            Ins.InputHelperLocation = this.Location.X << 16 | (ushort)this.Location.Y;
        }










        #region 控件之类
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Puts txt_key and btn_ok in the top panel, with grid1 on the left and grid2 on the right
        /// below them. It also connects the TextChanged, Click, Load and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(qwetx));
            btn_ok = new System.Windows.Forms.Button();
            mySplitContainer1 = new ExcelPlus.MySplitContainer();
            label7 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            txt_key = new System.Windows.Forms.TextBox();
            mySplitContainer2 = new ExcelPlus.MySplitContainer();
            grid1 = new FlexCell.Grid();
            grid2 = new FlexCell.Grid();
            mySplitContainer1.Panel1.SuspendLayout();
            mySplitContainer1.Panel2.SuspendLayout();
            mySplitContainer1.SuspendLayout();
            mySplitContainer2.Panel1.SuspendLayout();
            mySplitContainer2.Panel2.SuspendLayout();
            mySplitContainer2.SuspendLayout();
            SuspendLayout();
            // 
            // btn_ok
            // 
            btn_ok.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btn_ok.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            btn_ok.Image = Properties.Resources.未标题_1_拷贝;
            btn_ok.Location = new System.Drawing.Point(673, 1);
            btn_ok.Name = "btn_ok";
            btn_ok.Size = new System.Drawing.Size(73, 32);
            btn_ok.TabIndex = 1;
            btn_ok.UseVisualStyleBackColor = true;
            btn_ok.Click += new System.EventHandler(btn_ok_Click);
            // 
            // mySplitContainer1
            // 
            mySplitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mySplitContainer1.BackColor = System.Drawing.Color.Transparent;
            mySplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            mySplitContainer1.Location = new System.Drawing.Point(2, 30);
            mySplitContainer1.Name = "mySplitContainer1";
            mySplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mySplitContainer1.Panel1
            // 
            mySplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            mySplitContainer1.Panel1.Controls.Add(label7);
            mySplitContainer1.Panel1.Controls.Add(label1);
            mySplitContainer1.Panel1.Controls.Add(btn_ok);
            mySplitContainer1.Panel1.Controls.Add(txt_key);
            // 
            // mySplitContainer1.Panel2
            // 
            mySplitContainer1.Panel2.Controls.Add(mySplitContainer2);
            mySplitContainer1.Size = new System.Drawing.Size(749, 346);
            mySplitContainer1.SplitterDistance = 48;
            mySplitContainer1.TabIndex = 0;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(215, 34);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(209, 12);
            label7.TabIndex = 159;
            label7.Text = "拼音编码 = 品牌+品名+单位+规格型号";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(1, 34);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(221, 12);
            label1.TabIndex = 2;
            label1.Text = "关键字保持顺序，省略部分以空格代替；";
            // 
            // txt_key
            // 
            txt_key.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txt_key.BackColor = System.Drawing.Color.White;
            txt_key.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txt_key.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            txt_key.Location = new System.Drawing.Point(7, 4);
            txt_key.Name = "txt_key";
            txt_key.Size = new System.Drawing.Size(649, 19);
            txt_key.TabIndex = 0;
            txt_key.Text = "商品条码或拼音编码，+- 改数量，(左边表格)Ctrl加↑↓选择行，(右边表格)↑↓选择行";
            txt_key.TextChanged += new System.EventHandler(txt_key_TextChanged);
            // 
            // mySplitContainer2
            // 
            mySplitContainer2.BackColor = System.Drawing.Color.Transparent;
            mySplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            mySplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            mySplitContainer2.Location = new System.Drawing.Point(0, 0);
            mySplitContainer2.Name = "mySplitContainer2";
            // 
            // mySplitContainer2.Panel1
            // 
            mySplitContainer2.Panel1.Controls.Add(grid1);
            // 
            // mySplitContainer2.Panel2
            // 
            mySplitContainer2.Panel2.Controls.Add(grid2);
            mySplitContainer2.Size = new System.Drawing.Size(749, 294);
            mySplitContainer2.SplitterDistance = 465;
            mySplitContainer2.TabIndex = 0;
            // 
            // grid1
            // 
            grid1.AllowUserResizing = FlexCell.ResizeEnum.Both;
            grid1.BoldFixedCell = false;
            grid1.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            grid1.CheckedImage = (System.Drawing.Bitmap)resources.GetObject("grid1.CheckedImage");
            grid1.Cols = 5;
            grid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            grid1.DisplayFocusRect = false;
            grid1.DisplayRowArrow = true;
            grid1.DisplayRowNumber = true;
            grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            grid1.ExtendLastCol = true;
            grid1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            grid1.GridColor = System.Drawing.Color.FromArgb(192, 192, 192);
            grid1.Location = new System.Drawing.Point(0, 0);
            grid1.MultiSelect = false;
            grid1.Name = "grid1";
            grid1.Rows = 1;
            grid1.SelectionMode = FlexCell.SelectionModeEnum.RowRange;
            grid1.Size = new System.Drawing.Size(465, 294);
            grid1.TabIndex = 0;
            grid1.UncheckedImage = (System.Drawing.Bitmap)resources.GetObject("grid1.UncheckedImage");
            // 
            // grid2
            // 
            grid2.AllowUserResizing = FlexCell.ResizeEnum.Both;
            grid2.BoldFixedCell = false;
            grid2.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            grid2.CheckedImage = (System.Drawing.Bitmap)resources.GetObject("grid2.CheckedImage");
            grid2.Cols = 5;
            grid2.DefaultFont = new System.Drawing.Font("宋体", 9F);
            grid2.DisplayFocusRect = false;
            grid2.DisplayRowArrow = true;
            grid2.DisplayRowNumber = true;
            grid2.Dock = System.Windows.Forms.DockStyle.Fill;
            grid2.ExtendLastCol = true;
            grid2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            grid2.GridColor = System.Drawing.Color.FromArgb(192, 192, 192);
            grid2.Location = new System.Drawing.Point(0, 0);
            grid2.Name = "grid2";
            grid2.Rows = 1;
            grid2.Size = new System.Drawing.Size(280, 294);
            grid2.TabIndex = 0;
            grid2.UncheckedImage = (System.Drawing.Bitmap)resources.GetObject("grid2.UncheckedImage");
            // 
            // qwetx
            // 
            AcceptButton = btn_ok;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(753, 378);
            Controls.Add(mySplitContainer1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Location = new System.Drawing.Point(0, 0);
            MinimizeBox = false;
            Name = "qwetx";
            ShowInTaskbar = false;
            Text = "快捷输入法";
            TopMost = true;
            Load += new System.EventHandler(qwetx_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(qwetx_FormClosing);
            mySplitContainer1.Panel1.ResumeLayout(false);
            mySplitContainer1.Panel1.PerformLayout();
            mySplitContainer1.Panel2.ResumeLayout(false);
            mySplitContainer1.ResumeLayout(false);
            mySplitContainer2.Panel1.ResumeLayout(false);
            mySplitContainer2.Panel2.ResumeLayout(false);
            mySplitContainer2.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion









        #region  控件之类
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.TextBox txt_key;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private MySplitContainer mySplitContainer1;
        private Grid grid1;
        private Grid grid2;
        private MySplitContainer mySplitContainer2;
        #endregion
    }
}
