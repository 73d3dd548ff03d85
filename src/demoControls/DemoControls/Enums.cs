namespace DemoControls
{
    /// <summary>
    /// 进度条模式
    /// </summary>
    public enum ProgressMode
    {
        /// <summary>
        /// 进度已知
        /// </summary>
        Known,
        /// <summary>
        /// 进度未知
        /// </summary>
        Unknown
    }

    /// <summary>
    /// 进度条样式
    /// </summary>
    public enum ProgressStyle
    {
        /// <summary>
        /// 连续
        /// </summary>
        Continuous,
        /// <summary>
        /// 块状
        /// </summary>
        Blocks,
        /// <summary>
        /// 螺旋
        /// </summary>
        Helical,
        /// <summary>
        /// 块状到连续
        /// </summary>
        BlocksToContinuous,
        /// <summary>
        /// 跑马灯
        /// </summary>
        Marquee
    }

    /// <summary>
    /// 进度条类型
    /// </summary>
    public enum ProgressType
    {
        /// <summary>
        /// 条状
        /// </summary>
        Bar,
        /// <summary>
        /// 圆环
        /// </summary>
        Arc,
        /// <summary>
        /// 饼状
        /// </summary>
        Pie
    }

    /// <summary>
    /// 进度文本
    /// </summary>
    public enum ProgressText
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 数字
        /// </summary>
        Number,
        /// <summary>
        /// 百分比
        /// </summary>
        Percent
    }

    /// <summary>
    /// Marquee时滑块摆动样式
    /// </summary>
    public enum MarqueeStyle
    {
        /// <summary>
        /// 左右摆动
        /// </summary>
        Swing,
        /// <summary>
        /// 穿过
        /// </summary>
        Cross,
        /// <summary>
        /// 连续跨越
        /// </summary>
        Across_Continuous,
        /// <summary>
        /// 块状跨越
        /// </summary>
        Across_Blocks,
        /// <summary>
        /// 连续往复
        /// </summary>
        Reciprocation_Continuous,
        /// <summary>
        /// 块状往复
        /// </summary>
        Reciprocation_Blocks
    }

    /// <summary>
    /// Marquee时滑块运动类型
    /// </summary>
    public enum MarqueeType
    {
        /// <summary>
        /// 缓入缓出
        /// </summary>
        SlowInSlowOut,
        /// <summary>
        /// 匀速
        /// </summary>
        Even
    }
}
