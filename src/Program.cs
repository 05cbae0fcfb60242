/*
 * Entry point. Main opens the database file beside the executable and installs the global mouse
 * filter. It then shows Login and starts the MDI main window only if login returns OK. Open keeps
 * one connection and one command for the whole run, shared through Stt.cmd and Ins.cmd, and runs
 * the embedded schema when the file did not exist.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace ExcelPlus
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before Login, whose constructor queries through Ins.cmd.
            Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExcelPlus.db"));
            Application.AddMessageFilter(Ins.MsgFilter);
            using (Login login = new Login())
            {
                if (login.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(CreateMain());
        }

        //打开数据库，第一次启动时按 schema.sql 建立
        public static void Open(string path)
        {
            // Checked before opening, because opening creates the file.
            bool isNew = !File.Exists(path);
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + path);
            connection.Open();
            Stt.cmd = Ins.cmd = connection.CreateCommand();
            if (isNew)
            {
                using (StreamReader schema = new StreamReader(typeof(Program).Assembly.GetManifestResourceStream("ExcelPlus.schema.sql")))
                {
                    // The whole script becomes one command text, run in a single ExecuteNonQuery.
                    Ins.cmd.CommandText = schema.ReadToEnd();
                }
                Ins.cmd.ExecuteNonQuery();
            }
        }

        //主窗口：MDI 容器，Ins.TopForm 跟随活动的子窗口
        public static Form CreateMain()
        {
            Ins.FMain = new Form();
            Ins.FMain.Text = "中银收银系统";
            Ins.FMain.IsMdiContainer = true;
            Ins.FMain.ClientSize = new System.Drawing.Size(1000, 700);
            // TopForm becomes null when no child is active.
            Ins.FMain.MdiChildActivate += delegate { Ins.TopForm = Ins.FMain.ActiveMdiChild; };
            qwetagx navigation = new qwetagx();
            // The navigation window is the first MDI child, and documents join it as siblings.
            navigation.MdiParent = Ins.FMain;
            navigation.Show();
            return Ins.FMain;
        }
    }
}
