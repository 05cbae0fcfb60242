/*
 * A dialog that lists the rows of table yhmmb in a grid and lets the user add, rename, delete, set
 * permissions for and set passwords for them. The Load handler fills the grid, and each button
 * handler changes the selected grid row and runs matching SQL through the shared Ins.cmd and
 * Ins.reader. Grid row 0 is the header. Hidden column 1 holds the database id that every update
 * and delete uses in its where clause. qwern.Id, the logged-in operator, is compared against that
 * id to select the operator's row, to block deleting it and to reload its authorities.
 */
using System;
using System.Collections.Generic;
using SttLibrary;
using System.Windows.Forms;

namespace ExcelPlus
{
    public class qwets : FixedDialogBlack
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btn_add;
        private System.Windows.Forms.Button btn_delete;
        private System.Windows.Forms.Button btn_aut;
        private System.Windows.Forms.Button btn_password;
        private ExcelPlus.UserControls.qwerh grid1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_edit;
        private System.Windows.Forms.Button button1;

        public qwets()
        {
            this.InitializeComponent();
        }

        private void frm_权限设置_Load(object sender, EventArgs e)
        {
            // Locked stays true for the dialog's life and is lifted only around the row deletion
            // in btn_delete_Click.
            grid1.Locked = true;
            grid1.Cell(0, 1).Text = "编号";
            grid1.Cell(0, 2).Text = "员工编号";
            grid1.Cell(0, 3).Text = "密码";
            grid1.Cell(0, 4).Text = "姓名";
            grid1.Cell(0, 5).Text = "职务";
            // Columns 1 to 3 are hidden, but their text is still read back: column 1 by the edit,
            // delete, permission and password handlers, and column 3 by the password handler.
            grid1.Column(1).Visible = false;
            grid1.Column(2).Visible = false;
            grid1.Column(3).Visible = false;
            Ins.cmd.CommandText = "select * from yhmmb";
            Ins.reader = Ins.cmd.ExecuteReader();
            // Redraw is off while rows are added and turned back on, with a Refresh, once the
            // reader is closed.
            grid1.AutoRedraw = false;
            // row is the next grid row to fill; Rows starts at 1, which is the header only, and
            // grows by one per record read.
            int row = 1;
            grid1.Rows = 1;
            while (Ins.reader.Read())
            {
                // Rows grows before the id is converted; if conversion fails, continue skips
                // row++, so the next record fills that same row.
                grid1.Rows++;
                int id;
                try
                {
                    id = Convert.ToInt32(Ins.reader.GetValue(0));
                    grid1.Cell(row, 1).Text = id.ToString();
                    // The logged-in operator's row is selected, so the buttons act on it by
                    // default.
                    if (qwern.Id == id)
                    {
                        grid1.Range(row, 0, row, 0).SelectCells();
                    }
                }
                catch
                {
                    continue;
                }
                // Each remaining cell has its own try, so a value that fails to convert leaves
                // only that cell empty and the record is still shown.
                try
                {
                    grid1.Cell(row, 2).Text = Convert.ToString(Ins.reader.GetValue(1));
                }
                catch
                {
                }
                try
                {
                    grid1.Cell(row, 3).Text = Convert.ToString(Ins.reader.GetValue(2));
                }
                catch
                {
                }
                try
                {
                    grid1.Cell(row, 4).Text = Convert.ToString(Ins.reader.GetValue(3));
                }
                catch
                {
                }
                try
                {
                    grid1.Cell(row, 5).Text = Convert.ToString(Ins.reader.GetValue(4));
                }
                catch
                {
                }
                row++;
            }
            // Ins.reader and Ins.cmd are shared by every handler, so the reader is closed here
            // before any button reuses them.
            Ins.reader.Close();
            grid1.AutoRedraw = true;
            grid1.Refresh();
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            qwerqo form = new qwerqo();
            form.Text = "添加";
            // The grid and database change only when qwerqo returns OK.
            if (DialogResult.OK == form.ShowDialog())
            {
                string name = form.GetName();
                grid1.Rows++;
                string job = form.GetJob();
                grid1.Cell(grid1.Rows - 1, 4).Text = name;
                grid1.Cell(grid1.Rows - 1, 5).Text = job;

                // id and mm are inserted as null. The new row therefore starts with no password,
                // and the real id is read back afterwards.
                Ins.cmd.CommandText = "insert into yhmmb(id,mm,xm,zw)values(null,null,@name,@job)";
                Ins.cmd.Parameters.AddWithValue("@name", name);
                Ins.cmd.Parameters.AddWithValue("@job", job);
                Ins.cmd.ExecuteNonQuery();

                // SQLite's last_insert_rowid() returns the id of the row just inserted on this
                // connection; it goes into hidden column 1 so later edits and deletes can address
                // the row.
                Ins.cmd.CommandText = "select last_insert_rowid()";
                grid1.Cell(grid1.Rows - 1, 1).Text = Convert.ToInt32(Ins.cmd.ExecuteScalar()).ToString();
                grid1.Cell(grid1.Rows - 1, 3).Text = null;
            }
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            // Row 0 is the header, so only rows 1 to Rows-1 are accepted.
            if ((grid1.ActiveCell.Row > 0) && (grid1.ActiveCell.Row < grid1.Rows))
            {
                qwerqo form = new qwerqo(grid1.Cell(grid1.ActiveCell.Row, 4).Text, grid1.Cell(grid1.ActiveCell.Row, 5).Text);
                form.Text = "修改";
                if (DialogResult.OK == form.ShowDialog(this))
                {
                    string name = form.GetName();
                    string job = form.GetJob();
                    grid1.Cell(grid1.ActiveCell.Row, 4).Text = name;
                    grid1.Cell(grid1.ActiveCell.Row, 5).Text = job;
                    // The id comes from hidden column 1, not from the visible row number.
                    string id = grid1.Cell(grid1.ActiveCell.Row, 1).Text;

                    Ins.cmd.CommandText = "update yhmmb set xm=@name,zw=@job where id = @sn";
                    Ins.cmd.Parameters.AddWithValue("@name", name);
                    Ins.cmd.Parameters.AddWithValue("@job", job);
                    Ins.cmd.Parameters.AddWithValue("@sn", Convert.ToInt32(id));
                    Ins.cmd.ExecuteNonQuery();
                }
            }
        }


