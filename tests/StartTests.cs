/*
 * Tests the login form and how the stored qx of operator 2, whose password is 123, turns into
 * rights and enabled navigation buttons.
 */
using System.Linq;
using System.Windows.Forms;
using ExcelPlus;
using Xunit;

public class StartTests : System.IDisposable
{
    public StartTests()
    {
        TestDb.Open();
        TestDb.Exec("insert into yhmmb(id,xm,mm,qx) values(2,'收银员','123',X'0100000000000001')");
    }

    public void Dispose()
    {
        TestDb.Done();
    }

    private string LogIn(string password)
    {
        string message = null;
        using (Login login = new Login())
        {
            login.Show();
            TestDb.Field<ComboBox>(login, "cbo_user").SelectedIndex = 1;
            TestDb.Field<TextBox>(login, "txt_password").Text = password;
            // Any message box raised by 确定 is recorded and closed; null means none appeared, and
            // Done stops the unused answer.
            TestDb.Answer(box => { message = box.Text; box.DialogResult = DialogResult.OK; });
            TestDb.Button(login, "确定").PerformClick();
        }
        return message;
    }

    [Fact]
    public void LoginRefusesAWrongPasswordAndTakesTheRightOne()
    {
        qwern.Id = 0;
        Assert.NotNull(LogIn("12"));
        // A wrong password leaves qwern.Id unchanged.
        Assert.Equal(0, qwern.Id);
        Assert.Null(LogIn("123"));
        Assert.Equal(2, qwern.Id);
    }

    [Fact]
    public void RightsFollowTheLoggedInOperatorsQx()
    {
        LogIn("123");
        int index;
        Assert.True(qwern.GetOPAuthorityIndex("商品资料", out index));
        Assert.Equal(0, index);
        Assert.False(qwern.GetOPAuthorityIndex("会员资料", out index));
        // The out index is set even when the right is not held.
        Assert.Equal(1, index);
        Assert.True(qwern.GetOPAuthorityIndex("现金银行", out index));
        Assert.False(qwern.GetOPAuthorityIndex("辅助资料", out index));
        // Without data, every one of the eight rights is false.
        Assert.Equal(new bool[8], qwern.TranslateToAuts(null));
    }

    [Fact]
    public void NavigationEnablesExactlyTheButtonsOfTheRightsHeld()
    {
        LogIn("123");
        using (Form main = Program.CreateMain())
        {
            main.Show();
            qwetagx navigation = main.MdiChildren.OfType<qwetagx>().Single();
            bool[] enabled = qwern.Names.Select(name => TestDb.Button(navigation, name).Enabled).ToArray();
            // Only the first and last of qwern.Names are enabled, following operator 2's qx.
            Assert.Equal(new[] { true, false, false, false, false, false, false, true }, enabled);
            qwern.Authorities[1] = true;
            // SetAuthority reapplies qwern.Authorities to the buttons of a navigation that is
            // already shown.
            navigation.SetAuthority();
            Assert.True(TestDb.Button(navigation, "会员资料").Enabled);
        }
    }
}
