/*
 * Holds one 1 MiB block of image bytes marshaled inline. The constructor allocates exactly the
 * 1048576 bytes SizeConst needs, because a default struct leaves pData null.
 */
using System.Runtime.InteropServices;

namespace ObriRa.Common
{
    /// <summary>
    /// 打印图片数据结构体
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential)]
    public struct PrnBlockFrame
    {
        /// <summary>
        /// 图片BGR消息
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1048576)]
        public byte[] pData;
        public PrnBlockFrame(string s)
        {
            pData = new byte[1048576];
        }
    }
}