        private void btn_delete_Click(object sender, EventArgs e)
        {
            if ((grid1.ActiveCell.Row > 0) && (grid1.ActiveCell.Row < grid1.Rows))
            {
                // The checks run in order: id 1, whose message calls it the system administrator,
                // then the logged-in operator, and only then the confirmation prompt.
                int id = int.Parse(grid1.Cell(grid1.ActiveCell.Row, 1).Text);
                if (id == 1)
                {
                    MessageBox.Show("系统管理员不能删除！", "中银收银系统", MessageBoxButtons.OK,
                             MessageBoxIcon.Question);
                    return;
                }
                if (id == qwern.Id)
                {
                    MessageBox.Show("不能删除正在登录的操作员！", "中银收银系统", MessageBoxButtons.OK,
                             MessageBoxIcon.Question);
                    return;
                }
                if (DialogResult.Cancel == MessageBox.Show("确定要删除该操作员吗？", "中银收银系统", MessageBoxButtons.OKCancel,
                             MessageBoxIcon.Question))
                {
                    return;
                }
                Ins.cmd.CommandText = "delete from yhmmb where id = @sn";
                Ins.cmd.Parameters.AddWithValue("@sn", id);
                // The grid row is removed only if the delete affected at least one row; with
                // SelectionMode ByRow, DeleteByRow removes the active row.
                if (Ins.cmd.ExecuteNonQuery() > 0)
                {
                    grid1.Locked = false;
                    grid1.Selection.DeleteByRow();
                    grid1.Locked = true;
                }
            }
        }

        private void btn_aut_Click(object sender, EventArgs e)
        {
            if (grid1.ActiveCell.Row > 0)
            {
                string id = grid1.Cell(grid1.ActiveCell.Row, 1).Text;

                // buffer stays null when no record is found or qx is DBNull, and qweta receives
                // that null.
                Ins.cmd.CommandText = "select qx from yhmmb where id = @sn";
                Ins.cmd.Parameters.AddWithValue("@sn", Convert.ToInt32(id));
                Ins.reader = Ins.cmd.ExecuteReader();
                object obj;
                byte[] buffer = null;
                if (Ins.reader.Read())
                {
                    obj = Ins.reader.GetValue(0);
                    if (obj != System.DBNull.Value)
                    {
                        buffer = (byte[])obj;
                    }
                }
                Ins.reader.Close();
                qweta form = new qweta(buffer, grid1.Cell(grid1.ActiveCell.Row, 4).Text, grid1.Cell(grid1.ActiveCell.Row, 5).Text);
                if (DialogResult.OK == form.ShowDialog())
                {
                    // The buffer edited in qweta replaces qx for the selected id.
                    buffer = form.Buffer;
                    Ins.cmd.CommandText = "update yhmmb set qx=@buffer where id = @sn";
                    Ins.cmd.Parameters.AddWithValue("@sn", id);
                    Ins.cmd.Parameters.AddWithValue("@buffer", buffer);
                    Ins.cmd.ExecuteNonQuery();
                    int r;
                    int.TryParse(grid1.Cell(grid1.ActiveCell.Row, 1).Text, out r);
                    // Only when the edited operator is the one logged in is qx read back, so the
                    // change takes effect in the running session.
                    if (qwern.Id == r)
                    {
                        Ins.cmd.CommandText = "select qx from yhmmb where id = " + r;
                        Ins.reader = Ins.cmd.ExecuteReader();
                        if (Ins.reader.Read()) 
                        {
                            try
                            {
                                // as byte[] gives null for a non-byte value. Any exception from
                                // TranslateToAuts is swallowed, leaving qwern.Authorities
                                // unchanged, but the SetAuthority loop still runs.
                                buffer = Ins.reader.GetValue(0) as byte[];
                                qwern.Authorities = qwern.TranslateToAuts(buffer);
                            }
                            catch
                            {
                            }
                            // Every open MDI child of Ins.FMain that is a qwetagx is told to
                            // reapply the authorities.
                            foreach (Control ctl in Ins.FMain.MdiChildren)
                            {
                                if (ctl is qwetagx)
                                {
                                    (ctl as qwetagx).SetAuthority();
                                }
                            }
                        }
                        Ins.reader.Close();
                    }
                }
            }
        }

