using System;
using System.Runtime.InteropServices;

namespace ObriRa.Common
{
    /// <summary>
    /// 传给驱动的数据
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PRINT_INFO 
    {
        /// <summary>
        /// 文件路径
        /// </summary>
       [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Path;
        /// <summary>
        /// 位置X
        /// </summary>
        public float PrintLocation_X;
        /// <summary>
        /// 位置Y
        /// </summary>
        public float PrintLocation_Y;
        /// <summary>
        /// 位置Z
        /// </summary>
        public float PrintLocation_Z;
        /// <summary>
        /// 方向 0TOP_TO_BOTTOM 1 BOTTOM_TO_TOP
        /// </summary>
        public int PrintDirction;
        /// <summary>
        /// 范围
        /// </summary>
        public bool Range;
        /// <summary>
        /// 左边位置
        /// </summary>
        public float Left;
        /// <summary>
        /// 右边位置
        /// </summary>
        public float Right;
        /// <summary>
        /// 上边位置
        /// </summary>
        public float Top;
        /// <summary>
        /// 下边位置
        /// </summary>
        public float Bottom;
        /// <summary>
        /// 镜像
        /// </summary>
        public bool Mirror;
        /// <summary>
        /// 翻转
        /// </summary>
        public bool Reflect;
        /// <summary>
        /// 打印道数
        /// </summary>
        public int MultiplePass;
        /// <summary>
        /// No bool field here carries a MarshalAs attribute, so each is marshaled as a 4-byte Win32
        /// BOOL, and the matching native fields must be 4 bytes wide.
        /// </summary>
        public bool DirectXDPI; 
        /// <summary>
        /// 启动起始灯条
        /// </summary>
        public bool BeginBar;
        /// <summary>
        /// 起始保护位置
        /// </summary>
        public float BeginBarOffset;

        /// <summary>
        /// 启动结束灯条
        /// </summary>
        public bool EndBar;
        /// <summary>
        /// 结束保护位置
        /// </summary>
        public float EndBarOffset;
        /// <summary>
        /// 灯条宽度
        /// </summary>
        public float FlashBarWidth;
        /// <summary>
        /// 灯条密度
        /// </summary>
        public int FlashBarRatio;
        /// <summary>
        /// 灯条类型
        /// </summary>
        public int FlashBarType;
        /// <summary>
        /// 拼版宽度块数
        /// </summary>
        public int PhotocomposeWidthBlockNumber;
        /// <summary>
        /// 水平增置
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string HorizontalSpacing;
        /// <summary>
        /// 垂直分块 否则就是垂直拼排
        /// </summary>
        public bool VerticalBlock; 
        /// <summary>
        /// 拼版高度
        /// </summary>
        public float PhotocomposeHeight;
        /// <summary>
        /// 垂直增置
        /// </summary>
       [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string VerticalSpacing;
        public int MaskRatio;
        /// <summary>
        /// 扫描速度
        /// </summary>
        public int ScanSpeedLevel;
        public int RecoverPrintPass;
        public int AdjustDotMode;
        /// <summary>
        /// 白墨出墨模式
        /// </summary>
        public int m_WhitePrintMode;
        /// <summary>
        /// 白墨需要重叠次数
        /// </summary>
        public int m_OverlapWhiteNumber;
        /// <summary>
        /// 油墨需要重叠次数
        /// </summary>
        public int m_OverlapOilNumber;
        /// <summary>
        /// 白墨百分比
        /// </summary>
        public float m_WhiteRatio;
        /// <summary>
        /// 油墨百分比
        /// </summary>
        public float m_OilRatio;
        /// <summary>
        /// 0为全部处理,非0为只处理加白
        /// </summary>
        public int m_OnlySelfAddWhite; 
        /// <summary>
        /// 0 加白模式(传过来的数据),1为自打加白
        /// </summary>
        public int m_AddWhiteMode;
        /// <summary>
        /// 0为使用位图宽度,PHOTOCOMPOSE_HEIGHT为使用拼版高度
        /// 将加白分为左边和右边的区域进行处理
        /// </summary>
        public int m_AutoAddWhite;
        /// <summary>
        /// 图片边缘
        /// </summary>
        public float m_AddWhiteEdge;
        /// <summary>
        /// 加白通道*
        /// </summary>
        public int m_AddWhiteChannel;
        /// <summary>
        /// 加油通道
        /// </summary>
        public int m_AddOilChannel;
        /// <summary>
        /// This C# version forbids parameterless struct constructors, so the string argument is
        /// what gives the driver defaults. For example, default(PRINT_INFO) leaves MultiplePass at
        /// 0 and FlashBarRatio at 0 instead of 1 and 100. Every field must be assigned before
        /// returning.
        /// </summary>
        public PRINT_INFO(string path)
        {
            // Under sequential ANSI layout, field order and types must match the driver's
            // structure exactly. Inserting or reordering a field shifts every later offset. A Path
            // longer than 259 characters is cut to fit the 260-byte buffer.
            this.Path = path;
            this.PrintLocation_X = 0;
            this.PrintLocation_Y = 0;
            this.PrintLocation_Z = 0;
            this.PrintDirction = 0;
            this.Range = false;
            this.Left = 0;
            this.Right = 0;
            this.Top = 0;
            this.Bottom = 0;
            this.Mirror = false;
            this.Reflect = false;
            // One pass by default; zero is what default(PRINT_INFO) would send.
            this.MultiplePass = 1;
            this.DirectXDPI = false;
            this.BeginBar = false;
            this.BeginBarOffset = 0;
            this.EndBar = false;
            this.EndBarOffset = 0;
            // The flash bar starts 10 wide at ratio 100 even though both bars are off, so enabling
            // a bar alone gives usable values.
            this.FlashBarWidth = 10f;
            this.FlashBarRatio = 100;
            this.FlashBarType = 0;
            this.PhotocomposeWidthBlockNumber = 0;
            // The spacings are sent as text, not numbers, each in a fixed 260-byte ANSI field.
            // Longer text is cut to 259 characters.
            this.HorizontalSpacing = "0";
            // True selects vertical blocking; false selects vertical imposition.
            this.VerticalBlock = true;
            this.VerticalSpacing = "0";
            this.PhotocomposeHeight = 0f;
            this.MaskRatio = 0;
            this.ScanSpeedLevel = 0;
            // RecoverPrintPass starts at -1, the only negative default in this struct.
            this.RecoverPrintPass = -1;
            this.AdjustDotMode = 0;
            this.m_WhitePrintMode = 0;
            this.m_OverlapWhiteNumber = 0;
            this.m_OverlapOilNumber = 0;
            this.m_WhiteRatio = 0f;
            this.m_OilRatio = 0f;
            this.m_OnlySelfAddWhite = 0;
            this.m_AddWhiteMode = 0;
            this.m_AutoAddWhite = 0;
            this.m_AddWhiteEdge = 0f;
            this.m_AddWhiteChannel = 0;
            this.m_AddOilChannel = 0;
        }
    }
}
