/*
 * Holds a board's licence check result in a fixed native layout, for passing across interop. The
 * flag is one byte, each text field is an inline 260-character buffer, and the float is stored as
 * is.
 */
using System.Runtime.InteropServices;

namespace ObriRa.Common
{
    public struct BOARD_ENCRYPTION
    {
        /// <summary>
        /// I1 marshals the bool as a single byte instead of the default four-byte Windows BOOL,
        /// which keeps the layout of the fields after it.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Expired;  // FALSE == SUCCESS, TRUE == FAILURE
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string BoardID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string CurrentTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string ProductTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string ExpiredTime;
        public float UsedTime; // 无效值　为负数
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string ProfileName;

        /// <summary>
        /// The string parameter is never read; it only gives the struct a constructor, so that
        /// every string starts empty and Expired starts as failure.
        /// </summary>
        public BOARD_ENCRYPTION(string t)
        {
            Expired = true;  // FALSE == SUCCESS, TRUE == FAILURE
            BoardID = string.Empty;
            CurrentTime = string.Empty;
            ProductTime = string.Empty;
            ExpiredTime = string.Empty;
            UsedTime = 0; // 无效值　为负数
            ProfileName = string.Empty;
        }
    }
}