        private void btn_password_Click(object sender, EventArgs e)
        {
            if (grid1.ActiveCell.Row > 0)
            {
                // The current password comes from hidden column 3 and is passed to qwerqwn.
                string s = grid1.Cell(grid1.ActiveCell.Row, 3).Text;
                qwerqwn form = new qwerqwn(s);
                if (DialogResult.OK == form.ShowDialog(this))
                {
                    int id = Convert.ToInt32(grid1.Cell(grid1.ActiveCell.Row, 1).Text);
                    Ins.cmd.CommandText = "update yhmmb set mm = @p where id = @sn";
                    Ins.cmd.Parameters.AddWithValue("@p", form.Password);
                    Ins.cmd.Parameters.AddWithValue("@sn", id);
                    Ins.cmd.ExecuteNonQuery();
                    // Column 3 is updated too, so a second password change starts from the new
                    // value.
                    grid1.Cell(grid1.ActiveCell.Row, 3).Text = form.Password;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// button1 carries DialogResult.Cancel and is the CancelButton, so Esc or clicking it
        /// closes the dialog; the Load handler that fills the grid is attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(qwets));
            this.btn_add = new System.Windows.Forms.Button();
            this.btn_delete = new System.Windows.Forms.Button();
            this.btn_aut = new System.Windows.Forms.Button();
            this.btn_password = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_edit = new System.Windows.Forms.Button();
            this.grid1 = new ExcelPlus.UserControls.qwerh();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_add
            // 
            this.btn_add.Location = new System.Drawing.Point(354, 143);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(75, 23);
            this.btn_add.TabIndex = 9;
            this.btn_add.Text = "添加";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.Location = new System.Drawing.Point(354, 197);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(75, 23);
            this.btn_delete.TabIndex = 11;
            this.btn_delete.Text = "删除";
            this.btn_delete.UseVisualStyleBackColor = true;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_aut
            // 
            this.btn_aut.ForeColor = System.Drawing.Color.Red;
            this.btn_aut.Location = new System.Drawing.Point(354, 77);
            this.btn_aut.Name = "btn_aut";
            this.btn_aut.Size = new System.Drawing.Size(75, 23);
            this.btn_aut.TabIndex = 12;
            this.btn_aut.Text = "权限";
            this.btn_aut.UseVisualStyleBackColor = true;
            this.btn_aut.Click += new System.EventHandler(this.btn_aut_Click);
            // 
            // btn_password
            // 
            this.btn_password.ForeColor = System.Drawing.Color.Red;
            this.btn_password.Location = new System.Drawing.Point(354, 104);
            this.btn_password.Name = "btn_password";
            this.btn_password.Size = new System.Drawing.Size(75, 23);
            this.btn_password.TabIndex = 13;
            this.btn_password.Text = "密码";
            this.btn_password.UseVisualStyleBackColor = true;
            this.btn_password.Click += new System.EventHandler(this.btn_password_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 260);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "初始无密码，请修改密码";
            // 
            // btn_edit
            // 
            this.btn_edit.Location = new System.Drawing.Point(354, 170);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(75, 23);
            this.btn_edit.TabIndex = 18;
            this.btn_edit.Text = "修改";
            this.btn_edit.UseVisualStyleBackColor = true;
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // grid1
            // 
            this.grid1.AllowUserResizing = FlexCell.ResizeEnum.Columns;
            this.grid1.BoldFixedCell = false;
            this.grid1.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            this.grid1.CanCopy = false;
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.DrawMode = FlexCell.DrawModeEnum.Optimized;
            this.grid1.ExtendLastCol = true;
            this.grid1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.grid1.Location = new System.Drawing.Point(12, 38);
            this.grid1.MultiSelect = false;
            this.grid1.Name = "grid1";
            this.grid1.SelectedRows = ((System.Collections.Generic.List<int>)(resources.GetObject("grid1.SelectedRows")));
            this.grid1.SelectionMode = FlexCell.SelectionModeEnum.ByRow;
            this.grid1.ShowResizeTip = true;
            this.grid1.Size = new System.Drawing.Size(266, 212);
            this.grid1.TabIndex = 15;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(354, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 19;
            this.button1.Text = "取消";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // qwets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(456, 295);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btn_edit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.btn_password);
            this.Controls.Add(this.btn_aut);
            this.Controls.Add(this.btn_delete);
            this.Controls.Add(this.btn_add);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "qwets";
            this.ShowInTaskbar = false;
            this.Text = "权限设置";
            this.Load += new System.EventHandler(this.frm_权限设置_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
