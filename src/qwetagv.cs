/*
 * Document form: a locked grid of lines over a totals label. A button opens the single shared
 * quick-input window, qwetx. That window hands lines to InputHelper, which appends each line with
 * its name and purchase price (jj) from spzlb and adds to the sale and cost totals. ShowTotal
 * copies the totals into a Sale and prints them. Subclasses fix the title index.
 */
using System;
using System.Windows.Forms;
using FlexCell;

namespace ExcelPlus
{
    //单据：快捷输入法交来的行和合计
    public class qwetagv : Form
    {
        //采购单据在前，快捷输入法对它们用进价
        public static readonly string[] Titles = { "采购订单", "采购进货单", "采购退货单", "零售单", "销售订单", "销售出货单", "销售退货单" };

        /// <summary>
        /// Static, so every open document shares one input window.
        /// </summary>
        private static qwetx inputHelper;
        private Grid grid1 = new Grid();
        private Label lbl_total = new Label();
        private Sale sale = new Sale();
        private double xsje;
        private double cbje;

        public qwetagv(int index)
        {
            Text = Titles[index];
            ClientSize = new System.Drawing.Size(560, 360);
            string[] headNames = { "编号", "品名", "单价", "数量", "金额" };
            // One column more than the names, with headers written from column 1.
            grid1.Cols = headNames.Length + 1;
            // Only the header row at first.
            grid1.Rows = 1;
            for (int i = 0; i < headNames.Length; i++) { grid1.Cell(0, i + 1).Text = headNames[i]; }
            grid1.DisplayRowNumber = true;
            grid1.Locked = true;
            grid1.Dock = DockStyle.Fill;
            Button btn_input = new Button { Text = "快捷输入法", Dock = DockStyle.Top };
            btn_input.Click += delegate { OpenInputHelper(); };
            lbl_total.Dock = DockStyle.Bottom;
            Controls.Add(grid1);
            Controls.Add(btn_input);
            Controls.Add(lbl_total);
            ShowTotal();
        }

        //只开一个快捷输入法，在主窗口之上
        private static void OpenInputHelper()
        {
            if (inputHelper == null || inputHelper.IsDisposed)
            {
                inputHelper = new qwetx();
                inputHelper.StartPosition = FormStartPosition.Manual;
                // Colors are applied once the window is shown.
                inputHelper.Shown += delegate { inputHelper.SetColors(); };
                // Owned by the main window, so it stays above it.
                inputHelper.Show(Ins.FMain);
            }
            // Also brings an existing window forward.
            inputHelper.Activate();
        }

        public void InputHelper(SaleItemList list)
        {
            // list.Id, Price and Quantity are parallel and read at the same index, so they must be
            // the same length.
            for (int i = 0; i < list.Id.Count; i++)
            {
                Stt.cmd.CommandText = "select spmc,jj from spzlb where id = @id";
                Stt.cmd.Parameters.AddWithValue("@id", list.Id[i]);
                Stt.reader = Stt.cmd.ExecuteReader();
                string name = "";
                // An unknown id gives an empty name and a cost of 0; TryParse also leaves 0 when
                // jj does not parse.
                double jj = 0;
                if (Stt.reader.Read())
                {
                    name = Convert.ToString(Stt.reader.GetValue(0));
                    double.TryParse(Convert.ToString(Stt.reader.GetValue(1)), out jj);
                }
                Stt.reader.Close();

                // Example: price 5, quantity 3 and jj 4 add 15 to sales and 12 to cost, so profit
                // shows 3.
                double amount = list.Price[i] * list.Quantity[i];
                // The post-increment yields the old count, which is the new row's index because
                // row 0 holds headers; at Rows 1, the first line goes to row 1.
                int row = grid1.Rows++;
                grid1.Cell(row, 1).Text = list.Id[i].ToString();
                grid1.Cell(row, 2).Text = name;
                grid1.Cell(row, 3).Text = list.Price[i].ToString();
                grid1.Cell(row, 4).Text = list.Quantity[i].ToString();
                // Only the shown amount is rounded to 2 places; the totals keep full precision.
                grid1.Cell(row, 5).Text = Math.Round(amount, 2).ToString();
                xsje += amount;
                cbje += jj * list.Quantity[i];
            }
            ShowTotal();
        }

        private void ShowTotal()
        {
            sale.Xsje = xsje;
            sale.Cbje = cbje;
            sale.Lrje = xsje - cbje;
            lbl_total.Text = "金额：" + sale.Xsje + "    成本：" + sale.Cbje + "    利润：" + sale.Lrje;
        }
    }

    //采购单据，快捷输入法用进价
    public class qwerql : qwetagv { public qwerql() : base(0) { } }
    public class qwerqx : qwetagv { public qwerqx() : base(1) { } }
    public class qwerqc : qwetagv { public qwerqc() : base(2) { } }

    //销售单据，快捷输入法用售价
    public class qwerqk : qwetagv { public qwerqk() : base(3) { } }
    public class qwetm : qwetagv { public qwetm() : base(4) { } }
    public class qwetn : qwetagv { public qwetn() : base(5) { } }
    public class qwetagq : qwetagv { public qwetagq() : base(6) { } }
}
