/*
 * Sent and fed-back positions for the X, Y and Z axes in a native-marshaling layout, with ten
 * reserved integers inline. The constructor zeroes every field and allocates Reserved, which a
 * default struct leaves null.
 */
using System.Runtime.InteropServices;

namespace ObriRa.Common
{
    public struct MOVE_INFO
    {
        public int Send_X;//无效值　-1
        public int Feedback_X;//无效值　-1
        public int Send_Y;//无效值　-1
        public int Feedback_Y;//无效值　-1
        public int Send_Z;//无效值　-1
        public int Feedback_Z;//无效值　-1
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public int[] Reserved;
        public MOVE_INFO(string t)
        {
            Send_X = 0;
            Feedback_X = 0;
            Send_Y = 0;
            Feedback_Y = 0;
            Send_Z = 0;
            Feedback_Z = 0;
            Reserved = new int[10];
        }
    }
}
