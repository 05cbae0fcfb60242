/*
 * Tests the quick-entry helper qwetx opened from a document window. Searching by barcode or
 * initials fills grid1 with products and grid2 with their price rows, and OK hands the lines that
 * have a quantity back to the document, which totals them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelPlus;
using FlexCell;
using Xunit;

//快捷输入法，从单据打开
public class QwetxTests : MainWindowTest
{
    private qwetagv document;
    private qwetx helper;
    private Grid grid1;
    private Grid grid2;

    public QwetxTests()
    {
        TestDb.Products();
    }

    /// <summary>
    /// The helper is closed here, before the base disposes the main window and the answers.
    /// </summary>
    public override void Dispose()
    {
        if (helper != null) helper.Close();
        base.Dispose();
    }

    private void OpenFrom(string title)
    {
        TestDb.Button(navigation, title).PerformClick();
        // The document is read from Ins.TopForm, and the helper is taken as the single open qwetx.
        document = (qwetagv)Ins.TopForm;
        TestDb.Button(document, "快捷输入法").PerformClick();
        helper = Application.OpenForms.OfType<qwetx>().Single();
        grid1 = TestDb.Field<Grid>(helper, "grid1");
        grid2 = TestDb.Field<Grid>(helper, "grid2");
    }

    private void Type(string key)
    {
        TestDb.Field<TextBox>(helper, "txt_key").Text = key;
    }

    private void Press(Keys key)
    {
        // ProcessCmdKey is non-public, so keys are fed in through reflection with an empty
        // Message.
        MethodInfo process = typeof(qwetx).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
        process.Invoke(helper, new object[] { new Message(), key });
    }

    private static string[] Column(Grid grid, int col)
    {
        // Skips header row 0 and returns the column's text for every data row.
        return Enumerable.Range(1, grid.Rows - 1).Select(row => grid.Cell(row, col).Text).ToArray();
    }

    [Fact]
    public void BarcodeFindsItsProductWithQuantityOne()
    {
        OpenFrom("零售单");
        Type("6901234567891");
        Assert.Equal(new[] { "红烧牛肉面" }, Column(grid1, 2));
        Assert.Equal(new[] { "KSFHSNRMD120G" }, Column(grid2, 2));
        Assert.Equal(new[] { "1" }, Column(grid2, 4));
    }

    [Fact]
    public void InitialsListEachProductOnceAndItsVariantsWithTheirPrice()
    {
        OpenFrom("零售单");
        Type("KSF");
        Assert.Equal(new[] { "100g", "120g" }, Column(grid1, 4));
        // grid1 lists each initials code once, so the two 100g rows share one line, while grid2
        // shows both 100g prices, 3.5 and 3.8.
        Assert.Equal(new[] { "3.5", "3.8" }, Column(grid2, 3));
        Type("KSF 120");
        Assert.Equal(new[] { "120g" }, Column(grid1, 4));
        Assert.Equal(new[] { "KSFHSNRMD120G" }, Column(grid2, 2));
    }

    //快速输入：间隔不到 50 毫秒的按键在停顿后一起搜索，条码已经找过
    [Fact]
    public void KeysTypedWithin50msAreSearchedWhenTypingPauses()
    {
        OpenFrom("零售单");
        Type("1");
        // Both keys fall within 50 ms, so only 10 is searched after the pause, and it matches the
        // 100g code alone.
        Type("10");
        Wait();
        Assert.Equal(new[] { "100g" }, Column(grid1, 4));
        Type("6");
        Type("6901234567892");
        Wait();
        Assert.Equal(new[] { "可乐" }, Column(grid1, 2));
    }

    private static void Wait()
    {
        // Pumps messages for at least 600 ms so the search that waits for the pause can run.
        for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
    }

    [Fact]
    public void PriceFollowsTheDocumentKindAndTheHelperReopensWhereItWasClosed()
    {
        OpenFrom("采购进货单");
        Type("6901234567890");
        // The same barcode shows the purchase price 2.8 on the purchase document and the selling
        // price 3.5 on the sales order.
        Assert.Equal("进价", grid2.Cell(0, 3).Text);
        Assert.Equal("2.8", grid2.Cell(1, 3).Text);
        helper.Location = new System.Drawing.Point(120, 80);
        helper.Close();
        OpenFrom("销售订单");
        Assert.Equal(new System.Drawing.Point(120, 80), helper.Location);
        Type("6901234567890");
        Assert.Equal("售价", grid2.Cell(0, 3).Text);
        Assert.Equal("3.5", grid2.Cell(1, 3).Text);
    }

    [Fact]
    public void PlusAndMinusChangeTheActiveRowsQuantity()
    {
        OpenFrom("零售单");
        Type("KSF");
        Press(Keys.Add);
        Press(Keys.Oemplus);
        Press(Keys.Subtract);
        // Row 1 goes to 1, then 2, then back to 1; row 2 is never touched and stays empty.
        Assert.Equal(new[] { "1", "" }, Column(grid2, 4));
    }

    [Fact]
    public void OkHandsTheLinesWithAQuantityToTheDocumentWhichTotalsThem()
    {
        OpenFrom("零售单");
        Type("KSF");
        grid2.Cell(1, 4).Text = "2";
        grid2.Cell(2, 4).Text = "0";
        TestDb.Click(helper, "btn_ok");
        Type("6901234567892");
        TestDb.Click(helper, "btn_ok");
        Grid lines = TestDb.Field<Grid>(document, "grid1");
        Assert.Equal(new[] { "红烧牛肉面", "可乐" }, Column(lines, 2));
        // Row 1 with quantity 2 at 3.5 gives 7, row 2 with 0 is dropped, and the barcode line adds
        // 1 at 3. Sales total 10, cost is 2×2.8+2 = 7.6, and profit is 10−7.6 = 2.4.
        Assert.Equal(new[] { "7", "3" }, Column(lines, 5));
        Sale sale = TestDb.Field<Sale>(document, "sale");
        Assert.Equal(10, sale.Xsje);
        Assert.Equal(7.6, sale.Cbje);
        Assert.Equal(2.4, sale.Lrje);
    }

    [Fact]
    public void GetInitialsTakesTheFirstLetterOfEachChineseCharacter()
    {
        Assert.Equal("KSFHSNRMD100G", qwer.GetInitials("康师傅红烧牛肉面袋100g"));
        Assert.Equal("KKKLKL%P500ML", qwer.GetInitials("可口可乐可乐%瓶500ml"));
        // Latin letters are upper-cased, while digits, spaces and other signs are kept as they
        // are.
        Assert.Equal("AB 12", qwer.GetInitials("ab 12"));
    }
}
