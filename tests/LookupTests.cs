/*
 * Exercises the product form, the navigation lookup box and its edit button against a fresh
 * database seeded with four products and three members, each test running through the main window
 * that MainWindowTest opens.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ExcelPlus;
using FlexCell;
using Xunit;

//资料查询和基础资料
public class LookupTests : MainWindowTest
{
    public LookupTests()
    {
        TestDb.Products();
        TestDb.Exec("insert into hyzlb(bh,mc) values('H01','张三'),('H02','李四'),('H03','张伟')");
    }

    [Fact]
    public void ProductFormSavesANewAndAChangedRowWithTheirPinyin()
    {
        using (qweth form = new qweth(0))
        {
            form.Show();
            form.Table.Rows.Add(null, "6900000000001", "统一", "绿茶", "瓶", "500ml", null, 3, 2);
            form.Table.Rows[0]["spmc"] = "酸菜牛肉面";
            form.Save();
            // Five rows are the four seeded products plus the one added here.
            Assert.Equal(5, form.Table.Rows.Count);
        }
        // The expected code joins the initials of brand, name, unit and spec in that order, so the
        // added row gives TYLCP500ML and renaming row 0 changes only the name part of its code.
        Assert.Equal("TYLCP500ML", TestDb.Scalar("select pybm from spzlb where spmc = '绿茶'"));
        Assert.Equal("KSFSCNRMD100G", TestDb.Scalar("select pybm from spzlb where id = 1"));
    }

    [Fact]
    public void TypingListsTheMatchesAndChoosingFillsTheBox()
    {
        TextBox box = TestDb.Field<TextBox>(navigation, "txt_lookup");
        qwery lookup = TestDb.Field<qwery>(navigation, "lookup");
        Grid grid = TestDb.Field<Grid>(lookup, "grid1");
        TestDb.Field<ComboBox>(navigation, "cbo_table").SelectedIndex = 1;
        box.Text = "张";
        box.Text = "张伟";
        Assert.True(lookup.Visible);
        // Two rows are the header and the single member matching the full text.
        Assert.Equal(2, grid.Rows);
        grid.Cell(1, 1).Text = "1";
        lookup.PerformClick();
        Assert.Equal("张伟", box.Text);
        Assert.False(lookup.Visible);
    }

    [Fact]
    public void EditOpensTheTablesFormWithTheRightAndRefusesWithout()
    {
        qwery lookup = TestDb.Field<qwery>(navigation, "lookup");
        TestDb.Field<ComboBox>(navigation, "cbo_table").SelectedIndex = 1;
        TestDb.Field<TextBox>(navigation, "txt_lookup").Text = "张";
        string opened = null;
        TestDb.Answer(form => { opened = form.Text; form.Close(); });
        TestDb.Click(lookup, "btn_edit");
        Assert.Equal("会员资料", opened);

        // With right 1 cleared, the edit button raises some other modal window instead of the
        // member form, and the answer records that window's title.
        qwern.Authorities[1] = false;
        TestDb.Answer(form => { opened = form.Text; form.Close(); });
        TestDb.Click(lookup, "btn_edit");
        Assert.Equal("中银收银系统", opened);
    }
}
