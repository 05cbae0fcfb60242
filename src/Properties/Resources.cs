/*
 * Each read returns a new blank 16×16 bitmap, so every caller gets and owns its own image.
 */
using System.Drawing;

namespace ExcelPlus.Properties
{
    internal static class Resources
    {
        //空白占位图
        internal static Bitmap 未标题_1_拷贝
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
