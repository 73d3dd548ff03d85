/*
 * Draws a WinForms progress indicator as a bar, a ring arc or a pie. It either fills to a value
 * clamped to 0-100 or, when progress is unknown, animates a moving slider. Designer-visible
 * properties store geometry and colors and call Invalidate. The type, style, mode and text setters
 * also run pChangeStyle so that only combinations OnPaint can draw remain. L_StartWave starts a 10
 * ms WinForms timer whose TTimer_Tick advances the shared dMarqueeValue, bAcrossed and bToRight
 * state and then invalidates, and OnPaint reads that same state to place the slider. Both methods
 * derive zoomWidth, swingWidth and marqueeWidth with identical formulas, so a change to one must
 * be mirrored in the other.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace DemoControls
{
    public class LProgressBar : Control
    {
        /// <summary>
        /// Drives the Unknown-mode animation. It is a System.Windows.Forms timer, so Tick runs on
        /// the UI thread and may call Invalidate directly. It runs only between L_StartWave and
        /// L_StopWave.
        /// </summary>
        Timer tTimer;
        public LProgressBar()
        {
            // UserPaint together with AllPaintingInWmPaint and OptimizedDoubleBuffer makes every
            // frame come from OnPaint alone, drawn into a back buffer, so the rapid timer-driven
            // repaints do not flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // ResizeRedraw is needed because every shape is computed from Width and Height at
            // paint time; without it a resize would leave stale geometry on screen.
            SetStyle(ControlStyles.ResizeRedraw, true);
            // This style must be set before BackColor is assigned Color.Transparent below, because
            // WinForms rejects a transparent BackColor on a control that lacks it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // A transparent background lets the parent show through wherever neither the shrink
            // shape nor the slider is painted.
            BackColor = Color.Transparent;
            ForeColor = Color.Transparent;
            tTimer = new Timer();
            // Requested tick period in milliseconds. TTimer_Tick divides L_MarqueeTime by it to
            // get the number of ticks per sweep, for example 1000 / 10 = 100 ticks.
            tTimer.Interval = 10;
            tTimer.Tick += new EventHandler(TTimer_Tick);
            CreateControl();
        }
        /// <summary>
        /// Backing value for L_Value. OnPaint turns it into a width (value * zoomWidth / 100) for
        /// Bar or an angle (value * 3.6) for Arc and Pie.
        /// </summary>
        private int _Value = 0;
        /// <summary>
        /// 当前进度值\r\n范围：0~100
        /// </summary>
        [Category("DemoUI"), Description("当前进度值\r\n范围：0~100")]
        public int L_Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                // Out-of-range input is clamped, not rejected: -5 stores 0 and 130 stores 100, so
                // all paint math can assume 0..100.
                if (_Value < 0) _Value = 0;
                if (_Value > 100) _Value = 100;
                Invalidate();
            }
        }
        /// <summary>
        /// Pen width of the outline. A value of 0 makes OnPaint skip the outline entirely, and
        /// negative input is clamped to 0.
        /// </summary>
        private int _SurroundLineSize = 0;
        /// <summary>
        /// 环绕线宽度宽度\r\n默认：0
        /// </summary>
        [Category("DemoUI"), Description("环绕线宽度宽度\r\n默认：0")]
        public int L_SurroundLineSize
        {
            get { return _SurroundLineSize; }
            set
            {
                _SurroundLineSize = value;
                if (_SurroundLineSize < 0) _SurroundLineSize = 0;
                Invalidate();
            }
        }
        /// <summary>
        /// Outline color. The default Color.Empty has alpha 0, so a visible outline needs both this
        /// and a size greater than 0.
        /// </summary>
        Color _SurroundLineColor = Color.Empty;
        /// <summary>
        /// 环绕线颜色\r\n默认：无颜色
        /// </summary>
        [Category("DemoUI"), Description("环绕线颜色\r\n默认：无颜色")]
        public Color L_SurroundLineColor
        {
            get { return _SurroundLineColor; }
            set
            {
                _SurroundLineColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Inset of the filled background shape on every side, in pixels. OnPaint draws the shape
        /// only while twice this value is below the smaller of Width and Height.
        /// </summary>
        private int _ShrinkSize = 0;
        /// <summary>
        /// 收缩宽度\r\n默认：0
        /// </summary>
        [Category("DemoUI"), Description("收缩宽度\r\n默认：0")]
        public int L_ShrinkSize
        {
            get { return _ShrinkSize; }
            set
            {
                _ShrinkSize = value;
                if (_ShrinkSize < 0) _ShrinkSize = 0;
                Invalidate();
            }
        }
        /// <summary>
        /// Fill of the background shape under the slider. With the default shrink of 0 it covers
        /// the whole control.
        /// </summary>
        Color _ShrinkColor = Color.FromArgb(128, 255, 128);
        /// <summary>
        /// 收缩后形状颜色\r\n默认：浅绿色
        /// </summary>
        [Category("DemoUI"), Description("收缩后形状颜色\r\n默认：浅绿色")]
        public Color L_ShrinkColor
        {
            get { return _ShrinkColor; }
            set
            {
                _ShrinkColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Inner margin around the slider area. OnPaint subtracts it twice from Width and Height to
        /// get zoomWidth and zoomHeight. The outline, the background shape and the text ignore it.
        /// </summary>
        private int _DrawMargin = 0;
        /// <summary>
        /// 进度条绘制边界与边界的距离\r\n默认：0
        /// </summary>
        [Category("DemoUI"), Description("进度条绘制边界与边界的距离\r\n默认：0")]
        public int L_DrawMargin
        {
            get { return _DrawMargin; }
            set
            {
                _DrawMargin = value;
                if (_DrawMargin < 0) _DrawMargin = 0;
                Invalidate();
            }
        }
        /// <summary>
        /// Ring thickness for the Arc type, used as the pen width. A stored 0 makes OnPaint use
        /// Width / 10 computed in integers instead, so Width 105 gives 10.
        /// </summary>
        private int _ArcSize = 4;
        /// <summary>
        /// Arc（圆环）样式下厚度\r\n默认：4
        /// </summary>
        [Category("DemoUI"), Description("Arc（圆环）样式下厚度\r\n默认：4")]
        public int L_ArcSize
        {
            get { return _ArcSize; }
            set
            {
                _ArcSize = value;
                if (_ArcSize < 0) _ArcSize = 0;
                Invalidate();
            }
        }
        /// <summary>
        /// Used for every slider shape in every type, both as the fill brush and as the arc pen
        /// color, and as the text color when L_TextColor is Color.Empty.
        /// </summary>
        Color _SliderColor = Color.FromArgb(125, 0, 0, 0);
        /// <summary>
        /// 滑条颜色\r\n默认：黑色半透明
        /// </summary>
        [Category("DemoUI"), Description("滑条颜色\r\n默认：黑色半透明")]
        public Color L_SliderColor
        {
            get { return _SliderColor; }
            set
            {
                _SliderColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Length of one block or stripe period: pixels for Bar, degrees for Arc and Pie. Two
        /// thirds of each period is filled and one third is gap.
        /// </summary>
        private int _BlockSize = 15;
        /// <summary>
        /// 像素/度数，其中比例：有颜色/无颜色=2/1\r\n默认：15，即有颜色10，无颜色5
        /// </summary>
        [Category("DemoUI"), Description("像素/度数，其中比例：有颜色/无颜色=2/1\r\n默认：15，即有颜色10，无颜色5")]
        public int L_BlockSize
        {
            get { return _BlockSize; }
            set
            {
                // No clamping here: zero or negative values are stored as given. OnPaint corrects
                // a working copy, while TTimer_Tick's Helical reset uses this raw value.
                _BlockSize = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Marquee样式时从左到右花费时间，单位：ms\r\n默认：1000ms（1秒）
        /// </summary>
        [Category("DemoUI"), Description("Marquee样式时从左到右花费时间，单位：ms\r\n默认：1000ms（1秒）")]
        public int L_MarqueeTime { get; set; } = 1000;
        /// <summary>
        /// Marquee时滑块摆动样式\r\n默认：Swing（左右摆动）
        /// </summary>
        [Category("DemoUI"), Description("Marquee时滑块摆动样式\r\n默认：Swing（左右摆动）")]
        public MarqueeStyle L_MarqueeStyle { get; set; } = MarqueeStyle.Swing;
        /// <summary>
        /// Marquee时滑块运动类型\r\n默认：SlowInSlowOut（缓入缓出）
        /// </summary>
        [Category("DemoUI"), Description("Marquee时滑块运动类型\r\n默认：SlowInSlowOut（缓入缓出）")]
        public MarqueeType L_MarqueeType { get; set; } = MarqueeType.SlowInSlowOut;
        /// <summary>
        /// Style, type, mode and text depend on one another. Each of their setters runs
        /// pChangeStyle, which may overwrite the value that was just assigned.
        /// </summary>
        ProgressStyle _ProgressStyle = ProgressStyle.Continuous;
        /// <summary>
        /// 进度条样式\r\n默认：Continuous（连续）
        /// </summary>
        [Category("DemoUI"), Description("进度条样式\r\n默认：Continuous（连续）")]
        public ProgressStyle L_ProgressStyle
        {
            get { return _ProgressStyle; }
            set
            {
                // Assigning Marquee while the mode is Known, for example, is replaced by
                // Continuous inside pChangeStyle, so read L_ProgressStyle back rather than
                // assuming the assignment kept.
                _ProgressStyle = value;
                pChangeStyle();
                Invalidate();
            }
        }
        /// <summary>
        /// Selects the shape family. Bar draws rectangles, Arc strokes a pen around arcRect, and
        /// Pie fills wedges in the margin rectangle.
        /// </summary>
        ProgressType _ProgressType = ProgressType.Bar;
        /// <summary>
        /// 进度条类型\r\n默认：Bar（条状）
        /// </summary>
        [Category("DemoUI"), Description("进度条类型\r\n默认：Bar（条状）")]
        public ProgressType L_ProgressType
        {
            get { return _ProgressType; }
            set
            {
                _ProgressType = value;
                pChangeStyle();
                Invalidate();
            }
        }
        /// <summary>
        /// Known draws from L_Value. Unknown ignores L_Value and draws from the timer state
        /// instead.
        /// </summary>
        ProgressMode _ProgressMode = ProgressMode.Known;
        /// <summary>
        /// 进度条模式\r\n默认：Known（进度已知）
        /// </summary>
        [Category("DemoUI"), Description("进度条模式\r\n默认：Known（进度已知）")]
        public ProgressMode L_ProgressMode
        {
            get { return _ProgressMode; }
            set
            {
                _ProgressMode = value;
                pChangeStyle();
                Invalidate();
            }
        }
        /// <summary>
        /// None, Number or percent text. It is skipped for the Marquee style and reset to None by
        /// pChangeStyle whenever the mode is Unknown.
        /// </summary>
        ProgressText _ProgressText = ProgressText.None;
        /// <summary>
        /// 进度文本\r\n默认：无
        /// </summary>
        [Category("DemoUI"), Description("进度文本\r\n默认：无")]
        public ProgressText L_ProgressText
        {
            get { return _ProgressText; }
            set
            {
                _ProgressText = value;
                pChangeStyle();
                Invalidate();
            }
        }
        /// <summary>
        /// Text brush color. Color.Empty makes OnPaint fall back to the slider brush.
        /// </summary>
        Color _TextColor = Color.FromArgb(125, 0, 0, 0);
        /// <summary>
        /// 文本颜色\r\n默认：黑色半透明
        /// </summary>
        [Category("DemoUI"), Description("文本颜色\r\n默认：黑色半透明")]
        public Color L_TextColor
        {
            get { return _TextColor; }
            set
            {
                _TextColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Animation state shared by TTimer_Tick and OnPaint. For SlowInSlowOut it is a phase in
        /// degrees fed to a sine curve. For Even it is a pixel offset on Bar or an angle on Arc and
        /// Pie. For Bar Helical it is a stripe shift between -L_BlockSize and 0.
        /// </summary>
        double dMarqueeValue = 0;
        /// <summary>
        /// bAcrossed flips at the end of each one-way sweep, so the Across styles alternate between
        /// a filling pass and an emptying pass. bToRight is the direction of travel for bouncing
        /// Even styles.
        /// </summary>
        bool bAcrossed = false, bToRight = true;
        /// <summary>
        /// Starts ticking only in Unknown mode; in Known mode the call does nothing. The phase is
        /// not reset, so a restart resumes from the last frame.
        /// </summary>
        public void L_StartWave()
        {
            if (_ProgressMode == ProgressMode.Unknown)
            {
                tTimer.Start();
            }
        }
        /// <summary>
        /// Stops ticking only in Unknown mode and leaves the last drawn frame in place.
        /// </summary>
        public void L_StopWave()
        {
            if (_ProgressMode == ProgressMode.Unknown)
            {
                tTimer.Stop();
            }
        }
        /// <summary>
        /// Makes the style agree with the mode and type. In Unknown mode, text becomes None; Bar
        /// keeps Marquee or Helical and turns anything else into Marquee, while other types always
        /// become Marquee. In Known mode, Bar turns Marquee into Continuous, and other types turn
        /// Marquee or Helical into Continuous. It writes fields only and never touches the timer.
        /// </summary>
        private void pChangeStyle()
        {
            if (_ProgressMode == ProgressMode.Unknown)
            {
                _ProgressText = ProgressText.None;
                if (_ProgressType == ProgressType.Bar)
                {
                    if (_ProgressStyle != ProgressStyle.Marquee && _ProgressStyle != ProgressStyle.Helical)
                    {
                        _ProgressStyle = ProgressStyle.Marquee;
                    }
                }
                else
                {
                    if (_ProgressStyle != ProgressStyle.Marquee)
                    {
                        _ProgressStyle = ProgressStyle.Marquee;
                    }
                }
            }
            else
            {
                if (_ProgressType == ProgressType.Bar)
                {
                    if (_ProgressStyle == ProgressStyle.Marquee)
                    {
                        _ProgressStyle = ProgressStyle.Continuous;
                    }
                }
                else
                {
                    if (_ProgressStyle == ProgressStyle.Marquee || _ProgressStyle == ProgressStyle.Helical)
                    {
                        _ProgressStyle = ProgressStyle.Continuous;
                    }
                }
            }
        }
        /// <summary>
        /// Paints one frame in this order: background shape, outline, the slider for the current
        /// type, mode and style, then the optional text. Known mode reads L_Value, and Unknown mode
        /// reads dMarqueeValue and bAcrossed as last set by TTimer_Tick.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // Slider area after the margin is removed on both sides; for example, Width 200 with
            // margin 5 gives 190.
            float zoomWidth = Width - _DrawMargin * 2;
            float zoomHeight = Height - _DrawMargin * 2;
            // The slider origin sits half a pixel before the margin and is clamped at 0, so margin
            // 0 gives 0 and margin 5 gives 4.5.
            float drawMargin = _DrawMargin - .5F;
            if (drawMargin < 0) drawMargin = 0;
            bool surroundLineEnabled = _SurroundLineSize > 0;
            // With the default shrink of 0 this holds for any non-empty control, so the background
            // shape is filled unless the inset would consume the whole control.
            bool shrinkEnabled = _ShrinkSize * 2 < Math.Min(Width, Height);
            float surroundLineSize = _SurroundLineSize;
            // The -1 keeps the right and bottom edges inside the control; for example, shrink 0 on
            // a 200x30 control gives (0, 0, 199, 29).
            RectangleF shrinkRect = new RectangleF(_ShrinkSize, _ShrinkSize, Width - 1 - _ShrinkSize * 2, Height - 1 - _ShrinkSize * 2);
            // Inset by half the pen width because a pen straddles its path. Size 4 gives (2, 2,
            // W-5, H-5), so the whole stroke stays inside the control.
            RectangleF surroundLineRect = new RectangleF(surroundLineSize / 2, surroundLineSize / 2, Width - 1 - surroundLineSize, Height - 1 - surroundLineSize);
            float arcSize = _ArcSize > 0 ? _ArcSize : Width / 10;
            // The same half-thickness inset plus the margin keeps the ring stroke inside the
            // slider area.
            RectangleF arcRect = new RectangleF(arcSize / 2 + drawMargin, arcSize / 2 + drawMargin, zoomWidth - 1 - arcSize, zoomHeight - 1 - arcSize);
            SolidBrush shrinkBrush = new SolidBrush(_ShrinkColor);
            SolidBrush sliderBrush = new SolidBrush(L_SliderColor);
            SolidBrush textBrush = new SolidBrush(_TextColor);
            Pen surroundLinePen = new Pen(_SurroundLineColor, surroundLineSize);
            Pen arcPen = new Pen(L_SliderColor, arcSize);
            // Slider length: one fifth of zoomWidth in pixels for Bar, or a fixed 72 degrees for
            // Arc and Pie.
            float swingWidth = zoomWidth / 5;
            if (_ProgressType != ProgressType.Bar)
            {
                swingWidth = 72;
            }
            // Travel range, using zoomWidth 200 and swingWidth 40. Swing stops when the slider's
            // right edge reaches the end (160). Cross runs to 240 so the slider can leave
            // completely past the right edge. All other styles span 200.
            float marqueeWidth = 0;
            if (L_MarqueeStyle == MarqueeStyle.Swing)
                marqueeWidth = zoomWidth - swingWidth;
            else if (L_MarqueeStyle == MarqueeStyle.Cross)
                marqueeWidth = zoomWidth + swingWidth;
            else
                marqueeWidth = zoomWidth;
            // Working copy of L_BlockSize, raised to at least 3 and then capped at the slider
            // width or 360 degrees, so a zero or tiny setting still yields a usable period.
            float blockSize = _BlockSize;
            if (blockSize < 3) blockSize = 3;
            if (_ProgressType == ProgressType.Bar)
            {
                if (blockSize > zoomWidth)
                    blockSize = zoomWidth;
            }
            else
            {
                if (blockSize > 360)
                    blockSize = 360;
            }
            if (_ProgressType == ProgressType.Bar)
            {
                if (shrinkEnabled)
                {
                    e.Graphics.FillRectangle(shrinkBrush, shrinkRect);
                }
                if (surroundLineEnabled)
                {
                    e.Graphics.DrawRectangle(surroundLinePen, surroundLineRect.X, surroundLineRect.Y, surroundLineRect.Width, surroundLineRect.Height);
                }
                if (_ProgressMode == ProgressMode.Known)
                {
                    if (_ProgressStyle == ProgressStyle.Continuous)
                    {
                        // Solid width in proportion to the value; for example, value 40 on
                        // zoomWidth 190 gives 76 px.
                        float sliderWidth = _Value * zoomWidth / 100;
                        e.Graphics.FillRectangle(sliderBrush, _DrawMargin - .5F, drawMargin, sliderWidth, zoomHeight);
                    }
                    else if (_ProgressStyle == ProgressStyle.Blocks)
                    {
                        // Fractional number of blocks that fit in the width; the filled count
                        // rounds to nearest, with halves to even under Convert.ToInt32. For
                        // zoomWidth 200 and block 15 that is 13.33 blocks, and value 50 gives
                        // 6.67, which draws 7 blocks.
                        float blockCount = zoomWidth / blockSize;
                        int sliderValue = Convert.ToInt32(blockCount * _Value / 100);
                        for (int i = 0; i < sliderValue; i++)
                        {
                            // Each period is two thirds filled and one third gap; size 15 gives a
                            // 10 px block followed by 5 px of space.
                            e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                        }
                    }
                    else if (_ProgressStyle == ProgressStyle.Helical)
                    {
                        // Stripes are drawn once into a bitmap one block wider than the area, and
                        // then a slice as wide as the progress is copied onto the control.
                        float sliderActualWidth = _Value * zoomWidth / 100;
                        float needWidth = zoomWidth + blockSize;
                        float parallNums = needWidth / blockSize;
                        Bitmap bitmap = new Bitmap(Convert.ToInt32(needWidth), Convert.ToInt32(zoomHeight));
                        GraphicsPath path = new GraphicsPath();
                        // Each polygon is a parallelogram two thirds of a block wide that leans
                        // one block to the left from top to bottom. They are laid out from the
                        // bitmap's right edge leftward, one period apart, until the width is
                        // covered.
                        for (int i = 0; i < parallNums; i++)
                        {
                            path.AddPolygon(new PointF[] {
                                new PointF(needWidth - i*blockSize,0),
                                new PointF(needWidth - i*blockSize- blockSize,zoomHeight),
                                new PointF(needWidth - i*blockSize- blockSize*5/3,zoomHeight),
                                new PointF(needWidth - i*blockSize- blockSize*2/3,0)});
                            path.CloseFigure();
                        }
                        path.CloseAllFigures();
                        Graphics g = Graphics.FromImage(bitmap);
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.FillPath(sliderBrush, path);
                        path.Dispose();
                        g.Dispose();
                        // Source x is the bitmap width minus the progress minus one block, which
                        // is about zoomWidth minus the progress. The slice therefore always ends
                        // at the same bitmap column, and the stripes stay fixed relative to the
                        // slider's growing right edge. Source and destination widths match, so
                        // nothing is scaled.
                        e.Graphics.DrawImage(bitmap, new RectangleF(drawMargin, drawMargin, sliderActualWidth, zoomHeight), new RectangleF(bitmap.Width - sliderActualWidth - blockSize, 0, sliderActualWidth, bitmap.Height), GraphicsUnit.Pixel);
                        bitmap.Dispose();
                    }
                    else if (_ProgressStyle == ProgressStyle.BlocksToContinuous)
                    {
                        // Works in two phases. Up to 50, blocks fill at double speed and are all
                        // present at 50. Above 50, a solid bar grows from the left at double
                        // speed, and blocks it has covered are no longer drawn.
                        float blockCount = zoomWidth / blockSize;
                        if (_Value <= 50)
                        {
                            int sliderValue = Convert.ToInt32(blockCount * _Value * 2 / 100);
                            for (int i = 0; i < sliderValue; i++)
                            {
                                e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                            }
                        }
                        else
                        {
                            // Index of the first block still shown. For zoomWidth 200, block 15
                            // and value 75: round(13.33 * 0.5) = 7, so blocks 7 to 12 remain
                            // beside a solid bar 100 px wide. At 100 no blocks remain.
                            int sliderUnValue = Convert.ToInt32(blockCount * ((_Value - 50f) * 2 / 100));
                            for (int i = sliderUnValue; i < Convert.ToInt32(blockCount); i++)
                            {
                                e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                            }
                            float sliderWidth = (_Value - 50) * 2 * zoomWidth / 100;
                            e.Graphics.FillRectangle(sliderBrush, drawMargin, drawMargin, sliderWidth, zoomHeight);
                        }
                    }
                }
                else
                {
                    // In Unknown mode the only Bar styles pChangeStyle leaves are Marquee, which
                    // moves a slider, and Helical, which scrolls stripes.
                    if (_ProgressStyle == ProgressStyle.Marquee)
                    {
                        // SlowInSlowOut maps the phase through (sin(phase - 90) + 1) / 2, which
                        // equals (1 - cos phase) / 2. That gives 0 at phase 0, 0.5 at 90, 1 at 180
                        // and 0 again at 360, so motion slows near both ends. Multiplying by
                        // marqueeWidth gives the pixel offset.
                        if (L_MarqueeType == MarqueeType.SlowInSlowOut)
                        {
                            if (L_MarqueeStyle == MarqueeStyle.Swing)
                            {
                                // With marqueeWidth 160 at phase 90 the offset is 80, so the 40 px
                                // slider covers 80 to 120 past the margin.
                                double width = marqueeWidth * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                                e.Graphics.FillRectangle(sliderBrush, Convert.ToSingle(width) + drawMargin, drawMargin, swingWidth, zoomHeight);
                            }
                            else if (L_MarqueeStyle == MarqueeStyle.Cross)
                            {
                                // Shifted left by one slider length, so the offset runs from
                                // -swingWidth to zoomWidth and the slider enters from off the left
                                // edge and leaves off the right.
                                double width = marqueeWidth * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2 - swingWidth;
                                float slideX = Convert.ToSingle(width) + drawMargin;
                                float slideW = swingWidth;
                                // The part left of the area is clipped by shrinking the width. The
                                // right-hand check compares against Width minus drawMargin and
                                // trims the overhang there.
                                if (slideX < drawMargin)
                                {
                                    slideW = slideX + swingWidth - drawMargin;
                                    slideX = drawMargin;
                                }
                                if (slideX + swingWidth > Width - drawMargin)
                                {
                                    slideW = Width - drawMargin - slideX;
                                }
                                e.Graphics.FillRectangle(sliderBrush, slideX, drawMargin, slideW, zoomHeight);
                            }
                            else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Continuous)
                            {
                                // Reciprocation_Continuous: a left-anchored bar grows to
                                // marqueeWidth and shrinks back within one 360-degree phase cycle.
                                double width = marqueeWidth * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                                e.Graphics.FillRectangle(sliderBrush, drawMargin, drawMargin, Convert.ToSingle(width), zoomHeight);
                            }
                            else if (L_MarqueeStyle == MarqueeStyle.Across_Continuous)
                            {
                                // Across_Continuous: while bAcrossed is false the bar fills from
                                // the left. After the tick toggles the flag, only the part right
                                // of the offset is filled, so the bar empties from the left.
                                double width = marqueeWidth * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                                if (!bAcrossed)
                                {
                                    e.Graphics.FillRectangle(sliderBrush, drawMargin, drawMargin, Convert.ToSingle(width), zoomHeight);
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(sliderBrush, Convert.ToSingle(width) + drawMargin, drawMargin, zoomWidth - Convert.ToSingle(width), zoomHeight);
                                }
                            }
                            else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Blocks)
                            {
                                double width = marqueeWidth * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                                // Counts blocks up to the offset. The loop runs while i is below
                                // the fractional count, so a partly reached block is drawn whole;
                                // 40 px over 15 px blocks gives 2.67 and draws three blocks.
                                float sliderValue = Convert.ToSingle(width) / blockSize;
                                for (int i = 0; i < sliderValue; i++)
                                {
                                    e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                                }
                            }
                            else
                            {
                                // Remaining styles, including Across_Blocks: blocks fill from the
                                // left, and after bAcrossed toggles, blocks before the rounded
                                // offset index vanish while the rest up to the end stay.
                                double width = marqueeWidth * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                                float blockCount = zoomWidth / blockSize;
                                float sliderValue = Convert.ToSingle(width) / blockSize;
                                if (!bAcrossed)
                                {
                                    for (int i = 0; i < sliderValue; i++)
                                    {
                                        e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                                    }
                                }
                                else
                                {
                                    for (int i = Convert.ToInt32(sliderValue); i < blockCount; i++)
                                    {
                                        e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Even motion: dMarqueeValue is already the slider's left offset in
                            // pixels, stepped by a constant amount in TTimer_Tick, so these
                            // branches use it directly with no easing.
                            if (L_MarqueeStyle == MarqueeStyle.Swing)
                            {
                                e.Graphics.FillRectangle(sliderBrush, Convert.ToSingle(dMarqueeValue) + drawMargin, drawMargin, swingWidth, zoomHeight);
                            }
                            else if (L_MarqueeStyle == MarqueeStyle.Cross)
                            {
                                // The tick lets the offset run from -swingWidth to just past
                                // marqueeWidth before wrapping, so the same two-sided clipping as
                                // in the eased Cross branch is needed.
                                float slideX = Convert.ToSingle(dMarqueeValue) + drawMargin;
                                float slideW = swingWidth;
                                if (slideX < drawMargin)
                                {
                                    slideW = slideX + swingWidth - drawMargin;
                                    slideX = drawMargin;
                                }
                                if (slideX + swingWidth > Width - drawMargin)
                                {
                                    slideW = Width - drawMargin - slideX;
                                }
                                e.Graphics.FillRectangle(sliderBrush, slideX, drawMargin, slideW, zoomHeight);
                            }
                            else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Continuous)
                            {
                                // The bar width equals the offset, which bounces between 0 and
                                // marqueeWidth.
                                e.Graphics.FillRectangle(sliderBrush, drawMargin, drawMargin, Convert.ToSingle(dMarqueeValue), zoomHeight);
                            }
                            else if (L_MarqueeStyle == MarqueeStyle.Across_Continuous)
                            {
                                if (!bAcrossed)
                                {
                                    e.Graphics.FillRectangle(sliderBrush, drawMargin, drawMargin, Convert.ToSingle(dMarqueeValue), zoomHeight);
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(sliderBrush, Convert.ToSingle(dMarqueeValue) + drawMargin, drawMargin, zoomWidth - Convert.ToSingle(dMarqueeValue), zoomHeight);
                                }
                            }
                            else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Blocks)
                            {
                                // Fractional block count of the offset; a partly reached block is
                                // drawn whole, as in the eased version.
                                float sliderValue = Convert.ToSingle(dMarqueeValue) / blockSize;
                                for (int i = 0; i < sliderValue; i++)
                                {
                                    e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                                }
                            }
                            else
                            {
                                float blockCount = zoomWidth / blockSize;
                                float sliderValue = Convert.ToSingle(dMarqueeValue) / blockSize;
                                if (!bAcrossed)
                                {
                                    for (int i = 0; i < sliderValue; i++)
                                    {
                                        e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                                    }
                                }
                                else
                                {
                                    for (int i = Convert.ToInt32(sliderValue); i < blockCount; i++)
                                    {
                                        e.Graphics.FillRectangle(sliderBrush, i * blockSize + drawMargin, drawMargin, blockSize * 2 / 3, zoomHeight);
                                    }
                                }
                            }
                        }
                    }
                    else if (_ProgressStyle == ProgressStyle.Helical)
                    {
                        // The bitmap is two blocks wider than the area so the copied window can
                        // slide by up to one block. TTimer_Tick moves dMarqueeValue from 0 down to
                        // -L_BlockSize, shifting the stripes one pixel per tick before restarting.
                        float needWidth = zoomWidth + blockSize * 2;
                        float parallNums = needWidth / blockSize;
                        Bitmap bitmap = new Bitmap(Convert.ToInt32(needWidth), Convert.ToInt32(zoomHeight));
                        GraphicsPath path = new GraphicsPath();
                        for (int i = 0; i < parallNums; i++)
                        {
                            path.AddPolygon(new PointF[] {
                                new PointF(needWidth - i*blockSize,0),
                                new PointF(needWidth - i*blockSize- blockSize,zoomHeight),
                                new PointF(needWidth - i*blockSize- blockSize*5/3,zoomHeight),
                                new PointF(needWidth - i*blockSize- blockSize*2/3,0)});
                            path.CloseFigure();
                        }
                        path.CloseAllFigures();
                        Graphics g = Graphics.FromImage(bitmap);
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.FillPath(sliderBrush, path);
                        path.Dispose();
                        g.Dispose();
                        // A full-width window at source x = dMarqueeValue + blockSize. As the
                        // offset decreases the window moves left in the bitmap, so the stripes
                        // appear to travel right on screen.
                        e.Graphics.DrawImage(bitmap, new RectangleF(drawMargin, drawMargin, zoomWidth, zoomHeight), new RectangleF(Convert.ToSingle(dMarqueeValue) + blockSize, 0, zoomWidth, bitmap.Height), GraphicsUnit.Pixel);
                        bitmap.Dispose();
                    }
                }
            }
            else if (_ProgressType == ProgressType.Arc)
            {
                // Arc: the background and outline are ellipses in the same rectangles the bar
                // uses. Progress is a pen stroke along arcRect starting at 270 degrees, which in
                // GDI+'s clockwise-from-the-right angles is the top.
                if (shrinkEnabled)
                {
                    e.Graphics.FillEllipse(shrinkBrush, shrinkRect);
                }
                if (surroundLineEnabled)
                {
                    e.Graphics.DrawEllipse(surroundLinePen, surroundLineRect.X, surroundLineRect.Y, surroundLineRect.Width, surroundLineRect.Height);
                }
                if (_ProgressStyle == ProgressStyle.Continuous)
                {
                    // 3.6 degrees per percent, so 25 gives 90 degrees, a quarter turn clockwise
                    // from the top. The guard skips drawing when the value is 0.
                    float sliderWidth = Convert.ToSingle(_Value * 3.6);
                    if (sliderWidth > 0)
                    {
                        e.Graphics.DrawArc(arcPen, arcRect, 270, sliderWidth);
                    }
                }
                else if (_ProgressStyle == ProgressStyle.Blocks)
                {
                    // Blocks per turn; for example, 360 / 15 = 24, each drawn as a 10-degree arc.
                    float blockCount = 360 / blockSize;
                    int sliderValue = Convert.ToInt32(blockCount * _Value / 100);
                    for (int i = 0; i < sliderValue; i++)
                    {
                        // The sweep is capped at 359 minus the block's offset, so the last block
                        // ends before returning to the top and never overlaps the first.
                        e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                    }
                }
                else if (_ProgressStyle == ProgressStyle.BlocksToContinuous)
                {
                    // The same two phases as the bar version, measured in degrees. At value 75
                    // with 15-degree blocks, round(24 * 0.5) = 12, so blocks 12 to 23 stay beside
                    // a solid 180-degree arc.
                    float blockCount = 360 / blockSize;
                    if (_Value <= 50)
                    {
                        int sliderValue = Convert.ToInt32(blockCount * _Value * 2 / 100);
                        for (int i = 0; i < sliderValue; i++)
                        {
                            e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                        }
                    }
                    else
                    {
                        int sliderUnValue = Convert.ToInt32(blockCount * (_Value - 50) * 2 / 100);
                        for (int i = sliderUnValue; i < Convert.ToInt32(blockCount); i++)
                        {
                            e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                        }
                        float sliderWidth = (_Value - 50) * 2 * 3.6f;
                        if (sliderWidth > 0)
                        {
                            e.Graphics.DrawArc(arcPen, arcRect, 270, sliderWidth);
                        }
                    }
                }
                else if (_ProgressStyle == ProgressStyle.Marquee)
                {
                    if (L_MarqueeType == MarqueeType.SlowInSlowOut)
                    {
                        // Cross and Swing share one formula. The start angle is the eased angle
                        // plus 270 minus half of 72, so at phase 0 the arc is centred on the top
                        // and at phase 180 it has gone a full turn. The tick decides the
                        // difference: Swing runs the phase to 360 and comes back, while Cross
                        // restarts after 180 and keeps turning one way.
                        if (L_MarqueeStyle == MarqueeStyle.Cross || L_MarqueeStyle == MarqueeStyle.Swing)
                        {
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2 + 270 - swingWidth / 2;
                            e.Graphics.DrawArc(arcPen, arcRect, Convert.ToSingle(angle), swingWidth);
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Continuous)
                        {
                            // Across_Continuous: the arc grows from the top to a full circle.
                            // After bAcrossed toggles, its start moves clockwise while its end
                            // stays at the top, so it shrinks away.
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                            if (!bAcrossed)
                            {
                                e.Graphics.DrawArc(arcPen, arcRect, 270, Convert.ToSingle(angle));
                            }
                            else
                            {
                                e.Graphics.DrawArc(arcPen, arcRect, 270 + Convert.ToSingle(angle), Convert.ToSingle(360 - angle));
                            }
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Continuous)
                        {
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                            e.Graphics.DrawArc(arcPen, arcRect, 270, Convert.ToSingle(angle));
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Blocks)
                        {
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                            float blockCount = Convert.ToSingle(angle / blockSize);
                            float needCount = 360 / blockSize;
                            if (!bAcrossed)
                            {
                                for (int i = 0; i < blockCount; i++)
                                {
                                    e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                                }
                            }
                            else
                            {
                                // Counts down from the last block to the first index at or above
                                // the fractional count. At angle 100 with 15-degree blocks the
                                // count is 6.67, so blocks 23 down to 7 are drawn.
                                for (float i = needCount - 1; i >= blockCount; i--)
                                {
                                    e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                                }
                            }
                        }
                        else
                        {
                            // Remaining styles: blocks grow clockwise from the top as the eased
                            // angle rises and disappear as it falls.
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                            float blockCount = Convert.ToSingle(angle / blockSize);
                            for (int i = 0; i < blockCount; i++)
                            {
                                e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                            }
                        }
                    }
                    else
                    {
                        if (L_MarqueeStyle == MarqueeStyle.Cross || L_MarqueeStyle == MarqueeStyle.Swing)
                        {
                            // Even: dMarqueeValue is the start angle itself. TTimer_Tick bounces
                            // it for Swing and wraps it at 360 for Cross.
                            e.Graphics.DrawArc(arcPen, arcRect, Convert.ToSingle(dMarqueeValue), swingWidth);
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Continuous)
                        {
                            if (!bAcrossed)
                            {
                                e.Graphics.DrawArc(arcPen, arcRect, 270, Convert.ToSingle(dMarqueeValue));
                            }
                            else
                            {
                                // The end stays at the top (270 + 360) while the start advances,
                                // which is the emptying half of the Across cycle.
                                e.Graphics.DrawArc(arcPen, arcRect, 270 + Convert.ToSingle(dMarqueeValue), Convert.ToSingle(360 - dMarqueeValue));
                            }
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Continuous)
                        {
                            e.Graphics.DrawArc(arcPen, arcRect, 270, Convert.ToSingle(dMarqueeValue));
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Blocks)
                        {
                            // Block count from the raw angle; 90 degrees over 15-degree blocks
                            // gives 6.
                            float blockCount = Convert.ToSingle(dMarqueeValue / blockSize);
                            float needCount = 360 / blockSize;
                            if (!bAcrossed)
                            {
                                for (int i = 0; i < blockCount; i++)
                                {
                                    e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                                }
                            }
                            else
                            {
                                for (float i = needCount - 1; i >= blockCount; i--)
                                {
                                    e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                                }
                            }
                        }
                        else
                        {
                            float blockCount = Convert.ToSingle(dMarqueeValue / blockSize);
                            for (int i = 0; i < blockCount; i++)
                            {
                                e.Graphics.DrawArc(arcPen, arcRect, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                            }
                        }
                    }
                }
            }
            else if (_ProgressType == ProgressType.Pie)
            {
                // Pie repeats the Arc branches, but uses FillPie over the margin rectangle instead
                // of DrawArc on arcRect. Wedges therefore reach the centre, and L_ArcSize has no
                // effect.
                if (shrinkEnabled)
                {
                    e.Graphics.FillEllipse(shrinkBrush, shrinkRect);
                }
                if (surroundLineEnabled)
                {
                    e.Graphics.DrawEllipse(surroundLinePen, surroundLineRect.X, surroundLineRect.Y, surroundLineRect.Width, surroundLineRect.Height);
                }
                if (_ProgressStyle == ProgressStyle.Continuous)
                {
                    float sliderWidth = Convert.ToSingle(_Value * 3.6);
                    if (sliderWidth > 0)
                    {
                        // Filled wedge starting at the top; value 50 fills the right half.
                        e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270, sliderWidth);
                    }
                }
                else if (_ProgressStyle == ProgressStyle.Blocks)
                {
                    float blockCount = 360 / blockSize;
                    int sliderValue = Convert.ToInt32(blockCount * _Value / 100);
                    for (int i = 0; i < sliderValue; i++)
                    {
                        e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                    }
                }
                else if (_ProgressStyle == ProgressStyle.BlocksToContinuous)
                {
                    float blockCount = 360 / blockSize;
                    if (_Value <= 50)
                    {
                        int sliderValue = Convert.ToInt32(blockCount * _Value * 2 / 100);
                        for (int i = 0; i < sliderValue; i++)
                        {
                            e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                        }
                    }
                    else
                    {
                        int sliderUnValue = Convert.ToInt32(blockCount * (_Value - 50) * 2 / 100);
                        for (int i = sliderUnValue; i < Convert.ToInt32(blockCount); i++)
                        {
                            e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                        }
                        float sliderWidth = (_Value - 50) * 2 * 3.6f;
                        if (sliderWidth > 0)
                        {
                            e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270, sliderWidth);
                        }
                    }
                }
                else if (_ProgressStyle == ProgressStyle.Marquee)
                {
                    if (L_MarqueeType == MarqueeType.SlowInSlowOut)
                    {
                        // Same eased start angle as the Arc version, centred on the top at phase 0
                        // with a 72-degree wedge.
                        if (L_MarqueeStyle == MarqueeStyle.Cross || L_MarqueeStyle == MarqueeStyle.Swing)
                        {
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2 + 270 - swingWidth / 2;
                            e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, Convert.ToSingle(angle), swingWidth);
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Continuous)
                        {
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                            if (!bAcrossed)
                            {
                                e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270, Convert.ToSingle(angle));
                            }
                            else
                            {
                                e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + Convert.ToSingle(angle), Convert.ToSingle(360 - angle));
                            }
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Continuous)
                        {
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                            e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270, Convert.ToSingle(angle));
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Blocks)
                        {
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                            float blockCount = Convert.ToSingle(angle / blockSize);
                            float needCount = 360 / blockSize;
                            if (!bAcrossed)
                            {
                                for (int i = 0; i < blockCount; i++)
                                {
                                    e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                                }
                            }
                            else
                            {
                                for (float i = needCount - 1; i >= blockCount; i--)
                                {
                                    e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                                }
                            }
                        }
                        else
                        {
                            double angle = 360 * (Math.Sin((dMarqueeValue - 90) * Math.PI / 180) + 1) / 2;
                            float blockCount = Convert.ToSingle(angle / blockSize);
                            for (int i = 0; i < blockCount; i++)
                            {
                                e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                            }
                        }
                    }
                    else
                    {
                        if (L_MarqueeStyle == MarqueeStyle.Cross || L_MarqueeStyle == MarqueeStyle.Swing)
                        {
                            // The wedge's start angle comes straight from the tick's constant-step
                            // angle.
                            e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, Convert.ToSingle(dMarqueeValue), swingWidth);
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Continuous)
                        {
                            if (!bAcrossed)
                            {
                                e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270, Convert.ToSingle(dMarqueeValue));
                            }
                            else
                            {
                                e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + Convert.ToSingle(dMarqueeValue), Convert.ToSingle(360 - dMarqueeValue));
                            }
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Continuous)
                        {
                            e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270, Convert.ToSingle(dMarqueeValue));
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Blocks)
                        {
                            float blockCount = Convert.ToSingle(dMarqueeValue / blockSize);
                            float needCount = 360 / blockSize;
                            if (!bAcrossed)
                            {
                                for (int i = 0; i < blockCount; i++)
                                {
                                    e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                                }
                            }
                            else
                            {
                                for (float i = needCount - 1; i >= blockCount; i--)
                                {
                                    e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                                }
                            }
                        }
                        else
                        {
                            float blockCount = Convert.ToSingle(dMarqueeValue / blockSize);
                            for (int i = 0; i < blockCount; i++)
                            {
                                e.Graphics.FillPie(sliderBrush, drawMargin, drawMargin, zoomWidth, zoomHeight, 270 + i * blockSize, blockSize * 2 / 3 > 359 - i * blockSize ? 359 - i * blockSize : blockSize * 2 / 3);
                            }
                        }
                    }
                }
            }
            // The text is centred on the whole control and ignores the margin. It is skipped for
            // Marquee, and because pChangeStyle resets the text setting to None in Unknown mode,
            // it appears only in Known mode.
            if (_ProgressText != ProgressText.None && _ProgressStyle != ProgressStyle.Marquee)
            {
                // Number shows the bare value, such as 42; any other non-None choice appends a
                // percent sign, giving 42%.
                string progress = _ProgressText == ProgressText.Number ? _Value.ToString() : _Value.ToString() + "%";
                SizeF textSize = e.Graphics.MeasureString(progress, Font);
                float x = (Width - textSize.Width) / 2;
                float y = (Height - textSize.Height) / 2;
                // The slider brush is used only when L_TextColor is Color.Empty; the default text
                // color is half-transparent black, not Empty.
                e.Graphics.DrawString(progress, Font, _TextColor == Color.Empty ? sliderBrush : textBrush, x, y);
            }
            // The brushes are created on every paint and released here at the end of it.
            shrinkBrush.Dispose();
            sliderBrush.Dispose();
            textBrush.Dispose();
        }
        /// <summary>
        /// Advances the animation by one step and invalidates; it never draws. It recomputes
        /// zoomWidth, swingWidth and marqueeWidth the same way OnPaint does, so the travel ranges
        /// match what is painted.
        /// </summary>
        private void TTimer_Tick(object sender, EventArgs e)
        {
            float zoomWidth = Width - _DrawMargin * 2;
            float swingWidth = zoomWidth / 5;
            if (_ProgressType != ProgressType.Bar)
            {
                swingWidth = 72;
            }
            float marqueeWidth = 0;
            if (L_MarqueeStyle == MarqueeStyle.Swing)
                marqueeWidth = zoomWidth - swingWidth;
            else if (L_MarqueeStyle == MarqueeStyle.Cross)
                marqueeWidth = zoomWidth + swingWidth;
            else
                marqueeWidth = zoomWidth;
            // Ticks per sweep; 1000 ms / 10 ms gives 100. SlowInSlowOut steps the phase by 180 /
            // 100 = 1.8 degrees, so phase 0 to 180 takes about L_MarqueeTime at the timer's actual
            // rate. The property is read on every tick, so a change takes effect immediately.
            double tickCount = Convert.ToDouble(L_MarqueeTime) / tTimer.Interval;
            double pulseWidth = 180 / tickCount;
            // Even uses a constant step in drawing units instead: marqueeWidth / tickCount pixels
            // for Bar (160 / 100 = 1.6 px), or 360 / tickCount degrees for Arc and Pie (3.6).
            if (L_MarqueeType == MarqueeType.Even)
            {
                if (_ProgressType == ProgressType.Bar)
                {
                    pulseWidth = marqueeWidth / tickCount;
                }
                else
                {
                    pulseWidth = 360 / tickCount;
                }
            }
            // Phase at which a SlowInSlowOut cycle ends. It is 360 for Swing and the Reciprocation
            // styles, which go out and back in one cycle, and 180 for one-way styles, which
            // restart from 0 with bAcrossed flipped.
            double MarqueeMaxWidth = 180;
            if (L_MarqueeStyle == MarqueeStyle.Swing || L_MarqueeStyle == MarqueeStyle.Reciprocation_Blocks || L_MarqueeStyle == MarqueeStyle.Reciprocation_Continuous) MarqueeMaxWidth = 360;
            if (_ProgressType == ProgressType.Bar)
            {
                if (_ProgressStyle == ProgressStyle.Marquee)
                {
                    if (L_MarqueeType == MarqueeType.SlowInSlowOut)
                    {
                        // The limit is checked before the step is added, so the phase can
                        // overshoot by one step; after a reset, the first drawn phase is one step
                        // past 0.
                        if (dMarqueeValue > MarqueeMaxWidth)
                        {
                            bAcrossed = !bAcrossed;
                            dMarqueeValue = 0;
                        }
                        dMarqueeValue = dMarqueeValue + pulseWidth;
                        Invalidate();
                    }
                    else
                    {
                        // Cross wraps from past the end back to -swingWidth, so the slider
                        // re-enters from fully off the left edge.
                        if (L_MarqueeStyle == MarqueeStyle.Cross)
                        {
                            bToRight = true;
                            if (dMarqueeValue > marqueeWidth) dMarqueeValue = -swingWidth;
                        }
                        else if (L_MarqueeStyle == MarqueeStyle.Across_Blocks || L_MarqueeStyle == MarqueeStyle.Across_Continuous)
                        {
                            bToRight = true;
                            // Across styles restart at 0 and flip bAcrossed, so passes alternate
                            // between filling and emptying.
                            if (dMarqueeValue > marqueeWidth)
                            {
                                bAcrossed = !bAcrossed;
                                dMarqueeValue = 0;
                            }
                        }
                        else
                        {
                            // Swing and the Reciprocation styles bounce. The direction flips once
                            // the offset passes either end, so it can overshoot by one step before
                            // turning.
                            if (dMarqueeValue > marqueeWidth) bToRight = false;
                            if (dMarqueeValue < 0) bToRight = true;
                        }
                        dMarqueeValue = bToRight ? (dMarqueeValue + pulseWidth) : (dMarqueeValue - pulseWidth);
                        Invalidate();
                    }
                }
                else
                {
                    // Helical scroll: the offset steps down one pixel per tick from 0 and returns
                    // to 0 after passing -L_BlockSize. A positive value left over from a Marquee
                    // run is cleared first.
                    if (dMarqueeValue > 0) dMarqueeValue = 0;
                    dMarqueeValue--;
                    if (dMarqueeValue < -_BlockSize) dMarqueeValue = 0;
                    Invalidate();
                }
            }
            else if (_ProgressType == ProgressType.Arc || _ProgressType == ProgressType.Pie)
            {
                // Arc and Pie use the same eased phase scheme as the bar; for Even, pulseWidth is
                // already in degrees.
                if (L_MarqueeType == MarqueeType.SlowInSlowOut)
                {
                    if (dMarqueeValue > MarqueeMaxWidth)
                    {
                        bAcrossed = !bAcrossed;
                        dMarqueeValue = 0;
                    }
                    dMarqueeValue = dMarqueeValue + pulseWidth;
                    Invalidate();
                }
                else
                {
                    if (L_MarqueeStyle == MarqueeStyle.Cross)
                    {
                        bToRight = true;
                        // Even Cross wraps the start angle at 360, giving continuous clockwise
                        // turns.
                        if (dMarqueeValue > 360) dMarqueeValue = 0;
                    }
                    else if (L_MarqueeStyle == MarqueeStyle.Across_Blocks || L_MarqueeStyle == MarqueeStyle.Across_Continuous)
                    {
                        bToRight = true;
                        if (dMarqueeValue > 360)
                        {
                            bAcrossed = !bAcrossed;
                            dMarqueeValue = 0;
                        }
                    }
                    else if (L_MarqueeStyle == MarqueeStyle.Reciprocation_Blocks || L_MarqueeStyle == MarqueeStyle.Reciprocation_Continuous)
                    {
                        // The Reciprocation styles bounce the angle between 0 and 360, so the arc
                        // or wedge grows to a full circle and shrinks back.
                        if (dMarqueeValue > 360) bToRight = false;
                        if (dMarqueeValue < 0) bToRight = true;
                    }
                    else
                    {
                        // Swing bounces the start angle between -126 and 234 when swingWidth is
                        // 72. The arc's centre thus travels from the top all the way round to the
                        // top and back.
                        if (dMarqueeValue > 270 - swingWidth / 2) bToRight = false;
                        if (dMarqueeValue < -90 - swingWidth / 2) bToRight = true;
                    }
                    dMarqueeValue = bToRight ? dMarqueeValue + pulseWidth : dMarqueeValue - pulseWidth;
                    Invalidate();
                }
            }
        }
    }
}
