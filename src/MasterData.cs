/*
 * Generic grid editor for one master-data table, chosen by an index into Tables. A
 * SQLiteDataAdapter selects every column, and its command builder generates the writes. Bind fills
 * a fresh DataTable and binds it. Save commits pending edits, runs the BeforeSave hook, writes the
 * table back, and binds again. Each subclass fixes the index, and qweth also fills pybm before
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace ExcelPlus
{
    //基础资料：一张表的行，可增、改、删后保存
    public class MasterDataForm : Form
    {
        //与 qwern.Names 同序
        public static readonly string[] Tables = { "spzlb", "hyzlb", "dwhzb", "ygzlb", "ckzlb", "qtzcxmb", "qtsrxmb", "yhzhb" };

        /// <summary>
        /// Columns missing from this map keep their raw names in Caption.
        /// </summary>
        private static readonly Dictionary<string, string> captions = new Dictionary<string, string>
        {
            { "id", "编号" }, { "bh", "代码" }, { "mc", "名称" }, { "sptm", "商品条码" }, { "pp", "品牌" }, { "spmc", "品名" },
            { "dw", "单位" }, { "ggxh", "规格型号" }, { "pybm", "拼音编码" }, { "sj", "售价" }, { "jj", "进价" }
        };

        private DataGridView grid1 = new DataGridView();
        private DataTable table;
        private SQLiteDataAdapter adapter;

        public MasterDataForm(int index)
        {
            // An index outside 0–7 throws here, before any query is built.
            Text = qwern.Names[index];
            ClientSize = new System.Drawing.Size(700, 420);
            adapter = new SQLiteDataAdapter("select * from " + Tables[index], Stt.cmd.Connection);
            // The builder is not kept; constructing it attaches insert, update and delete
            // generation to the adapter for Update.
            new SQLiteCommandBuilder(adapter);
            grid1.Dock = DockStyle.Fill;
            grid1.AllowUserToAddRows = false;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            // The handlers read table when clicked, so they act on whichever DataTable Bind made
            // last.
            AddButton(buttons, "添加", delegate { table.Rows.Add(table.NewRow()); });
            // Delete marks a saved row for deletion at the next Update; a row added since the last
            // bind is dropped at once.
            AddButton(buttons, "删除", delegate { if (grid1.CurrentRow != null) ((DataRowView)grid1.CurrentRow.DataBoundItem).Row.Delete(); });
            AddButton(buttons, "保存", delegate { Save(); });
            Controls.Add(grid1);
            Controls.Add(buttons);
            // The table is first loaded when the form loads, not at construction.
            Load += delegate { Bind(); };
        }

        private static void AddButton(Control panel, string text, EventHandler click)
        {
            Button button = new Button { Text = text };
            button.Click += click;
            panel.Controls.Add(button);
        }

        public DataTable Table
        {
            get { return table; }
        }

        public static string Caption(string column)
        {
            string caption;
            // For example, "sj" gives 售价, and an unlisted "bz" stays "bz".
            return captions.TryGetValue(column, out caption) ? caption : column;
        }

        //保存后重读，新行显示编号
        public void Save()
        {
            // EndEdit pushes the open cell edit into its row, and EndCurrentEdit commits the
            // current row view, so Update sees both.
            grid1.EndEdit();
            BindingContext[table].EndCurrentEdit();
            // Changes made in the hook are written by the Update that follows.
            BeforeSave();
            adapter.Update(table);
            // Bind builds a new DataTable, so Table returns a different object after each save.
            Bind();
        }

        private void Bind()
        {
            table = new DataTable();
            adapter.Fill(table);
            grid1.DataSource = table;
            foreach (DataGridViewColumn column in grid1.Columns)
            {
                column.HeaderText = Caption(column.Name);
            }
            // Columns["id"] gives null when the table has no id column.
            grid1.Columns["id"].ReadOnly = true;
        }

        protected virtual void BeforeSave()
        {
        }
    }

    //商品资料：保存时写拼音编码
    public class qweth : MasterDataForm
    {
        /// <summary>
        /// Always edits Tables[0], spzlb.
        /// </summary>
        public qweth(int mode) : base(0) { }

        protected override void BeforeSave()
        {
            foreach (DataRow row in Table.Rows)
            {
                // A deleted row's current values cannot be read, so such rows are skipped.
                if (row.RowState == DataRowState.Deleted) continue;
                // DBNull columns add nothing to the string; for example, pp "A1", dw "box" and
                // empty spmc and ggxh give "A1BOX".
                string pybm = qwer.GetInitials(Convert.ToString(row["pp"]) + row["spmc"] + row["dw"] + row["ggxh"]);
                // Assigns only on change, so untouched rows stay Unchanged and Update skips them;
                // a DBNull pybm never equals the string and is always filled.
                if (!pybm.Equals(row["pybm"])) row["pybm"] = pybm;
            }
        }
    }

    public class qwerqwu : MasterDataForm { public qwerqwu(int mode) : base(1) { } }
    public class qwerqm : MasterDataForm { public qwerqm(int mode) : base(2) { } }
    public class qwetagi : MasterDataForm { public qwetagi(int mode) : base(3) { } }
    public class qwerqb : MasterDataForm { public qwerqb(int mode) : base(4) { } }
    public class qwetago : MasterDataForm { public qwetago(int mode) : base(5) { } }
    public class qwetk : MasterDataForm { public qwetk(int mode) : base(6) { } }
    public class qwetb : MasterDataForm { public qwetb(int mode) : base(7) { } }
}
