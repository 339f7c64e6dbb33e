/*
 * Sequential, ANSI-layout struct of UV lamp offsets and direction enables passed to the driver.
 * The I1 attribute marshals each bool as one byte instead of the default four-byte BOOL.
 */
using System.Runtime.InteropServices;

namespace ObriRa.Common
{
    /// <summary>
    /// 传给驱动的数据
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct UVLAMPINFO
    {
        /// <summary>
        /// X方向偏移地址
        /// </summary>
        public float OffsetPos;
        /// <summary>
        /// X方向二次偏移地址
        /// </summary>
        public float AddOffsetPos_X;
        /// <summary>
        /// Y方向二次偏移地址
        /// </summary>
        public float AddOffsetPos_Y;
        /// <summary>
        /// 前相位于打印方向相同
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]public bool forwardEnable;
        /// <summary>
        /// 后相位于打印方向不相同
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]public bool backwardEnable;
        /// <summary>
        /// Every field is set to zero or false, whatever the argument.
        /// </summary>
        public UVLAMPINFO(bool flag)
        {
            this.OffsetPos = 0f;
            this.AddOffsetPos_X = 0f;
            this.AddOffsetPos_Y = 0f;
            this.forwardEnable = false;
            this.backwardEnable = false;
        }
    }
}
