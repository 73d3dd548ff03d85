/*
 * Checks that an LLabel raises MouseEnter only while L_EnableAutoTip is on, calling OnMouseEnter
 * directly so no real mouse is needed.
 */
using System;
using System.Reflection;
using Xunit;

namespace DemoControls.Tests
{
    public class LLabelTests
    {
        [Fact]
        public void AutoTipSwitchDecidesMouseEnter()
        {
            LLabel label = new LLabel { L_EnableAutoTip = false };
            int entered = 0;
            label.MouseEnter += (s, e) => entered++;
            // Reflection is needed because OnMouseEnter is non-public.
            MethodInfo onMouseEnter = typeof(LLabel).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic);
            onMouseEnter.Invoke(label, new object[] { EventArgs.Empty });
            Assert.Equal(0, entered);
            label.L_EnableAutoTip = true;
            onMouseEnter.Invoke(label, new object[] { EventArgs.Empty });
            Assert.Equal(1, entered);
        }
    }
}
