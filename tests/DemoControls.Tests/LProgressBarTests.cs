/*
 * Tests LProgressBar by rendering it to bitmaps and probing single pixels. Known values fill the
 * expected share of a bar or circle and clamp to 0–100. Block, text, shrink, border and margin
 * settings change the image. Unknown mode animates only between L_StartWave and L_StopWave.
 * Changing the mode or type forces style and text to allowed values. Every bar comes from pBar,
 * which colors the slider red so that probes can look for red.
 */
using System;
using System.Drawing;
using Xunit;

namespace DemoControls.Tests
{
    public class LProgressBarTests
    {
        /// <summary>
        /// Bars are 200 by 40 and round types 100 by 100; the pixel coordinates probed below depend
        /// on these sizes.
        /// </summary>
        static LProgressBar pBar(ProgressType type)
        {
            return new LProgressBar
            {
                L_ProgressType = type,
                L_SliderColor = Color.Red,
                Size = type == ProgressType.Bar ? new Size(200, 40) : new Size(100, 100)
            };
        }

        [Fact]
        public void KnownProgressIsDrawnAndClamped()
        {
            LProgressBar bar = pBar(ProgressType.Bar);
            bar.L_Value = 50;
            Bitmap b = Draw.Of(bar);
            // At value 50 the red slider covers the left half of the 200-wide bar: x=50 is filled,
            // x=150 is not.
            Assert.True(Draw.Is(b, 50, 20, Color.Red));
            Assert.False(Draw.Is(b, 150, 20, Color.Red));

            foreach (ProgressType type in new[] { ProgressType.Pie, ProgressType.Arc })
            {
                LProgressBar round = pBar(type);
                round.L_Value = 25;
                b = Draw.Of(round);
                // At 25 a round type fills only a quarter, and the test expects the top-right one:
                // (83,16) is red, while top-left (16,16) and bottom-right (83,83) are not.
                Assert.True(Draw.Is(b, 83, 16, Color.Red), type + " top right");
                Assert.False(Draw.Is(b, 16, 16, Color.Red), type + " top left");
                Assert.False(Draw.Is(b, 83, 83, Color.Red), type + " bottom right");
            }

            // Out-of-range values are clamped when set: 150 reads back as 100, and -5 as 0.
            bar.L_Value = 150;
            Assert.Equal(100, bar.L_Value);
            bar.L_Value = -5;
            Assert.Equal(0, bar.L_Value);
        }

        [Fact]
        public void StylesTextShrinkSurroundAndMarginAreDrawn()
        {
            LProgressBar bar = pBar(ProgressType.Bar);
            bar.L_Value = 100;
            bar.L_ProgressStyle = ProgressStyle.Blocks;
            Bitmap blocks = Draw.Of(bar);
            // With Blocks at 100, x=5 lies in a block and x=12 in a gap; BlocksToContinuous fills
            // that gap at 100 but leaves it open at 50.
            Assert.True(Draw.Is(blocks, 5, 20, Color.Red));
            Assert.False(Draw.Is(blocks, 12, 20, Color.Red));
            bar.L_ProgressStyle = ProgressStyle.BlocksToContinuous;
            Assert.True(Draw.Is(Draw.Of(bar), 12, 20, Color.Red));
            bar.L_Value = 50;
            Assert.False(Draw.Is(Draw.Of(bar), 12, 20, Color.Red));

            bar.L_ProgressStyle = ProgressStyle.Continuous;
            Bitmap none = Draw.Of(bar);
            bar.L_ProgressText = ProgressText.Number;
            Bitmap number = Draw.Of(bar);
            bar.L_ProgressText = ProgressText.Percent;
            // Each text mode must change the image, so None, Number and Percent are compared in
            // turn.
            Assert.False(Draw.Same(none, number));
            Assert.False(Draw.Same(number, Draw.Of(bar)));

            bar.L_ProgressText = ProgressText.None;
            bar.L_ShrinkSize = 5;
            bar.L_ShrinkColor = Color.Blue;
            bar.L_SurroundLineSize = 2;
            bar.L_SurroundLineColor = Color.Green;
            bar.L_DrawMargin = 10;
            Bitmap b = Draw.Of(bar);
            // With a 2-pixel green border, 5-pixel blue shrink and margin 10: x=1 is green, x=6
            // and the unfilled x=150 are blue, x=50 is red slider, and y=7, inside the margin,
            // carries no slider.
            Assert.True(Draw.Is(b, 1, 20, Color.Green));
            Assert.True(Draw.Is(b, 6, 20, Color.Blue));
            Assert.True(Draw.Is(b, 150, 20, Color.Blue));
            Assert.True(Draw.Is(b, 50, 20, Color.Red));
            Assert.False(Draw.Is(b, 50, 7, Color.Red));
        }

