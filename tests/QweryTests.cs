/*
 * Drives a qwery placed on a bare form, bound to a text box and the member table, and collects
 * every id list it raises through SelectItem. Grid column 1 holds the check mark and data columns
 * start at 2, so the id sits in column 2 and the name in column 4.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ExcelPlus;
using FlexCell;
using Xunit;

public class QweryTests : System.IDisposable
{
    private Form form = new Form();
    private qwery lookup;
    private Grid grid;
    private TextBox box = new TextBox();
    private List<int> chosen = new List<int>();

    public QweryTests()
    {
        TestDb.Open();
        TestDb.Exec("insert into hyzlb(bh,mc) values('H01','张三'),('H02','李四'),('H03','张伟')");
        lookup = new qwery();
        grid = TestDb.Field<Grid>(lookup, "grid1");
        lookup.SelectItem += delegate (object sender, SelectEventArgs e) { chosen.AddRange(e.Ids); };
        form.Controls.Add(box);
        form.Controls.Add(lookup);
        form.Show();
        // Headers, widths and field names are parallel arrays of three, one entry per data column.
        lookup.ResetField(box, new[] { "编号", "代码", "名称" }, new short[] { 40, 60, 80 }, new[] { "id", "bh", "mc" }, "hyzlb");
    }

    public void Dispose()
    {
        // Done runs before the form is disposed, so pending timers and answered windows are
        // released first.
        TestDb.Done();
        form.Dispose();
    }

    private List<string> Names()
    {
        List<string> names = new List<string>();
        // Row 0 is the header, so names start at row 1.
        for (int i = 1; i < grid.Rows; i++) names.Add(grid.Cell(i, 4).Text);
        return names;
    }

    [Fact]
    public void LoadWordListsAllOnFirstDisplayThenTheMatches()
    {
        lookup.LoadWord("mc", "张", Point.Empty);
        // Only the count is checked here; three is every member.
        Assert.Equal(new[] { "张三", "张伟", "李四" }.Length, Names().Count);
        lookup.LoadWord("mc", "张", Point.Empty);
        Assert.Equal(new[] { "张三", "张伟" }, Names().ToArray());
        Assert.Equal("编号", grid.Cell(0, 2).Text);
        Assert.True(lookup.Visible);
    }

    [Fact]
    public void AllCheckAndInvertThenChooseHandsTheCheckedIds()
    {
        lookup.LoadWord("mc", "", Point.Empty);
        TestDb.Click(lookup, "btn_all");
        Assert.All(new[] { 1, 2, 3 }, row => Assert.Equal("1", grid.Cell(row, 1).Text));
        grid.Cell(2, 1).Text = "";
        // After row 2 is cleared and the marks are inverted, only row 2 is checked, so choosing
        // hands over exactly its id.
        TestDb.Click(lookup, "btn_diff");
        Assert.Equal(new[] { "", "1", "" }, new[] { grid.Cell(1, 1).Text, grid.Cell(2, 1).Text, grid.Cell(3, 1).Text });
        TestDb.Click(lookup, "btn_input");
        Assert.Equal(new[] { int.Parse(grid.Cell(2, 2).Text) }, chosen.ToArray());
        Assert.False(lookup.Visible);
    }

    [Fact]
    public void ChooseWithNoneCheckedHandsTheActiveRow()
    {
        lookup.LoadWord("mc", "", Point.Empty);
        grid.Range(3, 0, 3, 0).SelectCells();
        lookup.PerformClick();
        Assert.Equal(new[] { int.Parse(grid.Cell(3, 2).Text) }, chosen.ToArray());
        // With the active row's id cell blanked, a second choice adds nothing and the list keeps
        // the one id.
        grid.Cell(3, 2).Text = "";
        lookup.PerformClick();
        Assert.Single(chosen);
    }

    [Fact]
    public void LoadWordVariantsListTheirRows()
    {
        lookup.LoadWord("mc", "", Point.Empty);
        // The extra condition id > 1 drops the first member and leaves one match.
        lookup.LoadWord("mc", "张", "id > 1", Point.Empty);
        Assert.Equal(new[] { "张伟" }, Names().ToArray());
        lookup.LoadWordNoOrder("mc", "张", Point.Empty);
        Assert.Equal(new[] { "张三", "张伟" }, Names().ToArray());
        lookup.LoadWord("mc like '%四%'", Point.Empty);
        Assert.Equal(new[] { "李四" }, Names().ToArray());

        // ys holds a signed ARGB value, and -65536 equals Color.Red.ToArgb(), so LoadWordYS must
        // paint that row's colour cell red.
        TestDb.Exec("create table ys(id integer primary key, mc text, ys integer); insert into ys(mc,ys) values('红', -65536)");
        lookup.ResetField(box, new[] { "编号", "名称", "颜色" }, new short[] { 40, 60, 40 }, new[] { "id", "mc", "ys" }, "ys");
        lookup.LoadWordYS("mc", "", Point.Empty);
        Assert.Equal("红", grid.Cell(1, 3).Text);
        Assert.Equal(Color.Red.ToArgb(), grid.Cell(1, 4).BackColor.ToArgb());
    }
}
