/*
 * Navigation window shown as the first MDI child. Its top row is a lookup: the combo box picks a
 * table, typing feeds the qwery lookup list, and a selection writes the chosen names back into the
 * text box. Below are rows of buttons: master-data editors opened modally and enabled by the
 * operator's authorities, documents opened as MDI children, and the permission dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelPlus
{
    //导航：资料查询，基础资料、单据和权限设置
    public class qwetagx : Form
    {
        /// <summary>
        /// Same order as MasterDataForm.Tables and qwern.Names; button i opens table i and is
        /// enabled by Authorities[i].
        /// </summary>
        private static readonly Func<Form>[] masterForms =
        {
            () => new qweth(0), () => new qwerqwu(0), () => new qwerqm(0), () => new qwetagi(0),
            () => new qwerqb(0), () => new qwetago(0), () => new qwetk(0), () => new qwetb(0)
        };

        /// <summary>
        /// Same order as qwetagv.Titles, which labels the buttons.
        /// </summary>
        private static readonly Func<Form>[] documents =
        {
            () => new qwerql(), () => new qwerqx(), () => new qwerqc(), () => new qwerqk(),
            () => new qwetm(), () => new qwetn(), () => new qwetagq()
        };

        private Button[] btn_masters = new Button[masterForms.Length];
        private ComboBox cbo_table = new ComboBox();
        private TextBox txt_lookup = new TextBox();
        private qwery lookup = new qwery();
        /// <summary>
        /// True while code writes txt_lookup, so that change does not start a lookup.
        /// </summary>
        private bool filling;

        public qwetagx()
        {
            Text = "导航";
            ClientSize = new Size(800, 330);
            // No title-bar buttons, so the user cannot close it that way.
            ControlBox = false;
            Controls.Add(new Label { Text = "资料查询", Left = 12, Top = 15, AutoSize = true });
            cbo_table.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_table.Items.AddRange(qwern.Names);
            cbo_table.SetBounds(80, 12, 100, 20);
            cbo_table.SelectedIndexChanged += new EventHandler(cbo_table_SelectedIndexChanged);
            txt_lookup.SetBounds(190, 12, 300, 20);
            txt_lookup.TextChanged += new EventHandler(txt_lookup_TextChanged);
            lookup.SelectItem += new qwery.SelectEventHandler(lookup_SelectItem);
            Controls.AddRange(new Control[] { cbo_table, txt_lookup, lookup });

            for (int i = 0; i < masterForms.Length; i++)
            {
                // Copied per iteration, so each handler keeps its own factory instead of sharing
                // the loop variable.
                Func<Form> create = masterForms[i];
                // Modal, and disposed when closed.
                btn_masters[i] = AddButton(qwern.Names[i], i, 60, delegate { using (Form form = create()) form.ShowDialog(); });
            }
            for (int i = 0; i < documents.Length; i++)
            {
                Func<Form> create = documents[i];
                AddButton(qwetagv.Titles[i], i, 130, delegate
                {
                    // Modeless; the form lives until the user closes it.
                    Form document = create();
                    document.MdiParent = Ins.FMain;
                    document.Show();
                });
            }
            AddButton("权限设置", 0, 200, delegate { using (qwets form = new qwets()) form.ShowDialog(); });
            // Setting the index fires SelectedIndexChanged, which needs the open command and the
            // lookup wired above.
            cbo_table.SelectedIndex = 0;
            // Reads qwern.Authorities once, so login must have finished first.
            SetAuthority();
        }

        private Button AddButton(string text, int index, int top, EventHandler click)
        {
            Button button = new Button { Text = text };
            // Four buttons per row, 155 pixels apart; index 5 at top 60 lands at x 167, y 90.
            button.SetBounds(12 + 155 * (index % 4), top + 30 * (index / 4), 150, 25);
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        //按登录操作员的权限启用基础资料按钮
        public void SetAuthority()
        {
            for (int i = 0; i < btn_masters.Length; i++)
            {
                btn_masters[i].Enabled = qwern.Authorities[i];
            }
        }

        private string Table
        {
            get { return MasterDataForm.Tables[cbo_table.SelectedIndex]; }
        }

        private string NameField
        {
            // spzlb names its items in spmc; every other table uses mc.
            get { return Table == "spzlb" ? "spmc" : "mc"; }
        }

        private void cbo_table_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> fields = new List<string>();
            // limit 0 returns only the schema, giving column names without rows.
            Stt.cmd.CommandText = "select * from " + Table + " limit 0";
            Stt.reader = Stt.cmd.ExecuteReader();
            for (int i = 0; i < Stt.reader.FieldCount; i++)
            {
                fields.Add(Stt.reader.GetName(i));
            }
            Stt.reader.Close();
            short[] widths = new short[fields.Count];
            for (int i = 0; i < widths.Length; i++)
            {
                widths[i] = 60;
            }
            // Passes captions from MasterDataForm.Caption, a width of 60 for every column, and the
            // raw field names.
            lookup.ResetField(txt_lookup, fields.ConvertAll(MasterDataForm.Caption).ToArray(), widths, fields.ToArray(), Table);
        }

        private void txt_lookup_TextChanged(object sender, EventArgs e)
        {
            if (filling) return;
            // Goods are matched on pybm and other tables on mc; the list opens just under the text
            // box.
            lookup.LoadWord(Table == "spzlb" ? "pybm" : "mc", txt_lookup.Text, new Point(txt_lookup.Left, txt_lookup.Bottom));
            // Keeps the list above the buttons it overlaps.
            lookup.BringToFront();
        }

        //选中的行的名称写进查询框
        private void lookup_SelectItem(object sender, SelectEventArgs e)
        {
            List<string> names = new List<string>();
            foreach (int id in e.Ids)
            {
                // One scalar query per selected id, reading the name column of the current table.
                Stt.cmd.CommandText = "select " + NameField + " from " + Table + " where id = @id";
                Stt.cmd.Parameters.AddWithValue("@id", id);
                names.Add(Convert.ToString(Stt.cmd.ExecuteScalar()));
            }
            filling = true;
            // For example, ids 3 and 5 named A and B give "A,B".
            txt_lookup.Text = string.Join(",", names);
            // Reset right after, so later typing searches again.
            filling = false;
        }
    }
}