        [Fact]
        public void UnknownProgressMovesOnlyWhileWaving()
        {
            LProgressBar bar = pBar(ProgressType.Bar);
            bar.L_ProgressMode = ProgressMode.Unknown;
            bar.L_StartWave();
            Bitmap before = Draw.Of(bar);
            Draw.Pump(300);
            Assert.False(Draw.Same(before, Draw.Of(bar)));
            bar.L_StopWave();
            // A short pump after L_StopWave lets any pending frame finish before the still image
            // is captured.
            Draw.Pump(50);
            before = Draw.Of(bar);
            Draw.Pump(300);
            Assert.True(Draw.Same(before, Draw.Of(bar)));

            // A known-mode bar started with L_StartWave stays still after being switched to
            // Unknown; the switch alone does not start the animation.
            LProgressBar known = pBar(ProgressType.Bar);
            known.L_StartWave();
            Draw.Pump(100);
            known.L_ProgressMode = ProgressMode.Unknown;
            before = Draw.Of(known);
            Draw.Pump(300);
            Assert.True(Draw.Same(before, Draw.Of(known)));
        }

        [Fact]
        public void EveryMarqueeStyleAndTypeMoves()
        {
            // Every combination of ProgressType, MarqueeStyle and MarqueeType, 3 × 6 × 2 = 36
            // bars, must change within 200 ms; each bar is stopped and disposed before the next
            // one.
            foreach (ProgressType type in Enum.GetValues(typeof(ProgressType)))
                foreach (MarqueeStyle style in Enum.GetValues(typeof(MarqueeStyle)))
                    foreach (MarqueeType marqueeType in Enum.GetValues(typeof(MarqueeType)))
                    {
                        LProgressBar bar = pBar(type);
                        bar.L_MarqueeStyle = style;
                        bar.L_MarqueeType = marqueeType;
                        bar.L_ProgressMode = ProgressMode.Unknown;
                        bar.L_StartWave();
                        Bitmap before = Draw.Of(bar);
                        Draw.Pump(200);
                        Assert.False(Draw.Same(before, Draw.Of(bar)), type + " " + style + " " + marqueeType);
                        bar.L_StopWave();
                        bar.Dispose();
                    }
        }

        [Fact]
        public void ModeSwitchesStyleAndText()
        {
            LProgressBar bar = pBar(ProgressType.Bar);
            bar.L_ProgressText = ProgressText.Percent;
            bar.L_ProgressStyle = ProgressStyle.Blocks;
            // Switching to Unknown forces the style to Marquee and the text to None; while
            // unknown, Number is rejected and Continuous reverts to Marquee, but Helical is
            // accepted.
            bar.L_ProgressMode = ProgressMode.Unknown;
            Assert.Equal(ProgressStyle.Marquee, bar.L_ProgressStyle);
            Assert.Equal(ProgressText.None, bar.L_ProgressText);
            bar.L_ProgressText = ProgressText.Number;
            Assert.Equal(ProgressText.None, bar.L_ProgressText);
            bar.L_ProgressStyle = ProgressStyle.Continuous;
            Assert.Equal(ProgressStyle.Marquee, bar.L_ProgressStyle);
            bar.L_ProgressStyle = ProgressStyle.Helical;
            Assert.Equal(ProgressStyle.Helical, bar.L_ProgressStyle);
            // Going back to Known keeps Helical, while setting Marquee in known mode gives
            // Continuous.
            bar.L_ProgressMode = ProgressMode.Known;
            Assert.Equal(ProgressStyle.Helical, bar.L_ProgressStyle);
            bar.L_ProgressStyle = ProgressStyle.Marquee;
            Assert.Equal(ProgressStyle.Continuous, bar.L_ProgressStyle);

            foreach (ProgressType type in new[] { ProgressType.Arc, ProgressType.Pie })
            {
                LProgressBar round = pBar(type);
                // Round types refuse Helical in both modes: known falls back to Continuous,
                // unknown stays on Marquee, and leaving unknown restores Continuous.
                round.L_ProgressStyle = ProgressStyle.Helical;
                Assert.Equal(ProgressStyle.Continuous, round.L_ProgressStyle);
                round.L_ProgressMode = ProgressMode.Unknown;
                Assert.Equal(ProgressStyle.Marquee, round.L_ProgressStyle);
                round.L_ProgressStyle = ProgressStyle.Helical;
                Assert.Equal(ProgressStyle.Marquee, round.L_ProgressStyle);
                round.L_ProgressMode = ProgressMode.Known;
                Assert.Equal(ProgressStyle.Continuous, round.L_ProgressStyle);
            }
        }
    }
}
