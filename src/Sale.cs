/*
 * Holds three amounts, each stored at full precision and rounded to two decimal places only when
 * read.
 */
using System;

namespace ExcelPlus
{
    class Sale
    {
        private double cbje;
        private double xsje;
        private double lrje;

        //销售成本
        public double Cbje
        {
            // Math.Round defaults to round-half-to-even, so a stored 0.125 reads back as 0.12.
            get { return Math.Round(cbje, 2); }
            set { cbje = value; }
        }

        //销售金额
        public double Xsje
        {
            get { return Math.Round(xsje, 2); }
            set { xsje = value; }
        }

        //销售利润
        public double Lrje
        {
            get { return Math.Round(lrje, 2); }
            set { lrje = value; }
        }
    }
}
