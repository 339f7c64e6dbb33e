/*
 * Holds two lists of ten log file names, laid out inline for native marshaling. The constructor
 * allocates both arrays and leaves their elements at default.
 */
using System.Runtime.InteropServices;


namespace ObriRa.Common
{
    public struct LogFileAllNames
    {

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public StringVar[] mainLogNames;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public StringVar[] updaterLogNames;

        public LogFileAllNames(string t)
        {
            mainLogNames = new StringVar[10];
            updaterLogNames = new StringVar[10];
        }
    }
}
