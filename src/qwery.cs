/*
 * A pop-up lookup list: it queries one SQLite table through the shared Stt.cmd command and lists
 * the results in a grid, where each row can be ticked. ResetField must run first. It sets the
 * columns, the table and the "Select … from … where " prefix, which the LoadWord variants then
 * complete and run before placing and showing the control. Choosing rows with the buttons, a
 * right-click or a double-click raises SelectItem with the integers from column 2, then hides the
 * list. A global mouse-down hook hides the list when the user clicks outside it, and hiding always
 * moves focus back to the control passed to ResetField.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using System.Text;
using FlexCell;

namespace ExcelPlus
{
    public class qwery : UserControl
    {
        private IContainer components;
        private qwerj grid1;

        #region Private Fields (11) 

        private Button btn_all;
        private Button btn_none;
        private Button btn_diff;
        private Button btn_input;
        private Panel panel1;
        private Button btn_edit;
        /// <summary>
        /// Reused buffer for building SQL; created in ResetField, so the LoadWord methods fail with
        /// a null reference if ResetField has not run.
        /// </summary>
        private StringBuilder strBui;
        /// <summary>
        /// Query prefix ending in " where ", built once by ResetField; every LoadWord variant
        /// appends its own filter to it.
        /// </summary>
        private string headString;
        /// <summary>
        /// Control that gets focus whenever the list is hidden; it must be set before the first
        /// hide.
        /// </summary>
        private Control objectControl;
        /// <summary>
        /// Set when the list is hidden; the next LoadWord then treats the key as empty, so the list
        /// reopens showing every row.
        /// </summary>
        private bool isFirstDispaly;
        /// <summary>
        /// Chosen in ResetField from the table name; picks the permission check and the edit form
        /// that btn_edit opens.
        /// </summary>
        private qwerqi formType;
        private SelectEventHandler selectItemHandler;
        private object fNew;

        #endregion Private Fields 

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unhook from the global mouse-down filter; otherwise the filter keeps calling into
            // this disposed control.
            Ins.MsgFilter.MouseDown -= new qweri.LeftButtonDown(mf_MouseDown);
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(qwery));
            this.btn_all = new System.Windows.Forms.Button();
            this.btn_none = new System.Windows.Forms.Button();
            this.btn_diff = new System.Windows.Forms.Button();
            this.btn_input = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_edit = new System.Windows.Forms.Button();
            this.grid1 = new ExcelPlus.qwerj();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_all
            // 
            this.btn_all.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btn_all.Location = new System.Drawing.Point(3, 4);
            this.btn_all.Name = "btn_all";
            this.btn_all.Size = new System.Drawing.Size(37, 21);
            this.btn_all.TabIndex = 1;
            this.btn_all.Text = "全选";
            this.btn_all.UseVisualStyleBackColor = true;
            this.btn_all.Click += new System.EventHandler(this.btn_all_Click);
            // 
            // btn_none
            // 
            this.btn_none.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btn_none.CausesValidation = false;
            this.btn_none.Location = new System.Drawing.Point(75, 4);
            this.btn_none.Name = "btn_none";
            this.btn_none.Size = new System.Drawing.Size(37, 21);
            this.btn_none.TabIndex = 2;
            this.btn_none.TabStop = false;
            this.btn_none.Text = "取消";
            this.btn_none.UseVisualStyleBackColor = true;
            this.btn_none.Click += new System.EventHandler(this.btn_none_Click);
            // 
            // btn_diff
            // 
            this.btn_diff.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btn_diff.Location = new System.Drawing.Point(39, 4);
            this.btn_diff.Name = "btn_diff";
            this.btn_diff.Size = new System.Drawing.Size(37, 21);
            this.btn_diff.TabIndex = 3;
            this.btn_diff.Text = "反选";
            this.btn_diff.UseVisualStyleBackColor = true;
            this.btn_diff.Click += new System.EventHandler(this.btn_diff_Click);
            // 
            // btn_input
            // 
            this.btn_input.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_input.Location = new System.Drawing.Point(388, 4);
            this.btn_input.Name = "btn_input";
            this.btn_input.Size = new System.Drawing.Size(37, 21);
            this.btn_input.TabIndex = 4;
            this.btn_input.Text = "选择";
            this.btn_input.UseVisualStyleBackColor = true;
            this.btn_input.Click += new System.EventHandler(this.btn_input_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_edit);
            this.panel1.Controls.Add(this.btn_all);
            this.panel1.Controls.Add(this.btn_input);
            this.panel1.Controls.Add(this.btn_none);
            this.panel1.Controls.Add(this.btn_diff);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 157);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(428, 28);
            this.panel1.TabIndex = 5;
            // 
            // btn_edit
            // 
            this.btn_edit.Location = new System.Drawing.Point(111, 4);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(37, 21);
            this.btn_edit.TabIndex = 5;
            this.btn_edit.Text = "编辑";
            this.btn_edit.UseVisualStyleBackColor = true;
            // 
            // grid1
            // 
            this.grid1.AllowUserSort = true;
            this.grid1.BackColorBkg = System.Drawing.Color.Snow;
            this.grid1.BoldFixedCell = false;
            this.grid1.BorderStyle = FlexCell.BorderStyleEnum.None;
            this.grid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.CheckedImage")));
            this.grid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.grid1.DefaultRowHeight = ((short)(17));
            this.grid1.DisplayFocusRect = false;
            this.grid1.DisplayRowArrow = true;
            this.grid1.DisplayRowNumber = true;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grid1.ExtendLastCol = true;
            this.grid1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grid1.GridColor = System.Drawing.SystemColors.Control;
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.ScrollBars = FlexCell.ScrollBarsEnum.Vertical;
            this.grid1.SelectionMode = FlexCell.SelectionModeEnum.ByRow;
            this.grid1.Size = new System.Drawing.Size(428, 160);
            this.grid1.TabIndex = 0;
            this.grid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("grid1.UncheckedImage")));
            this.grid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grid1_MouseDoubleClick);
            this.grid1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid1_MouseClick);
            // 
            // qwery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grid1);
            this.Name = "qwery";
            this.Size = new System.Drawing.Size(428, 185);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the qwery class.
        /// </summary>
        public qwery()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // A left-button press anywhere reaches mf_MouseDown, which hides the list on a click
            // outside it.
            Ins.MsgFilter.MouseDown += new qweri.LeftButtonDown(mf_MouseDown);

            btn_edit.Click += new EventHandler(btn_edit_Click);
        }


        #endregion Constructors 

        #region Public Events (1) 

        /// <summary>
        /// Event declaration.
        /// </summary>
        public event SelectEventHandler SelectItem
        {
            // Handlers are stored in a private delegate so the click handlers can check it for
            // null and skip all work when nobody listens.
            add { selectItemHandler += value; }
            remove { selectItemHandler -= value; }
        }

        #endregion Public Events 

        #region Private Properties (2) 

        /// <summary>
        /// Integer ids collected by GetSelectedItems; cleared on each call and copied to an array
        /// before being passed to listeners.
        /// </summary>
        private List<int> selectedItems = new List<int>();


        /// <summary>
        /// Checks the user's permission for the current formType, then opens that type's edit form
        /// as a modal dialog and disposes it on close; without permission a message box is shown
        /// and nothing opens.
        /// </summary>
        private void btn_edit_Click(object sender, EventArgs e)
        {
            int authorityIndex;
            switch (formType)
            {
                case qwerqi.pic商品资料:
                    if (!qwern.GetOPAuthorityIndex("商品资料", out authorityIndex))
                    {
                        MessageBox.Show("您没有操作权限！", "中银收银系统");
                        return;
                    }
                    fNew = new qweth(0);
                    break;
                case qwerqi.pic会员资料:
                    if (!qwern.GetOPAuthorityIndex("会员资料", out authorityIndex))
                    {
                        MessageBox.Show("您没有操作权限！", "中银收银系统");
                        return;
                    }
                    fNew = new qwerqwu(0);
                    break;
                case qwerqi.pic供应商资料:
                    if (!qwern.GetOPAuthorityIndex("供应商资料", out authorityIndex))
                    {
                        MessageBox.Show("您没有操作权限！", "中银收银系统");
                        return;
                    }
                    fNew = new qwerqm(0);
                    break;
                case qwerqi.pic员工资料:
                    if (!qwern.GetOPAuthorityIndex("员工资料", out authorityIndex))
                    {
                        MessageBox.Show("您没有操作权限！", "中银收银系统");
                        return;
                    }
                    fNew = new qwetagi(0);
                    break;
                case qwerqi.pic仓库资料:
                    if (!qwern.GetOPAuthorityIndex("仓库资料", out authorityIndex))
                    {
                        MessageBox.Show("您没有操作权限！", "中银收银系统");
                        return;
                    }
                    fNew = new qwerqb(0);
                    break;
                case qwerqi.pic支出项目:
                    if (!qwern.GetOPAuthorityIndex("支出项目", out authorityIndex))
                    {
                        MessageBox.Show("您没有操作权限！", "中银收银系统");
                        return;
                    }
                    fNew = new qwetago(0);
                    break;
                case qwerqi.pic收入项目:
                    if (!qwern.GetOPAuthorityIndex("收入项目", out authorityIndex))
                    {
                        MessageBox.Show("您没有操作权限！", "中银收银系统");
                        return;
                    }
                    fNew = new qwetk(0);
                    break;
                case qwerqi.pic现金银行:
                    if (!qwern.GetOPAuthorityIndex("现金银行", out authorityIndex))
                    {
                        MessageBox.Show("您没有操作权限！", "中银收银系统");
                        return;
                    }
                    fNew = new qwetb(0);
                    break;
                // No form is created for this type in this method.
                case qwerqi.pic辅助资料:
                    break;
            }
            if (fNew != null)
            {
                (fNew as Form).ShowDialog();
                (fNew as Form).Dispose();
            }
        }

        /// <summary>
        /// Reads through the Visible property below, which returns base.Visible.
        /// </summary>
        private bool PanelVisible
        {
            get { return Visible; }
        }

        /// <summary>
        /// Runs for every left-button press the global filter reports; the cursor position is
        /// compared in screen coordinates, so the client rectangle is converted with
        /// RectangleToScreen first.
        /// </summary>
        private void mf_MouseDown()
        {
            if (PanelVisible)
            {
                if (!RectangleToScreen(ClientRectangle).Contains(Cursor.Position))
                {
                    TogglePanel();
                }
            }
        }

        /// <summary>
        /// Flips visibility through the Visible setter, so hiding still refocuses objectControl and
        /// showing still resizes the grid.
        /// </summary>
        private void TogglePanel()
        {
            if (PanelVisible)
            {
                Visible = false;
                return;
            }
            Visible = true;

        }

        #endregion Private Properties 

        #region Public Properties (1) 

        /// <summary>
        /// Hides Control.Visible, so only calls made through this type run this logic. Hiding moves
        /// focus away and marks the next load as first display. Showing resizes the grid to fit its
        /// rows.
        /// </summary>
        public bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (!value)
                {
                    // objectControl must already be set (ResetField does this) or this throws.
                    objectControl.Focus();
                    isFirstDispaly = true;

                }
                else
                {
                    // Rows include the header row at 17 pixels each, plus 30. For example, 5 rows
                    // give 5*17+30 = 115. From 17 rows up, the height is capped at 265 and the
                    // vertical scrollbar takes over.
                    if (grid1.Rows < 17)
                    {
                        grid1.Height = grid1.Rows * 17 + 30;
                    }
                    else
                    {
                        grid1.Height = 265;
                    }
                    // The extra 30 makes room for the 28-pixel button panel docked at the bottom.
                    Height = grid1.Height + 30;
                }
                base.Visible = value;

            }
        }

        #endregion Public Properties 
        #region Private Methods (1) 

        /// <summary>
        /// Column 1 holds the tick boxes; hiding it leaves only single-row choice by click or
        /// double-click.
        /// </summary>
        public void HiddenCheckBox()
        {
            grid1.Column(1).Visible = false;
        }
        /// <summary>
        /// Row 0 is the header, so ticking starts at row 1; "1" in column 1 means ticked. Redraw is
        /// paused during the loop and the grid is refreshed once at the end.
        /// </summary>
        private void btn_all_Click(object sender, EventArgs e)
        {
            grid1.AutoRedraw = false;
            for (int i = 1; i < grid1.Rows; i++)
            {
                grid1.Cell(i, 1).Text = "1";
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            grid1.Select();
        }

        /// <summary>
        /// Inverts the ticks: "1" becomes empty, and any other text, empty included, becomes "1".
        /// </summary>
        private void btn_diff_Click(object sender, EventArgs e)
        {

            grid1.AutoRedraw = false;
            for (int i = 1; i < grid1.Rows; i++)
            {
                string s = grid1.Cell(i, 1).Text;
                if (s.Equals("1"))
                {
                    grid1.Cell(i, 1).Text = "";
                }
                else
                {
                    grid1.Cell(i, 1).Text = "1";
                }
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            grid1.Select();

        }

        /// <summary>
        /// The cancel button only hides the list; no SelectItem event is raised.
        /// </summary>
        private void btn_none_Click(object sender, EventArgs e)
        {
            Visible = false;
        }
        /// <summary>
        /// Gathers ids from column 2 of ticked rows between firstRow and lastRow inclusive,
        /// skipping text that does not parse as int. If none are found, it falls back to the active
        /// row when it is a data row with a parsable id. For example, if rows 1–3 have only row 2
        /// ticked with "15", the result is [15].
        /// </summary>
        public void GetSelectedItems(int firstRow, int lastRow)
        {
            string s;
            int j = 0;
            selectedItems.Clear();

            for (int i = firstRow; i <= lastRow; i++)
            {
                s = grid1.Cell(i, 1).Text;
                if (s.Equals("1"))
                {
                    s = grid1.Cell(i, 2).Text;
                    if (int.TryParse(s, out j))
                    {
                        selectedItems.Add(j);
                    }
                }
            }
            if (selectedItems.Count == 0)
            {
                if (grid1.ActiveCell.Row > 0 && int.TryParse(grid1.Cell(grid1.ActiveCell.Row, 2).Text, out j))
                    selectedItems.Add(j);
            }
        }
        /// <summary>
        /// Lets callers trigger the select button in code; the sender and args are unused by the
        /// handler.
        /// </summary>
        public void PerformClick()
        {
            btn_input_Click(null, null);
        }
        private void btn_input_Click(object sender, EventArgs e)
        {
            // With no listener the method returns before hiding, so the list stays open.
            if (selectItemHandler == null)
            {
                return;
            }
            // Row 0 is the header, so the range runs from 1 to the last row.
            GetSelectedItems(1, (grid1.Rows - 1));

            if (selectedItems.Count > 0)
            {
                selectItemHandler(this, new SelectEventArgs(selectedItems.ToArray()));
            }
            // Hides even when nothing was selected and no event was raised.
            Visible = false;
        }
        /// <summary>
        /// A right-click on a data row selects that row; row 0 and other buttons are ignored. The
        /// row counts only if it is ticked, otherwise the active-row fallback in GetSelectedItems
        /// applies.
        /// </summary>
        private void grid1_MouseClick(object sender, MouseEventArgs e)
        {
            if (grid1.MouseRow < 1) return;
            if (e.Button != MouseButtons.Right) return;
            if (selectItemHandler == null)
            {
                return;
            }
            GetSelectedItems(grid1.MouseRow, grid1.MouseRow);
            if (selectedItems.Count > 0)
            {
                selectItemHandler(this, new SelectEventArgs(selectedItems.ToArray()));

            }
            Visible = false;
        }

        /// <summary>
        /// A double-click on any data row picks it the same way as the right-click handler.
        /// </summary>
        private void grid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (grid1.MouseRow < 1) return;
            if (selectItemHandler == null)
            {
                return;
            }
            GetSelectedItems(grid1.MouseRow, grid1.MouseRow);
            if (selectedItems.Count > 0)
            {
                selectItemHandler(this, new SelectEventArgs(selectedItems.ToArray()));
            }
            Visible = false;
        }
        /// <summary>
        /// Sets up the list for one table. fieldNames give the header captions, widths gives at
        /// least one width per caption, and tbFields are the selected columns in display order,
        /// because query column j lands in grid column j+2.
        /// </summary>
        public void ResetField(Control brother, string[] fieldNames, short[] widths, string[] tbFields, string tbName)
        {
            switch (tbName)
            {
                case "spzlb":
                    formType = qwerqi.pic商品资料;
                    break;
                case "hyzlb":
                    formType = qwerqi.pic会员资料;
                    break;
                case "dwhzb":
                    formType = qwerqi.pic供应商资料;
                    break;
                case "ygzlb":
                    formType = qwerqi.pic员工资料;
                    break;
                case "ckzlb":
                    formType = qwerqi.pic仓库资料;
                    break;
                case "qtzcxmb":
                    formType = qwerqi.pic支出项目;
                    break;
                case "qtsrxmb":
                    formType = qwerqi.pic收入项目;
                    break;
                case "yhzhb":
                    formType = qwerqi.pic现金银行;
                    break;
                // An unlisted table keeps the previous formType.
                default:
                    break;
            }
            // Assigned before the Visible = false below, which focuses this control.
            objectControl = brother;
            strBui = new StringBuilder();
            Visible = false;
            // Rows = 1 leaves only the header. Column 0 is the row-number column and column 1 the
            // tick column, hence the +2 on Cols.
            grid1.Rows = 1;
            grid1.Cols = fieldNames.Length + 2;
            int totalWidth = 0;
            for (int i = 0; i < fieldNames.Length; i++)
            {
                grid1.Cell(0, i + 2).Text = fieldNames[i];
                grid1.Column(i + 2).Width = widths[i];
                totalWidth += widths[i];
            }
            // The 50 extra pixels cover the row-number and tick columns.
            this.Width = totalWidth + 50;
            if (strBui.Length > 0)
            {
                strBui.Remove(0, strBui.Length);
            }
            // For tbFields {"a","b"} and tbName "spzlb" the prefix becomes "Select a,b from spzlb
            // where ".
            strBui.Append(@"Select ");
            for (int i = 0; i < tbFields.Length; i++)
            {
                strBui.Append(tbFields[i]);
                strBui.Append(',');
            }
            // Drops the trailing comma left by the loop.
            strBui.Remove(strBui.Length - 1, 1);
            strBui.Append(" from ");
            strBui.Append(tbName);
            strBui.Append(" where ");

            headString = strBui.ToString();
        }

        //选择词语
        public void LoadWord(string fieldName, string key, string clauses, Point position)
        {
            // Runs a search with key in fieldName plus extra AND clauses, sorted ascending on
            // fieldName, fills the grid, and shows it at position. On the first display after
            // hiding, the key is ignored.
            if (isFirstDispaly)
            {
                key = "";
                isFirstDispaly = false;
            }

            strBui.Remove(0, strBui.Length);
            strBui.Append(headString);
            strBui.Append(fieldName);
            strBui.Append(" like @key and ");
            strBui.Append(clauses);
            strBui.Append(" order by ");
            strBui.Append(fieldName);
            strBui.Append(" asc");


            Stt.cmd.CommandText = strBui.ToString();
            // Spaces inside the key become wildcards, so "ab cd" turns into the pattern "%ab%cd%",
            // which matches both parts in that order.
            key = key.Trim();
            key = key.Replace(' ', '%');
            // The command and reader are the shared Stt objects, so no other query may be using
            // them while this runs.
            Stt.cmd.Parameters.AddWithValue("@key", "%" + key + "%");
            Stt.reader = Stt.cmd.ExecuteReader();

            int i = 1;
            // The grid is cut back to the header, then grows one row per record, with record i
            // written to row i.
            grid1.Rows = 1;
            grid1.AutoRedraw = false;
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int j = 0; j < Stt.reader.FieldCount; j++)
                {
                    grid1.Cell(i, j + 2).Text = Convert.ToString(Stt.reader.GetValue(j));
                }
                ++i;
            }
            if (grid1.Rows > 1)
            {
                // Selects the first data row, so the active-row fallback in GetSelectedItems finds
                // a row even when nothing is ticked.
                grid1.Range(1, 0, 1, 0).SelectCells();
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            // The shared reader is closed before the control is shown.
            Stt.reader.Close();
            // Showing through Visible resizes the grid to the new row count.
            Location = position;
            Visible = true;
        }
        /// <summary>
        /// Same as the overload above without the extra clauses.
        /// </summary>
        public void LoadWord(string fieldName, string key, Point position)
        {
            if (isFirstDispaly)
            {
                key = "";
                isFirstDispaly = false;
            }

            strBui.Remove(0, strBui.Length);
            strBui.Append(headString);
            strBui.Append(fieldName);
            strBui.Append(" like @key order by ");
            strBui.Append(fieldName);
            strBui.Append(" asc");


            Stt.cmd.CommandText = strBui.ToString();
            key = key.Trim();
            key = key.Replace(' ', '%');
            Stt.cmd.Parameters.AddWithValue("@key", "%" + key + "%");
            Stt.reader = Stt.cmd.ExecuteReader();

            int i = 1;
            grid1.Rows = 1;
            grid1.AutoRedraw = false;
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int j = 0; j < Stt.reader.FieldCount; j++)
                {
                    grid1.Cell(i, j + 2).Text = Convert.ToString(Stt.reader.GetValue(j));
                }
                ++i;
            }
            if (grid1.Rows > 1)
            {
                grid1.Range(1, 0, 1, 0).SelectCells();
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            Stt.reader.Close();
            Location = position;
            Visible = true;
        }
        /// <summary>
        /// Same search as LoadWord without clauses, but the key is used as given, with no trimming
        /// or space-to-wildcard change. The third query column becomes the cell background colour
        /// instead of text.
        /// </summary>
        public void LoadWordYS(string fieldName, string key, Point position)
        {
            if (isFirstDispaly)
            {
                key = "";
                isFirstDispaly = false;
            }

            strBui.Remove(0, strBui.Length);
            strBui.Append(headString);
            strBui.Append(fieldName);
            strBui.Append(" like @key order by ");
            strBui.Append(fieldName);
            strBui.Append(" asc");


            Stt.cmd.CommandText = strBui.ToString();
            Stt.cmd.Parameters.AddWithValue("@key", "%" + key + "%");
            Stt.reader = Stt.cmd.ExecuteReader();

            int i = 1;
            grid1.Rows = 1;
            grid1.AutoRedraw = false;
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int j = 0; j < Stt.reader.FieldCount; j++)
                {
                    if (j == 2)
                    {
                        // The value is read as a packed ARGB integer; for example, -65536
                        // (0xFFFF0000) gives opaque red. Grid column 4 shows the colour and keeps
                        // no text.
                        grid1.Cell(i, j + 2).BackColor = Color.FromArgb(Convert.ToInt32(Stt.reader.GetValue(j)));
                    }
                    else
                    {
                        grid1.Cell(i, j + 2).Text = Convert.ToString(Stt.reader.GetValue(j));
                    }

                }
                ++i;
            }
            if (grid1.Rows > 1)
            {
                grid1.Range(1, 0, 1, 0).SelectCells();
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            Stt.reader.Close();
            Location = position;
            Visible = true;
        }
        /// <summary>
        /// Same search as LoadWordYS but with no ORDER BY, so rows come in the order the database
        /// returns them, and every column is written as text.
        /// </summary>
        public void LoadWordNoOrder(string fieldName, string key, Point position)
        {
            if (isFirstDispaly)
            {
                key = "";
                isFirstDispaly = false;
            }

            strBui.Remove(0, strBui.Length);
            strBui.Append(headString);
            strBui.Append(fieldName);
            strBui.Append(" like @key");


            Stt.cmd.CommandText = strBui.ToString();
            Stt.cmd.Parameters.AddWithValue("@key", "%" + key + "%");
            Stt.reader = Stt.cmd.ExecuteReader();

            int i = 1;
            grid1.Rows = 1;
            grid1.AutoRedraw = false;
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int j = 0; j < Stt.reader.FieldCount; j++)
                {
                    grid1.Cell(i, j + 2).Text = Convert.ToString(Stt.reader.GetValue(j));
                }
                ++i;
            }
            if (grid1.Rows > 1)
            {
                grid1.Range(1, 0, 1, 0).SelectCells();
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            Stt.reader.Close();
            Location = position;
            Visible = true;
        }
        //商品模糊查询
        public void LoadWord(string clauses, Point position)
        {
            // Appends clauses straight after the prefix with no @key parameter. Only the
            // first-display flag is cleared, since there is no key here to reset.
            if (isFirstDispaly)
            {

                isFirstDispaly = false;
            }

            strBui.Remove(0, strBui.Length);
            strBui.Append(headString);
            strBui.Append(' ');
            strBui.Append(clauses);
            Stt.cmd.CommandText = strBui.ToString();

            Stt.reader = Stt.cmd.ExecuteReader();

            int i = 1;
            grid1.Rows = 1;
            grid1.AutoRedraw = false;
            while (Stt.reader.Read())
            {
                grid1.Rows++;
                for (int j = 0; j < Stt.reader.FieldCount; j++)
                {
                    grid1.Cell(i, j + 2).Text = Convert.ToString(Stt.reader.GetValue(j));
                }
                ++i;
            }
            if (grid1.Rows > 1)
            {
                grid1.Range(1, 0, 1, 0).SelectCells();
            }
            grid1.AutoRedraw = true;
            grid1.Refresh();
            Stt.reader.Close();
            Location = position;
            Visible = true;
        }
        #endregion Public Methods 

        #region Delegates and Events (1) 

        // Delegates (1) 

        /// <summary>
        /// Delegate declaration.
        /// </summary>
        public delegate void SelectEventHandler(object sender, SelectEventArgs e);

        #endregion Delegates and Events 
    }



}
