/*
 * Shows a progress dialog that runs caller work on a background thread. When the form loads, it
 * removes the window's Close command and shows the default text. It then starts the main bar's
 * wave and launches a thread that raises L_Do with L_Argument wrapped in LEventArgs. The handler
 * reports progress through the L_pSet and L_pChildPBar methods, which drop repeated values and
 * marshal each change to the UI thread. When the handler returns, or Cancel is clicked, L_pExit
 * sets DialogResult to OK or Cancel.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

namespace DemoControls
{
    /// <summary>
    /// 辅助调用进度条控件
    /// </summary>
    public partial class LProgress : Form
    {
        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll")]
        static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

        /// <summary>
        /// Command identifier of the Close item in the window menu, passed to RemoveMenu as the
        /// item to remove.
        /// </summary>
        const uint SC_CLOSE = 0xF060;
        const int MF_REMOVE = 0x1000;

        #region 变量
        /// <summary>
        /// Last values sent to the controls; each setter compares against them, so a repeated value
        /// causes no cross-thread Invoke. LProgress_Load seeds the main pair, while the child pair
        /// start at 0 and null.
        /// </summary>
        private int iLastMainPercent;
        private int iLastChildPercent;
        private string sLastMainMsg;
        private string sLastChildMsg;
        private Thread tWork;
        #endregion

        public LProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 进度窗体
        /// </summary>
        /// <param name="l_Title">标题</param>
        /// <param name="l_DefaultMainText">默认主进度文本</param>
        /// <param name="l_CancelVisible">是否显示取消按钮</param>
        /// <param name="l_MainPBarMode">主进度条模式</param>
        /// <param name="l_Argument">传递至事件处理程序的参数</param>
        public LProgress(string l_Title, string l_DefaultMainText, bool l_CancelVisible,
            ProgressMode l_MainPBarMode, object l_Argument)
        {
            // InitializeComponent must run first, because the property setters below write to the
            // designer-created controls.
            InitializeComponent();

            L_Title = l_Title;
            L_DefaultMainText = l_DefaultMainText;
            L_CancelVisible = l_CancelVisible;
            L_MainPBarMode = l_MainPBarMode;
            L_Argument = l_Argument;
        }

        /// <summary>  
        /// 禁用窗口右上角关闭按钮  
        /// </summary>  
        public static void CloseButtonDisabled(IntPtr hWnd)
        {
            // With bRevert false, GetSystemMenu returns the window menu handle for modification
            // rather than resetting the menu; Zero means there is no menu, so nothing is removed.
            IntPtr hMenu = GetSystemMenu(hWnd, false);
            if (hMenu != IntPtr.Zero)
            {
                RemoveMenu(hMenu, SC_CLOSE, MF_REMOVE);
            }
        }

        /// <summary>
        /// L_Do is raised on the worker thread, not the UI thread, so handlers should update the
        /// dialog only through the L_pSet and L_pChildPBar methods.
        /// </summary>
        public delegate void L_DoEventHandler(LProgress sender, LEventArgs e);
        public event L_DoEventHandler L_Do;

        /// <summary>
        /// 进度条模式
        /// </summary>
        public ProgressMode L_MainPBarMode
        {
            get
            {
                return lPBar_Main.L_ProgressMode;
            }
            set
            {
                lPBar_Main.L_ProgressMode = value;
            }
        }
        /// <summary>
        /// 取消按钮可见性
        /// </summary>
        public bool L_CancelVisible
        {
            // Setter only. Hiding the button also shrinks the form height from 155 to 115 so the
            // empty button row is not shown; the width is kept.
            set
            {
                btn_Cancel.Visible = value;
                this.Size = new Size(this.Width, (value ? 155 : 115));
            }
        }
        /// <summary>
        /// 副进度条可见性
        /// </summary>
        public bool L_ChildPBarVisiable
        {
            // Sets the control directly without marshaling, so call it from the UI thread; worker
            // code should call L_pChildPBarVisible instead.
            set
            {
                lPBar_Child.Visible = value;
            }
        }
        /// <summary>
        /// 传递至事件处理程序的参数
        /// </summary>
        public object L_Argument { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string L_Title
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }
        /// <summary>
        /// 默认主进度文本
        /// </summary>
        public string L_DefaultMainText { get; set; }
        /// <summary>
        /// 设置主进度条文本
        /// </summary>
        public void L_pSetMainProgress(string sMsg)
        {
            // Example: two calls with the same text update the label once, because the second
            // finds sMsg equal to sLastMainMsg and returns. The cache is updated on the caller's
            // thread before marshaling.
            if (sMsg != sLastMainMsg)
            {
                sLastMainMsg = sMsg;
                pChangeMainString(sMsg);
            }
        }
        /// <summary>
        /// 设置副进度条文本
        /// </summary>
        public void L_pSetChildProgress(string sMsg)
        {
            if (sMsg != sLastChildMsg)
            {
                sLastChildMsg = sMsg;
                pChangeChildString(sMsg);
            }
        }
        /// <summary>
        /// 设置主进度条进度
        /// </summary>
        public void L_pSetMainProgress(int iPercent)
        {
            // Because iLastMainPercent starts at 0, a first call with 0 does nothing; calling with
            // 40 and then 40 again sets L_Value once.
            if (iPercent != iLastMainPercent)
            {
                iLastMainPercent = iPercent;
                pChangeMainPBarValue(iPercent);
            }
        }
        /// <summary>
        /// 设置副进度条进度
        /// </summary>
        public void L_pSetChildProgress(int iPercent)
        {
            if (iPercent != iLastChildPercent)
            {
                iLastChildPercent = iPercent;
                pChangeChildPBarValue(iPercent);
            }
        }
        /// <summary>
        /// 设置副进度条可见性
        /// </summary>
        public void L_pChildPBarVisible(bool IsVisible)
        {
            pChangeChildPBarVisible(IsVisible);
        }
        /// <summary>
        /// 设置副进度条模式
        /// </summary>
        public void L_pChildPBarMode(bool IsKnown)
        {
            pChangeChildPBarMode(IsKnown);
        }
        /// <summary>
        /// 退出进度条控件
        /// </summary>
        /// <param name="bOKCancel">正常结束 = true</param>
        public void L_pExit(bool bOKCancel)
        {
            // From the worker thread the call is re-run on the UI thread via Invoke; if the form
            // is already disposed or disposing, the exit is dropped.
            if (this.InvokeRequired)
            {
                if (this.IsDisposed || this.Disposing)
                    return;
                this.Invoke(new Action<bool>(L_pExit), new object[] { bOKCancel });
                return;
            }
            if (tWork != null)
                tWork.Abort();

            // On a form shown with ShowDialog, setting DialogResult closes it and becomes the
            // return value of ShowDialog: true gives OK, false gives Cancel.
            this.DialogResult = (bOKCancel ? DialogResult.OK : DialogResult.Cancel);
        }
        #region 改变控件的安全方式
        private void pChangeMainString(string s)
        {
            // Pattern shared by the pChange methods: off the UI thread, skip if the control is
            // disposed or disposing, otherwise Invoke the same method, which then takes the direct
            // path. Invoke blocks the caller until the UI thread has applied the change.
            if (lbl_Main.InvokeRequired)
            {
                if (lbl_Main.IsDisposed || lbl_Main.Disposing)
                    return;
                lbl_Main.Invoke(new Action<string>(pChangeMainString), new object[] { s });
                return;
            }
            lbl_Main.Text = s;
        }
        private void pChangeChildString(string s)
        {
            if (lbl_Child.InvokeRequired)
            {
                if (lbl_Child.IsDisposed || lbl_Child.Disposing)
                    return;
                lbl_Child.Invoke(new Action<string>(pChangeChildString), new object[] { s });
                return;
            }
            lbl_Child.Text = s;
        }
        private void pChangeMainPBarValue(int i)
        {
            if (lPBar_Main.InvokeRequired)
            {
                if (lPBar_Main.IsDisposed || lPBar_Main.Disposing)
                    return;
                lPBar_Main.Invoke(new Action<int>(pChangeMainPBarValue), new object[] { i });
                return;
            }
            lPBar_Main.L_Value = i;
        }
        private void pChangeChildPBarValue(int i)
        {
            if (lPBar_Child.InvokeRequired)
            {
                if (lPBar_Child.IsDisposed || lPBar_Child.Disposing)
                    return;
                lPBar_Child.Invoke(new Action<int>(pChangeChildPBarValue), new object[] { i });
                return;
            }
            lPBar_Child.L_Value = i;
        }
        private void pChangeChildPBarVisible(bool IsVisible)
        {
            if (lPBar_Child.InvokeRequired)
            {
                if (lPBar_Child.IsDisposed || lPBar_Child.Disposing)
                    return;
                lPBar_Child.Invoke(new Action<bool>(pChangeChildPBarVisible), new object[] { IsVisible });
                return;
            }
            lPBar_Child.Visible = IsVisible;
        }
        private void pChangeChildPBarMode(bool IsKnown)
        {
            if (lPBar_Child.InvokeRequired)
            {
                if (lPBar_Child.IsDisposed || lPBar_Child.Disposing)
                    return;
                lPBar_Child.Invoke(new Action<bool>(pChangeChildPBarMode), new object[] { IsKnown });
                return;
            }
            // The child wave runs only in Unknown mode: Known stops it, while Unknown starts it
            // and calls L_StartWave again after the Helical style is set.
            pChildPBarWave(!IsKnown);
            if (IsKnown)
            {
                lPBar_Child.L_ProgressMode = ProgressMode.Known;
                lPBar_Child.L_ProgressStyle = ProgressStyle.Continuous;
            }
            else
            {
                lPBar_Child.L_ProgressMode = ProgressMode.Unknown;
                lPBar_Child.L_ProgressStyle = ProgressStyle.Helical;
                lPBar_Child.L_StartWave();
            }
        }
        private void ToDoWork()
        {
            // With no subscriber the dialog closes at once with OK; otherwise it closes with OK
            // once the handler returns.
            if (L_Do != null)
                L_Do.Invoke(this, new LEventArgs(L_Argument));
            L_pExit(true);
        }
        private void pMainPBarWave(bool start)
        {
            if (lPBar_Main.InvokeRequired)
            {
                if (lPBar_Main.IsDisposed || lPBar_Main.Disposing)
                    return;
                lPBar_Main.Invoke(new Action<bool>(pMainPBarWave), new object[] { start });
                return;
            }

            if (start)
                lPBar_Main.L_StartWave();
            else
                lPBar_Main.L_StopWave();
        }
        private void pChildPBarWave(bool start)
        {
            if (lPBar_Child.InvokeRequired)
            {
                if (lPBar_Child.IsDisposed || lPBar_Child.Disposing)
                    return;
                lPBar_Child.Invoke(new Action<bool>(pChildPBarWave), new object[] { start });
                return;
            }

            if (start)
                lPBar_Child.L_StartWave();
            else
                lPBar_Child.L_StopWave();
        }
        #endregion
        #region 控件事件
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // The button is disabled first so further clicks do nothing while the exit runs; the
            // main wave is stopped before the dialog result is set to Cancel.
            btn_Cancel.Enabled = false;
            lPBar_Main.L_StopWave();
            L_pExit(false);
        }
        private void LProgress_Load(object sender, EventArgs e)
        {
            // Runs once the window handle exists, which GetSystemMenu needs. The cache is seeded
            // with the default text, so a later request to show that same text is skipped.
            LProgress.CloseButtonDisabled(this.Handle);
            lbl_Main.Text = L_DefaultMainText;
            iLastMainPercent = 0;
            sLastMainMsg = L_DefaultMainText;

            // The wave starts on the UI thread before the worker begins, so the animation is
            // already running while the handler executes.
            pMainPBarWave(true);
            tWork = new Thread(ToDoWork);
            tWork.Start();
        }
        #endregion
    }

    /// <summary>
    /// 事件参数
    /// </summary>
    public class LEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the object given to the LProgress constructor as L_Argument to L_Do handlers;
        /// the handler can reassign Value.
        /// </summary>
        public LEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }
}
