/*
 * Label whose L_EnableAutoTip switch, when false, stops mouse-enter handling: OnMouseEnter returns
 * before the base call, so MouseEnter subscribers are not raised.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DemoControls
{
    public class LLabel : Label
    {
        [Category(@"DemoUI"),
        Description(@"是否启用自动提示" + "\r\n" + "默认：启用"),
        DefaultValue(true)]
        public bool L_EnableAutoTip { get; set; } = true;

        protected override void OnMouseEnter(EventArgs e)
        {
            if (!L_EnableAutoTip)
            {
                return;
            }
            base.OnMouseEnter(e);
        }
    }
}
