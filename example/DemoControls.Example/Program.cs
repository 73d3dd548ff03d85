/*
 * Sets up a demo window where a numeric input drives two progress bars, a third bar runs a wave
 * animation, and a label shows an ellipsis when its text is too long. A button opens a modal
 * LProgress dialog whose L_Do event is handled by pDoWork, which reports per-item main and child
 * progress through the dialog. The button handler shows the dialog's result in a label.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DemoControls.Example
{
    /// <summary>
    /// 示例窗体：进度条、标签与进度窗体
    /// </summary>
    public class MainForm : Form
    {
        private NumericUpDown nud_Value = new NumericUpDown { Location = new Point(12, 12) };
        private LProgressBar lPBar_Bar = new LProgressBar { Location = new Point(12, 44), Size = new Size(260, 24), L_ProgressText = ProgressText.Percent };
        private LProgressBar lPBar_Pie = new LProgressBar { Location = new Point(12, 80), Size = new Size(64, 64), L_ProgressType = ProgressType.Pie, L_ProgressText = ProgressText.Percent };
        private LProgressBar lPBar_Wave = new LProgressBar { Location = new Point(88, 100), Size = new Size(184, 24), L_ProgressMode = ProgressMode.Unknown };
        private LLabel lbl_Tip = new LLabel { Location = new Point(12, 156), Size = new Size(260, 20), AutoEllipsis = true, Text = "这是一段很长很长的文本，标签放不下时以省略号结尾" };
        private Button btn_Run = new Button { Location = new Point(12, 186), Size = new Size(100, 28), Text = "运行" };
        private Label lbl_Result = new Label { Location = new Point(124, 192), Size = new Size(148, 20) };

        public MainForm()
        {
            Text = "DemoControls 示例";
            ClientSize = new Size(284, 226);
            Controls.AddRange(new Control[] { nud_Value, lPBar_Bar, lPBar_Pie, lPBar_Wave, lbl_Tip, btn_Run, lbl_Result });
            // One chained assignment sets both bars, so the bar and the pie always show the same
            // integer value.
            nud_Value.ValueChanged += (s, e) => lPBar_Bar.L_Value = lPBar_Pie.L_Value = (int)nud_Value.Value;
            // This is set after the handler is attached so that ValueChanged fires and both bars
            // start at 40.
            nud_Value.Value = 40;
            btn_Run.Click += btn_Run_Click;
            lPBar_Wave.L_StartWave();
        }

        private void btn_Run_Click(object sender, EventArgs e)
        {
            LProgress progress = new LProgress("示例", "准备……", true, ProgressMode.Known, 5);
            progress.L_Do += pDoWork;
            lbl_Result.Text = "结果：" + progress.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            progress.Dispose();
        }

        /// <summary>
        /// 逐项处理，每项先以未知进度准备，再以已知进度完成
        /// </summary>
        private void pDoWork(LProgress sender, LEventArgs e)
        {
            // If count is zero or less, both loops are skipped and no progress is reported.
            int count = (int)e.Value;
            sender.L_pChildPBarVisible(true);
            for (int i = 1; i <= count; i++)
            {
                sender.L_pSetMainProgress("第 " + i + " 项，共 " + count + " 项");
                sender.L_pSetChildProgress("准备……");
                sender.L_pChildPBarMode(false);
                Thread.Sleep(400);
                sender.L_pChildPBarMode(true);
                for (int j = 1; j <= 4; j++)
                {
                    sender.L_pSetChildProgress("子项 " + j);
                    // Gives 25, 50, 75 and 100 over the four child steps.
                    sender.L_pSetChildProgress(j * 25);
                    Thread.Sleep(150);
                }
                // Multiplying before dividing keeps integer precision: with count 5 and i 2, 200 /
                // 5 gives 40, and the last item always gives 100.
                sender.L_pSetMainProgress(i * 100 / count);
            }
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
