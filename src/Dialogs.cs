/*
 * Small modal dialogs, all laid out by DialogLayout: a label and a box per row, with OK and Cancel
 * at the bottom right. qwerqo edits an operator's name and job. qweta turns a byte-per-authority
 * buffer into checkboxes and back through Buffer. qwerqwn keeps OK from closing until the old
 * password matches and both new entries agree.
 */
using System;
using System.Windows.Forms;
using ExcelPlus;

namespace ExcelPlus
{
    //操作员：姓名和职务
    public class qwerqo : FixedDialogBlack
    {
        private TextBox txt_name = new TextBox();
        private TextBox txt_job = new TextBox();

        /// <summary>
        /// Starts with both boxes empty.
        /// </summary>
        public qwerqo() : this("", "")
        {
        }

        public qwerqo(string name, string job)
        {
            ClientSize = new System.Drawing.Size(250, 110);
            txt_name.Text = name;
            txt_job.Text = job;
            // The rows at 12 and 42 and the buttons at 76 (23 high, so ending at 99) fit in the
            // 110-pixel client height.
            DialogLayout.AddField(this, "姓名", txt_name, 12);
            DialogLayout.AddField(this, "职务", txt_job, 42);
            DialogLayout.AddOkCancel(this, 76);
        }

        public string GetName()
        {
            return txt_name.Text;
        }

        public string GetJob()
        {
            return txt_job.Text;
        }
    }

    //操作员的权限，每个权限一个复选框
    public class qweta : FixedDialogBlack
    {
        /// <summary>
        /// The array length follows qwern.Names, so each added authority name gets a box.
        /// </summary>
        private CheckBox[] boxes = new CheckBox[qwern.Names.Length];

        public qweta(byte[] buffer, string name, string job)
        {
            Text = "权限";
            // Boxes sit two to a row, and (n + 1) / 2 rounds up; 8 names give 4 rows and a height
            // of 80 + 96 = 176.
            ClientSize = new System.Drawing.Size(250, 80 + 24 * ((boxes.Length + 1) / 2));
            Controls.Add(new Label { Text = "姓名：" + name + "    职务：" + job, Left = 12, Top = 12, AutoSize = true });
            // A null or short buffer leaves the missing authorities unchecked.
            bool[] auts = qwern.TranslateToAuts(buffer);
            for (int i = 0; i < boxes.Length; i++)
            {
                // i % 2 picks the column and i / 2 the row; for example, i = 5 lands at left 130,
                // top 88.
                boxes[i] = new CheckBox { Text = qwern.Names[i], Checked = auts[i], Left = 20 + 110 * (i % 2), Top = 40 + 24 * (i / 2), AutoSize = true };
                Controls.Add(boxes[i]);
            }
            DialogLayout.AddOkCancel(this, ClientSize.Height - 34);
        }

        //qx：每个权限一个字节
        public byte[] Buffer
        {
            get
            {
                // Writes 1 or 0 per box, which TranslateToAuts reads back as true when nonzero.
                byte[] buffer = new byte[boxes.Length];
                for (int i = 0; i < boxes.Length; i++)
                {
                    buffer[i] = (byte)(boxes[i].Checked ? 1 : 0);
                }
                return buffer;
            }
        }
    }

    //对话框的布局：一行一个输入框，底下确定和取消
    static class DialogLayout
    {
        /// <summary>
        /// Reads form.ClientSize, so the form's size must be set first; at 250 wide the box spans x
        /// 80 to 235. The label sits 3 pixels lower to line up with the box text.
        /// </summary>
        public static void AddField(Form form, string label, Control box, int top)
        {
            form.Controls.Add(new Label { Text = label, Left = 12, Top = top + 3, AutoSize = true });
            box.SetBounds(80, top, form.ClientSize.Width - 95, 20);
            form.Controls.Add(box);
        }

        public static Button AddOkCancel(Form form, int top)
        {
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            // Cancel sits 12 pixels from the right edge and OK 81 to its left (75 wide plus a
            // 6-pixel gap); at 250 wide, that is 163 and 82.
            cancel.SetBounds(form.ClientSize.Width - 87, top, 75, 23);
            ok.SetBounds(cancel.Left - 81, top, 75, 23);
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            // AcceptButton and CancelButton bind Enter and Esc to these buttons.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            // Returns OK so a caller can swap its DialogResult for its own checks.
            return ok;
        }
    }
}

namespace SttLibrary
{
    //修改密码：原密码正确，两次新密码一致
    public class qwerqwn : FixedDialogBlack
    {
        private string oldPassword;
        private TextBox txt_old = new TextBox { UseSystemPasswordChar = true };
        private TextBox txt_new = new TextBox { UseSystemPasswordChar = true };
        private TextBox txt_again = new TextBox { UseSystemPasswordChar = true };

        public qwerqwn(string password)
        {
            // Null is treated as no password, which keeps the Length check below valid.
            oldPassword = password ?? "";
            Text = "密码";
            ClientSize = new System.Drawing.Size(250, 140);
            TextBox[] boxes = { txt_old, txt_new, txt_again };
            string[] names = { "原密码", "新密码", "确认密码" };
            for (int i = 0; i < boxes.Length; i++)
            {
                DialogLayout.AddField(this, names[i], boxes[i], 12 + 30 * i);
            }
            // With no current password, the old box stays empty and disabled, so its empty text
            // equals oldPassword and the check passes.
            txt_old.Enabled = oldPassword.Length > 0;
            Button ok = DialogLayout.AddOkCancel(this, 105);
            // With None, clicking OK no longer closes the form; btn_ok_Click sets OK only when
            // both checks pass.
            ok.DialogResult = DialogResult.None;
            ok.Click += new EventHandler(btn_ok_Click);
        }

        public string Password
        {
            // Meaningful after the dialog returns OK, when it equals the confirmation.
            get { return txt_new.Text; }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (txt_old.Text != oldPassword)
            {
                MessageBox.Show("原密码错误！", "中银收银系统");
            }
            else if (txt_new.Text != txt_again.Text)
            {
                MessageBox.Show("两次输入的新密码不一致！", "中银收银系统");
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
