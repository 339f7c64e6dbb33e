using System;
using System.Runtime.InteropServices;

namespace ObriRa.Common
{
     /// <summary>
    /// Packdev反回的头消息
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    [Serializable]
    public struct RIPHEADER
    {
         /// <summary>
        /// 多通道字符串后缀
        /// </summary>
         public uint Singature { get; set; }
        /// <summary>
        /// X分辨率
        /// </summary>
         public int XDPI { get; set; }
        /// <summary>
        /// Y分辨率
        /// </summary>
         public int YDPI { get; set; }
        /// <summary>
        /// 每个通道每行像素字节数
        /// </summary>
         public int BytesPerLine { get; set; }
        /// <summary>
        /// 图片高度
        /// </summary>
         public int Height { get; set; }
        /// <summary>
        /// 图片宽度
        /// </summary>
         public int Width { get; set; }
        /// <summary>
        /// 总完成页码
        /// </summary>
         public int TotalFinishPage { get; set; }
        /// <summary>
        /// 通道数
        /// </summary>
        public int Colors { get; set; }
        /// <summary>
        /// 颜色位数
        /// </summary>
        public int ColorBits { get; set; }
        /// <summary>
        /// 默认页面 
        /// </summary>
        public int FinishedPage { get; set; }
        /// <summary>
        /// Under sequential layout, the hidden backing fields of these auto-properties follow
        /// declaration order. Twelve 4-byte values make a 48-byte header, and reordering properties
        /// changes which value lands where.
        /// </summary>
        public int VsdMode { get; set; }
        /// <summary>
        /// 保留
        /// </summary>
        public int Reserved2 { get; set; }
    }

}
