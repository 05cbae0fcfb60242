/*
 * Lets an operator log in. The constructor loads every row of yhmmb by id into the combo box,
 * keeping ids as a parallel list. OK reads that operator's mm and qx, compares mm to the typed
 * text, and on a match stores the id and decoded authorities in qwern. It runs on Ins.cmd, so the
 * database must already be open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExcelPlus
{
    //登录：选择操作员，输入密码
    public class Login : FixedDialogBlack
    {
        private ComboBox cbo_user = new ComboBox();
        private TextBox txt_password = new TextBox();
        /// <summary>
        /// Same index as cbo_user.Items, which maps the chosen item back to its id.
        /// </summary>
        private List<int> ids = new List<int>();

        public Login()
        {
            Text = "中银收银系统 登录";
            ClientSize = new System.Drawing.Size(260, 110);
            cbo_user.DropDownStyle = ComboBoxStyle.DropDownList;
            txt_password.UseSystemPasswordChar = true;
            DialogLayout.AddField(this, "操作员", cbo_user, 12);
            DialogLayout.AddField(this, "密码", txt_password, 42);
            Button btn_ok = DialogLayout.AddOkCancel(this, 76);
            // None keeps the dialog open after a wrong password; the handler sets OK itself.
            btn_ok.DialogResult = DialogResult.None;
            btn_ok.Click += new EventHandler(btn_ok_Click);

            Ins.cmd.CommandText = "select id,xm from yhmmb order by id";
            Ins.reader = Ins.cmd.ExecuteReader();
            while (Ins.reader.Read())
            {
                ids.Add(Convert.ToInt32(Ins.reader.GetValue(0)));
                cbo_user.Items.Add(Convert.ToString(Ins.reader.GetValue(1)));
            }
            // The reader must be closed before the shared command runs again.
            Ins.reader.Close();
            if (ids.Count > 0) cbo_user.SelectedIndex = 0;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Nothing is chosen when yhmmb has no rows.
            if (cbo_user.SelectedIndex < 0) return;
            int id = ids[cbo_user.SelectedIndex];
            Ins.cmd.CommandText = "select mm,qx from yhmmb where id = @sn";
            Ins.cmd.Parameters.AddWithValue("@sn", id);
            Ins.reader = Ins.cmd.ExecuteReader();
            Ins.reader.Read();
            string password = Convert.ToString(Ins.reader.GetValue(0));
            // A NULL qx comes back as DBNull, so the cast gives null and TranslateToAuts yields no
            // authorities.
            byte[] buffer = Ins.reader.GetValue(1) as byte[];
            Ins.reader.Close();
            if (password != txt_password.Text)
            {
                MessageBox.Show("密码错误！", "中银收银系统");
                // Selecting the text lets the user retype over it.
                txt_password.SelectAll();
                return;
            }
            qwern.Id = id;
            qwern.Authorities = qwern.TranslateToAuts(buffer);
            DialogResult = DialogResult.OK;
        }
    }
}
