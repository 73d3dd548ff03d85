/*
 * Captures a control as a bitmap, compares captures pixel by pixel, and pumps the Windows Forms
 * message loop for a set time so timer-driven animation can move between two captures.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DemoControls.Tests
{
    /// <summary>
    /// 绘制控件、比较绘制结果、运行消息循环
    /// </summary>
    static class Draw
    {
        public static Bitmap Of(Control c)
        {
            Bitmap b = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
            return b;
        }

        /// <summary>
        /// Walks only a's area, so b must be at least as large; returns false at the first
        /// differing pixel.
        /// </summary>
        public static bool Same(Bitmap a, Bitmap b)
        {
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        public static bool Is(Bitmap b, int x, int y, Color c)
        {
            // Compares ARGB values because a named color such as Color.Red is not equal to the
            // unnamed color GetPixel returns.
            return b.GetPixel(x, y).ToArgb() == c.ToArgb();
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                // DoEvents lets timer ticks and repaints run; the short sleep keeps the loop from
                // spinning.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }
    }
}
