// Stand-in for FlexCell's Grid, a commercial grid control that no package registry serves.
// It keeps only the members ExcelPlus uses, built on DataGridView: row 0 is the column
// headers and column 0 the row headers, so Rows and Cols count them too.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FlexCell
{
    /// <summary>
    /// Imitates a spreadsheet-style grid on a DataGridView, addressing cells by row and column
    /// numbers in which 0 means a header. Cell, Column and Range only hold the grid and their
    /// numbers, and each access goes back through Target or the grid's Columns, shifting indices
    /// down by one. Moving the current cell raises RowColChange with the new row number, except
    /// while the Rows setter is resizing the grid. Row headers show 1-based numbers only while
    /// DisplayRowNumber is set, and Renumber refreshes them after rows are added or deleted. Many
    /// formatting properties are only stored here, and nothing in this code reads them.
    /// </summary>
    public enum BorderStyleEnum { None, FixedSingle }
    public enum ScrollBarsEnum { Vertical }
    public enum SelectionModeEnum { ByRow, RowRange }
    public enum ResizeEnum { Columns, Both }
    public enum DrawModeEnum { Optimized }

    public class Grid : DataGridView
    {
        public delegate void RowColChangeEventHandler(object Sender, RowColChangeEventArgs e);
        public class RowColChangeEventArgs : EventArgs
        {
            public int Row;
        }
        public event RowColChangeEventHandler RowColChange;

        private bool resizing;
        private int lastRow, lastCol;

        public Grid()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            EnableHeadersVisualStyles = false;
            base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ColumnCount = 5;
        }

        public new int Rows
        {
            get { return RowCount + 1; }
            set
            {
                int added = RowCount;
                resizing = true;
                RowCount = Math.Max(value - 1, 0);
                resizing = false;
                Renumber(added);
            }
        }

        public int Cols
        {
            get { return ColumnCount + 1; }
            set { ColumnCount = Math.Max(value - 1, 0); }
        }

        public Cell Cell(int row, int col) { return new Cell(this, row, col); }
        public Column Column(int col) { return new Column(this, col); }
        public Range Range(int row1, int col1, int row2, int col2) { return new Range(this, row1, col1, row2, col2); }
        public Cell ActiveCell
        {
            get { return CurrentCell == null ? new Cell(this, 0, 0) : new Cell(this, CurrentCell.RowIndex + 1, CurrentCell.ColumnIndex + 1); }
        }
        public Range Selection
        {
            get
            {
                int first = ActiveCell.Row, last = first;
                foreach (DataGridViewRow row in SelectedRows)
                {
                    first = Math.Min(first, row.Index + 1);
                    last = Math.Max(last, row.Index + 1);
                }
                return new Range(this, first, 0, last, 0);
            }
        }

        public int MouseRow { get; private set; }

        public bool Locked
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        public bool AutoRedraw { get; set; }
        public bool AllowUserSort { get; set; }
        public bool BoldFixedCell { get; set; }
        public bool CanCopy { get; set; }
        public Bitmap CheckedImage { get; set; }
        public Bitmap UncheckedImage { get; set; }
        public bool DisplayFocusRect { get; set; }
        public bool DisplayRowArrow { get; set; }
        public bool ExtendLastCol { get; set; }
        public bool ShowResizeTip { get; set; }
        public ResizeEnum AllowUserResizing { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public new ScrollBarsEnum ScrollBars
        {
            get { return ScrollBarsEnum.Vertical; }
            set { base.ScrollBars = System.Windows.Forms.ScrollBars.Vertical; }
        }
        public new SelectionModeEnum SelectionMode { get; set; }

        private bool displayRowNumber;
        public bool DisplayRowNumber
        {
            get { return displayRowNumber; }
            set { displayRowNumber = value; Renumber(0); }
        }

        public new BorderStyleEnum BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyleEnum.None : BorderStyleEnum.FixedSingle; }
            set { base.BorderStyle = value == BorderStyleEnum.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public new Font DefaultFont
        {
            get { return DefaultCellStyle.Font; }
            set { DefaultCellStyle.Font = value; }
        }

        // Only kept: under Mono the fallback font is taller than 17 pixels, so rows keep their own height.
        public short DefaultRowHeight { get; set; }

        public Color BackColorBkg
        {
            get { return BackgroundColor; }
            set { BackgroundColor = value; }
        }

        public Color BackColor1
        {
            get { return DefaultCellStyle.BackColor; }
            set { DefaultCellStyle.BackColor = value; }
        }

        public Color BackColorFixed
        {
            get { return ColumnHeadersDefaultCellStyle.BackColor; }
            set { ColumnHeadersDefaultCellStyle.BackColor = value; RowHeadersDefaultCellStyle.BackColor = value; }
        }

        public Color BackColorFixedSel
        {
            get { return RowHeadersDefaultCellStyle.SelectionBackColor; }
            set
            {
                RowHeadersDefaultCellStyle.SelectionBackColor = value;
                RowHeadersDefaultCellStyle.SelectionForeColor = ForeColor;
            }
        }

        public Color BackColorSel
        {
            get { return DefaultCellStyle.SelectionBackColor; }
            set
            {
                DefaultCellStyle.SelectionBackColor = value;
                DefaultCellStyle.SelectionForeColor = ForeColor;
            }
        }

        // Numbers the row headers from row index first on, so adding rows touches only the new ones.
        internal void Renumber(int first)
        {
            for (int i = first; i < RowCount; i++)
            {
                base.Rows[i].HeaderCell.Value = displayRowNumber ? (i + 1).ToString() : null;
            }
        }

        internal DataGridViewCell Target(int row, int col)
        {
            if (row == 0)
            {
                return col == 0 ? TopLeftHeaderCell : Columns[col - 1].HeaderCell;
            }
            return col == 0 ? base.Rows[row - 1].HeaderCell : base.Rows[row - 1].Cells[col - 1];
        }

        // The active cell must be a visible data cell: hidden and fixed columns give way to the first shown one.
        internal void Activate(int row, int col)
        {
            for (col = Math.Max(col, 1); col < Cols && !Columns[col - 1].Visible; col++) { }
            if (col < Cols) CurrentCell = Target(row, col);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            Cell active = ActiveCell;
            bool moved = active.Row != lastRow || active.Col != lastCol;
            lastRow = active.Row;
            lastCol = active.Col;
            if (moved && !resizing && RowColChange != null) RowColChange(this, new RowColChangeEventArgs { Row = lastRow });
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            MouseRow = HitTest(e.X, e.Y).RowIndex + 1;
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            MouseRow = HitTest(e.X, e.Y).RowIndex + 1;
            base.OnMouseDown(e);
        }
    }

    public class Cell
    {
        private readonly Grid grid;
        public int Row { get; private set; }
        public int Col { get; private set; }

        internal Cell(Grid grid, int row, int col)
        {
            this.grid = grid;
            Row = row;
            Col = col;
        }

        public string Text
        {
            get { return Convert.ToString(grid.Target(Row, Col).Value); }
            set { grid.Target(Row, Col).Value = value; }
        }

        public Color BackColor
        {
            get { return grid.Target(Row, Col).Style.BackColor; }
            set { grid.Target(Row, Col).Style.BackColor = value; }
        }

        public Color ForeColor
        {
            get { return grid.Target(Row, Col).Style.ForeColor; }
            set { grid.Target(Row, Col).Style.ForeColor = value; }
        }

        public void EnsureVisible()
        {
            if (Row > 0 && !grid.Target(Row, Math.Max(Col, 1)).Displayed)
            {
                grid.FirstDisplayedScrollingRowIndex = Row - 1;
            }
        }

        public void SetFocus()
        {
            grid.Activate(Row, Col);
            grid.Focus();
            grid.BeginEdit(true);
        }
    }

    public class Column
    {
        private readonly Grid grid;
        private readonly int col;

        internal Column(Grid grid, int col)
        {
            this.grid = grid;
            this.col = col;
        }

        public int Width
        {
            get { return col == 0 ? grid.RowHeadersWidth : grid.Columns[col - 1].Width; }
            set
            {
                if (col == 0) grid.RowHeadersWidth = Math.Max(value, 4);
                else grid.Columns[col - 1].Width = Math.Max(value, 2);
            }
        }

        public bool Visible
        {
            get { return col == 0 ? grid.RowHeadersVisible : grid.Columns[col - 1].Visible; }
            set
            {
                if (col == 0) grid.RowHeadersVisible = value;
                else grid.Columns[col - 1].Visible = value;
            }
        }

        public bool Locked
        {
            get { return col > 0 && grid.Columns[col - 1].ReadOnly; }
            set { if (col > 0) grid.Columns[col - 1].ReadOnly = value; }
        }
    }

    public class Range
    {
        private readonly Grid grid;
        private readonly int row1, col1, row2, col2;

        internal Range(Grid grid, int row1, int col1, int row2, int col2)
        {
            this.grid = grid;
            this.row1 = row1;
            this.col1 = col1;
            this.row2 = row2;
            this.col2 = col2;
        }

        public void SelectCells()
        {
            grid.Activate(row1, col1);
            grid.ClearSelection();
            for (int r = row1; r <= row2; r++)
            {
                ((DataGridView)grid).Rows[r - 1].Selected = true;
            }
        }

        public void DeleteByRow()
        {
            for (int r = row2; r >= row1 && r > 0; r--)
            {
                ((DataGridView)grid).Rows.RemoveAt(r - 1);
            }
            grid.Renumber(Math.Max(row1 - 1, 0));
        }
    }
}
