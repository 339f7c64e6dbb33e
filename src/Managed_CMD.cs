/*
 * Defines enums and value types laid out for exchange with native code. Marshaling attributes fix
 * the sizes of strings and arrays so that each struct has a known native shape. The types only
 * carry data and numeric codes.
 */
using System.Runtime.InteropServices;
namespace ObriRa.Common
{
    public enum MoveType
    {
        Forward,
        Backward,
        /// <summary>
        /// Implicit values run from 0 to 5 in declaration order, so Zreo is 2. Inserting or
        /// reordering members shifts every number after it.
        /// </summary>
        Zreo,
        Stop,
        AbsoluteMove,
        RelativeMove
    }

    /// <summary>
    /// 字符串对齐参数
    /// </summary>
    public struct StringVar
    {
        /// <summary>
        /// Marshaled as an inline buffer of 1024 characters that includes the null terminator, so
        /// at most 1023 characters reach native code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string strTemp;
    }

    /// <summary>
    ///变量对齐参数
    /// </summary>
    public struct StringAlias
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string strTemp;
    }

    /// <summary>
    /// 喷印参数信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PRN_INFO
    {
        public int XPDI;
        public int YPDI;
        public float Width;
        public float Height;
        public int PasssNumber;
        public int Channel;
        public int Colorbits;
    }

    /// <summary>
    /// 喷头条纹信息
    /// </summary>
    public struct SPrayPositionInfo
    {
        public double xPosition;
        /// <summary>
        /// Marshaled inline as four doubles between xPosition and zPosition, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public double[] yPosition;
        public double zPosition;
    }


    /// <summary>
    /// 打印状态参数
    /// </summary>
    public struct StateInfo
    {
        public int ActionCode;
        public int StateCode;
        public int ErrorCode;
        public string Message;
        public string ErrorCodeID;
    }

    public enum EHotKey : int
    {
        /// <summary>
        /// Up, Right and Down follow as 38, 39 and 40, which match the Windows virtual-key codes
        /// for the arrow keys.
        /// </summary>
        Left = 37,
        Up,
        Right,
        Down
    }

    public enum DOT_TYPE : int
    {
        /// <summary>
        /// Values are set explicitly, so reordering members keeps each numeric code unchanged.
        /// </summary>
        L_M_S = 0,
        L_L_L = 1,
        M_M_M = 2,
        S_S_S = 3,
        L_M_M = 4,
        L_S_S = 5,
        M_M_S = 6,
        M_S_S = 7,
        L_M_N = 8,
        L_N_N = 9,
        L_S_M = 10
    }
}
