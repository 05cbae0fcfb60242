/*
 * Each test gets its own temporary database file, runs SQL through Stt.cmd, reaches private fields
 * by reflection and answers modal windows with a polling timer. qwern, Stt.cmd and the open forms
 * are shared static state, so the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelPlus;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//每个测试一个新数据库，经程序自己的 Program.Open 建立
static class TestDb
{
    /// <summary>
    /// Holds timers not yet fired and forms already answered, all of which Done disposes.
    /// </summary>
    private static List<IDisposable> pending = new List<IDisposable>();

    public static void Open()
    {
        Program.Open(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db"));
        // Every test starts as operator 1 holding all eight rights.
        qwern.Id = 1;
        qwern.Authorities = qwern.TranslateToAuts(new byte[] { 1, 1, 1, 1, 1, 1, 1, 1 });
    }

    //测试结束：停下没用上的应答，释放应答过的窗体
    public static void Done()
    {
        pending.ForEach(item => item.Dispose());
        pending.Clear();
    }

    public static void Exec(string sql)
    {
        Stt.cmd.CommandText = sql;
        Stt.cmd.ExecuteNonQuery();
    }

    public static string Scalar(string sql)
    {
        Stt.cmd.CommandText = sql;
        return Convert.ToString(Stt.cmd.ExecuteScalar());
    }

    public static void Products()
    {
        Exec("insert into spzlb(sptm,pp,spmc,dw,ggxh,pybm,sj,jj) values"
            + "('6901234567890','康师傅','红烧牛肉面','袋','100g','KSFHSNRMD100G',3.5,2.8),"
            + "('6901234567891','康师傅','红烧牛肉面','袋','120g','KSFHSNRMD120G',4,3.1),"
            + "('6901234567893','康师傅','红烧牛肉面','袋','100g','KSFHSNRMD100G',3.8,3),"
            + "('6901234567892','可口可乐','可乐','瓶','500ml','KKKLKLP500ML',3,2)");
    }

    public static T Field<T>(object owner, string name)
    {
        // GetField does not return private fields declared on a base class, so the search climbs
        // BaseType; a name that no type has ends in a NullReferenceException.
        Type type = owner.GetType();
        while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null) type = type.BaseType;
        return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static void Click(object owner, string button)
    {
        Field<Button>(owner, button).PerformClick();
    }

    public static Button Button(Control parent, string text)
    {
        foreach (Control control in parent.Controls)
        {
            // Only direct children are searched, and the first button with that text wins.
            if (control is Button && control.Text == text) return (Button)control;
        }
        return null;
    }

    //下一个打开的模态窗体（对话框或消息框）由 answer 应答
    public static void Answer(Action<Form> answer)
    {
        // The snapshot is taken now, so the answer must be registered before the action that opens
        // the window.
        List<Form> before = new List<Form>();
        foreach (Form form in Application.OpenForms) before.Add(form);
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal && form.Visible && !before.Contains(form))
                {
                    // The timer is disposed first so each answer fires only once; ticks still
                    // arrive while ShowDialog runs its own message loop.
                    timer.Dispose();
                    pending.Add(form);
                    answer(form);
                    return;
                }
            }
        };
        timer.Start();
        pending.Add(timer);
    }
}

//打开主窗口和导航的测试
public abstract class MainWindowTest : IDisposable
{
    protected Form main;
    protected qwetagx navigation;

    protected MainWindowTest()
    {
        TestDb.Open();
        main = Program.CreateMain();
        main.Show();
        navigation = main.MdiChildren.OfType<qwetagx>().Single();
    }

    public virtual void Dispose()
    {
        TestDb.Done();
        main.Dispose();
    }
}
