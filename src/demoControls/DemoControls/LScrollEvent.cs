/*
 * Event data carrying two float positions of a scroll bar, the slider's and the displayed
 * content's, each relative to the maximum scrollable distance.
 */
using System;

namespace DemoControls
{
    /// <summary>
    /// 滚动条事件参数
    /// </summary>
    public class LScrollEventArgs : EventArgs
    {
        public LScrollEventArgs(float sliderPosition, float showPosition)
        {
            SliderPosition = sliderPosition;
            ShowPosition = showPosition;
        }

        /// <summary>
        /// 滑块“拖动到底部距离”与“最大可滚动距离”的百分比
        /// </summary>
        public float SliderPosition { get; set; }

        /// <summary>
        /// 显示器“滚动距离”与“最大可滚动距离”的百分比
        /// </summary>
        public float ShowPosition { get; set; }
    }
}
