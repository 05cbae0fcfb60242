/*
 * Tests the operator and rights window opened from the navigation, with operator 2 logged in
 * beside the operator the database starts with. Every dialog and message box is answered through
 * TestDb.Answer. Each test body runs inside the modal window while it is open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExcelPlus;
using FlexCell;
using Xunit;

//权限设置，从导航打开，对话框和消息框由测试应答
public class QwetsTests : MainWindowTest
{
    public QwetsTests()
    {
        TestDb.Exec("insert into yhmmb(id,xm,zw) values(2,'张三','收银员')");
        // Makes the inserted operator the logged-in one, which the listing, delete and rights
        // tests rely on.
        qwern.Id = 2;
    }

    private void InQwets(Action<qwets, Grid> job)
    {
        Exception failure = null;
        bool ran = false;
        // The job runs inside a timer tick while the modal window's loop is active. An exception
        // is held and rethrown after the window closes, so a failed assertion fails this test.
        TestDb.Answer(form =>
        {
            ran = true;
            try { job((qwets)form, TestDb.Field<Grid>(form, "grid1")); }
            catch (Exception e) { failure = e; }
            form.Close();
        });
        TestDb.Button(navigation, "权限设置").PerformClick();
        // ran proves the window actually opened; without it, a window that never appeared would
        // let the test pass.
        Assert.True(ran);
        if (failure != null) throw new Exception("in qwets", failure);
    }

    private static void Select(Grid grid, int id)
    {
        for (int row = 1; row < grid.Rows; row++)
        {
            // Column 1 holds the operator id, and a matching row becomes the active one.
            if (grid.Cell(row, 1).Text == id.ToString()) grid.Range(row, 0, row, 0).SelectCells();
        }
    }

    private static void Fill(Form dialog, string[] boxes, string[] texts)
    {
        for (int i = 0; i < boxes.Length; i++) TestDb.Field<TextBox>(dialog, boxes[i]).Text = texts[i];
        TestDb.Button(dialog, "确定").PerformClick();
    }

    [Fact]
    public void ListsTheOperatorsWithTheLoggedInOneSelected()
    {
        InQwets((form, grid) =>
        {
            // Three rows are the header, the starting operator and operator 2, and row 2, the
            // logged-in operator, is active.
            Assert.Equal(3, grid.Rows);
            Assert.Equal("张三", grid.Cell(2, 4).Text);
            Assert.Equal(2, grid.ActiveCell.Row);
        });
    }

    [Fact]
    public void AddStoresANewOperatorAndShowsItsId()
    {
        InQwets((form, grid) =>
        {
            TestDb.Answer(dialog => Fill(dialog, new[] { "txt_name", "txt_job" }, new[] { "李四", "库管" }));
            TestDb.Click(form, "btn_add");
            // The new operator is stored with id 3, after the two existing ones.
            Assert.Equal("3", grid.Cell(3, 1).Text);
            Assert.Equal("李四", grid.Cell(3, 4).Text);
        });
        Assert.Equal("李四库管", TestDb.Scalar("select xm||zw from yhmmb where id = 3"));
    }

    [Fact]
    public void EditStoresTheNewNameAndJob()
    {
        InQwets((form, grid) =>
        {
            TestDb.Answer(dialog => Fill(dialog, new[] { "txt_name", "txt_job" }, new[] { "张小三", "店长" }));
            TestDb.Click(form, "btn_edit");
            Assert.Equal("张小三", grid.Cell(2, 4).Text);
        });
        Assert.Equal("张小三店长", TestDb.Scalar("select xm||zw from yhmmb where id = 2"));
    }

    [Fact]
    public void DeleteRefusesTheAdministratorAndTheLoggedInOneAndAsksFirst()
    {
        TestDb.Exec("insert into yhmmb(id,xm) values(3,'李四')");
        int asked = 0;
        InQwets((form, grid) =>
        {
            foreach (int id in new[] { 1, 2, 3 })
            {
                Select(grid, id);
                // Ids 1 and 2 are refused with a message box, and id 3 gets a confirmation
                // answered with Cancel. That is why asked ends at three and four rows stay.
                TestDb.Answer(box => { asked++; box.DialogResult = id == 3 ? DialogResult.Cancel : DialogResult.OK; });
                TestDb.Click(form, "btn_delete");
            }
            Assert.Equal(4, grid.Rows);
            TestDb.Answer(box => box.DialogResult = DialogResult.OK);
            TestDb.Click(form, "btn_delete");
            Assert.Equal(3, grid.Rows);
        });
        Assert.Equal(3, asked);
        Assert.Equal("1,2", TestDb.Scalar("select group_concat(id) from yhmmb"));
    }

    [Fact]
    public void RightsAreStoredAndApplyAtOnceForTheLoggedInOperator()
    {
        InQwets((form, grid) =>
        {
            TestDb.Answer(dialog =>
            {
                dialog.Controls.OfType<CheckBox>().First(box => box.Text == "会员资料").Checked = true;
                TestDb.Button(dialog, "确定").PerformClick();
            });
            TestDb.Click(form, "btn_aut");
        });
        // Checking 会员资料, right index 1, sets only the second byte. The navigation follows at once
        // because operator 2 is the logged-in one.
        Assert.Equal("0001000000000000", TestDb.Scalar("select hex(qx) from yhmmb where id = 2"));
        Assert.True(TestDb.Button(navigation, "会员资料").Enabled);
        Assert.False(TestDb.Button(navigation, "商品资料").Enabled);
    }

    [Fact]
    public void PasswordIsStoredAndAskedForTheOldOneNextTime()
    {
        InQwets((form, grid) =>
        {
            TestDb.Answer(dialog => Fill(dialog, new[] { "txt_new", "txt_again" }, new[] { "abc", "abc" }));
            TestDb.Click(form, "btn_password");
            bool refused = false;
            TestDb.Answer(dialog =>
            {
                // The message box is answered by an answer registered inside the dialog's answer,
                // before Fill presses the button that raises it. A wrong old password leaves the
                // stored one unchanged.
                TestDb.Answer(box => { refused = true; box.DialogResult = DialogResult.OK; });
                Fill(dialog, new[] { "txt_old", "txt_new", "txt_again" }, new[] { "xyz", "d", "d" });
                dialog.Close();
            });
            TestDb.Click(form, "btn_password");
            Assert.True(refused);
        });
        Assert.Equal("abc", TestDb.Scalar("select mm from yhmmb where id = 2"));
    }
}
