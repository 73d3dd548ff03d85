namespace DemoControls
{
    partial class LProgress
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lPBar_Child = new DemoControls.LProgressBar();
            this.lbl_Child = new DemoControls.LLabel();
            this.lbl_Main = new DemoControls.LLabel();
            this.lPBar_Main = new DemoControls.LProgressBar();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Cancel.ForeColor = System.Drawing.Color.DarkViolet;
            this.btn_Cancel.Location = new System.Drawing.Point(126, 81);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(122, 28);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // lPBar_Child
            // 
            this.lPBar_Child.BackColor = System.Drawing.Color.Transparent;
            this.lPBar_Child.ForeColor = System.Drawing.Color.Transparent;
            this.lPBar_Child.L_ArcSize = 4;
            this.lPBar_Child.L_BlockSize = 15;
            this.lPBar_Child.L_DrawMargin = 0;
            this.lPBar_Child.L_MarqueeStyle = DemoControls.MarqueeStyle.Swing;
            this.lPBar_Child.L_MarqueeTime = 1000;
            this.lPBar_Child.L_MarqueeType = DemoControls.MarqueeType.SlowInSlowOut;
            this.lPBar_Child.L_ProgressMode = DemoControls.ProgressMode.Known;
            this.lPBar_Child.L_ProgressStyle = DemoControls.ProgressStyle.Continuous;
            this.lPBar_Child.L_ProgressText = DemoControls.ProgressText.None;
            this.lPBar_Child.L_ProgressType = DemoControls.ProgressType.Bar;
            this.lPBar_Child.L_ShrinkColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.lPBar_Child.L_ShrinkSize = 0;
            this.lPBar_Child.L_SliderColor = System.Drawing.Color.BlueViolet;
            this.lPBar_Child.L_SurroundLineColor = System.Drawing.Color.Empty;
            this.lPBar_Child.L_SurroundLineSize = 0;
            this.lPBar_Child.L_TextColor = System.Drawing.Color.FromArgb(125, 0, 0, 0);
            this.lPBar_Child.L_Value = 0;
            this.lPBar_Child.Location = new System.Drawing.Point(84, 57);
            this.lPBar_Child.Name = "lPBar_Child";
            this.lPBar_Child.Size = new System.Drawing.Size(279, 4);
            this.lPBar_Child.TabIndex = 6;
            this.lPBar_Child.Text = "vellaTra_ProgressBar1";
            this.lPBar_Child.Visible = false;
            // 
            // lbl_Child
            // 
            this.lbl_Child.AutoEllipsis = true;
            this.lbl_Child.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbl_Child.ForeColor = System.Drawing.Color.DarkGray;
            this.lbl_Child.Location = new System.Drawing.Point(84, 35);
            this.lbl_Child.Name = "lbl_Child";
            this.lbl_Child.Size = new System.Drawing.Size(286, 17);
            this.lbl_Child.TabIndex = 5;
            // 
            // lbl_Main
            // 
            this.lbl_Main.AutoEllipsis = true;
            this.lbl_Main.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Main.L_EnableAutoTip = false;
            this.lbl_Main.Location = new System.Drawing.Point(80, 11);
            this.lbl_Main.Name = "lbl_Main";
            this.lbl_Main.Size = new System.Drawing.Size(290, 24);
            this.lbl_Main.TabIndex = 4;
            this.lbl_Main.Text = "请稍等……";
            // 
            // lPBar_Main
            // 
            this.lPBar_Main.BackColor = System.Drawing.Color.Transparent;
            this.lPBar_Main.ForeColor = System.Drawing.Color.FromArgb(120, 0, 0, 0);
            this.lPBar_Main.L_ArcSize = 4;
            this.lPBar_Main.L_BlockSize = 15;
            this.lPBar_Main.L_DrawMargin = 6;
            this.lPBar_Main.L_MarqueeStyle = DemoControls.MarqueeStyle.Across_Continuous;
            this.lPBar_Main.L_MarqueeTime = 1000;
            this.lPBar_Main.L_MarqueeType = DemoControls.MarqueeType.SlowInSlowOut;
            this.lPBar_Main.L_ProgressMode = DemoControls.ProgressMode.Unknown;
            this.lPBar_Main.L_ProgressStyle = DemoControls.ProgressStyle.Marquee;
            this.lPBar_Main.L_ProgressText = DemoControls.ProgressText.None;
            this.lPBar_Main.L_ProgressType = DemoControls.ProgressType.Pie;
            this.lPBar_Main.L_ShrinkColor = System.Drawing.Color.Empty;
            this.lPBar_Main.L_ShrinkSize = 6;
            this.lPBar_Main.L_SliderColor = System.Drawing.Color.DarkViolet;
            this.lPBar_Main.L_SurroundLineColor = System.Drawing.Color.DarkViolet;
            this.lPBar_Main.L_SurroundLineSize = 2;
            this.lPBar_Main.L_TextColor = System.Drawing.Color.Empty;
            this.lPBar_Main.L_Value = 0;
            this.lPBar_Main.Location = new System.Drawing.Point(12, 12);
            this.lPBar_Main.Name = "lPBar_Main";
            this.lPBar_Main.Size = new System.Drawing.Size(55, 55);
            this.lPBar_Main.TabIndex = 3;
            this.lPBar_Main.Text = "vellaTra_ProgressBar1";
            // 
            // LProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(375, 117);
            this.Controls.Add(this.lPBar_Child);
            this.Controls.Add(this.lbl_Child);
            this.Controls.Add(this.lbl_Main);
            this.Controls.Add(this.lPBar_Main);
            this.Controls.Add(this.btn_Cancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LProgress";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LProgress_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btn_Cancel;
        private DemoControls.LProgressBar lPBar_Main;
        private DemoControls.LLabel lbl_Main;
        private DemoControls.LLabel lbl_Child;
        private DemoControls.LProgressBar lPBar_Child;
    }
}
