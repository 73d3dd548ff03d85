/*
 * Shows the LProgress dialog modally with work attached to L_Do and checks the result. The work
 * runs off the UI thread and receives the constructor's argument. Its label, value and visibility
 * calls reach the dialog's controls. The dialog closes with OK when the work ends and with Cancel
 * when the cancel button is clicked. The child bar animates only in unknown mode. Controls are
 * reached by name through pFind.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DemoControls.Tests
{
    public class LProgressTests
    {
        static T pFind<T>(LProgress dialog, string name) where T : Control
        {
            // The name indexer searches only the dialog's direct children; an unknown name gives
            // null.
            return (T)dialog.Controls[name];
        }

        [Fact]
        public void WorkRunsWithItsArgumentAndClosesWithOK()
        {
            LProgress dialog = new LProgress("标题", "开始", false, ProgressMode.Known, "参数");
            object argument = null;
            bool childVisible = false;
            int uiThread = Thread.CurrentThread.ManagedThreadId, workThread = uiThread;
            dialog.L_Do += (sender, e) =>
            {
                Thread.Sleep(50);
                argument = e.Value;
                workThread = Thread.CurrentThread.ManagedThreadId;
                sender.L_pSetMainProgress("主进度");
                sender.L_pSetMainProgress(40);
                sender.L_pChildPBarVisible(true);
                // Visible is read through Invoke because the handler runs on a worker thread, as
                // the thread-id check below confirms.
                childVisible = (bool)sender.Invoke(new Func<bool>(() => pFind<LProgressBar>(sender, "lPBar_Child").Visible));
                sender.L_pSetChildProgress("副进度");
                sender.L_pSetChildProgress(70);
            };
            // ShowDialog returns once the work finishes, and OK shows that the end of the work
            // closed the dialog.
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Assert.Equal("参数", argument);
            Assert.NotEqual(uiThread, workThread);
            Assert.Equal("标题", dialog.Text);
            Assert.Equal("主进度", pFind<LLabel>(dialog, "lbl_Main").Text);
            Assert.Equal("副进度", pFind<LLabel>(dialog, "lbl_Child").Text);
            Assert.Equal(40, pFind<LProgressBar>(dialog, "lPBar_Main").L_Value);
            Assert.Equal(70, pFind<LProgressBar>(dialog, "lPBar_Child").L_Value);
            Assert.True(childVisible);
            // The cancel button stays hidden when the constructor's cancel flag is false.
            Assert.False(pFind<Button>(dialog, "btn_Cancel").Visible);
            dialog.Dispose();
        }

        [Fact]
        public void CancelStopsTheWaveAbortsTheWorkAndClosesWithCancel()
        {
            LProgress dialog = new LProgress("标题", "开始", true, ProgressMode.Unknown, null);
            bool reachedEnd = false;
            ManualResetEvent aborted = new ManualResetEvent(false);
            dialog.L_Do += (sender, e) =>
            {
                Thread.Sleep(50);
                try
                {
                    // A ThreadAbortException here shows that cancel aborted the worker; reachedEnd
                    // staying false shows the sleep never completed.
                    Thread.Sleep(10000);
                    reachedEnd = true;
                }
                catch (ThreadAbortException)
                {
                    aborted.Set();
                }
            };
            // A Windows Forms timer started on Shown clicks cancel 300 ms later on the UI thread,
            // while the work is already running.
            System.Windows.Forms.Timer click = new System.Windows.Forms.Timer { Interval = 300 };
            click.Tick += (s, e) =>
            {
                click.Stop();
                pFind<Button>(dialog, "btn_Cancel").PerformClick();
            };
            dialog.Shown += (s, e) => click.Start();
            Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            // The abort is awaited separately because the dialog may close before the worker's
            // catch block runs.
            Assert.True(aborted.WaitOne(2000));
            Assert.False(reachedEnd);

            // After cancel the main bar must stay still, which shows its wave was stopped.
            LProgressBar main = pFind<LProgressBar>(dialog, "lPBar_Main");
            Bitmap before = Draw.Of(main);
            Draw.Pump(300);
            Assert.True(Draw.Same(before, Draw.Of(main)));
            dialog.Dispose();
        }

        [Fact]
        public void ChildBarMovesWhenUnknownAndStandsWhenKnown()
        {
            LProgress dialog = new LProgress("标题", "开始", false, ProgressMode.Unknown, null);
            LProgressBar child = pFind<LProgressBar>(dialog, "lPBar_Child");
            // Captures the child bar on the UI thread, since the work handler calls it from a
            // worker thread.
            Func<Bitmap> draw = () => (Bitmap)dialog.Invoke(new Func<Bitmap>(() => Draw.Of(child)));
            bool unknownMoved = false, knownStood = false;
            Bitmap known = null;
            dialog.L_Do += (sender, e) =>
            {
                Thread.Sleep(50);
                sender.L_pChildPBarVisible(true);
                // L_pChildPBarMode(false) puts the child bar in unknown mode and true puts it back
                // in known mode, as the moving and still captures show.
                sender.L_pChildPBarMode(false);
                Bitmap before = draw();
                Thread.Sleep(300);
                unknownMoved = !Draw.Same(before, draw());
                sender.L_pChildPBarMode(true);
                sender.L_pSetChildProgress(60);
                Thread.Sleep(50);
                known = draw();
                Thread.Sleep(300);
                knownStood = Draw.Same(known, draw());
            };
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Assert.True(unknownMoved);
            Assert.True(knownStood);
            // At 60 on the child bar, x=50 on the top row is BlueViolet and x=250 is not.
            Assert.True(Draw.Is(known, 50, 2, Color.BlueViolet));
            Assert.False(Draw.Is(known, 250, 2, Color.BlueViolet));
            // Once the dialog has closed, switching the child back to Unknown alone does not
            // restart its animation.
            child.L_ProgressMode = ProgressMode.Unknown;
            Bitmap stopped = Draw.Of(child);
            Draw.Pump(300);
            Assert.True(Draw.Same(stopped, Draw.Of(child)));
            dialog.Dispose();
        }
    }
}
