/*
 * Groups version values for the main board, updater, FPGAs and other boards in a layout for native
 * marshaling. The three per-unit groups are inline fixed arrays of four entries.
 */
using System.Runtime.InteropServices;

namespace ObriRa.Common
{
    public struct HardWareVersionInfo
    {
        public StringAlias apsMainVer;

        public StringAlias apsUpdaterVer;

        public StringAlias mainFpgaVer;

        /// <summary>
        /// ByValArray with SizeConst 4 places four elements inline in the native layout, with no
        /// pointer to a separate block.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public StringAlias[] switchFpgaVer;

        public StringAlias cleanBoardVer;

        public StringAlias keyBoardVer;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public StringAlias[] sprayBoardFpgaVer;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public StringAlias[] sprayBoardMcuVer;

        public StringAlias CDKeyInfo;

        public StringAlias WaveformInfo;

        /// <summary>
        /// A default struct leaves the three arrays null, so this constructor allocates each with
        /// four elements. The string parameter is never read.
        /// </summary>
        public HardWareVersionInfo(string t)
        {
            apsMainVer = default(StringAlias);
            apsUpdaterVer = default(StringAlias);
            mainFpgaVer = default(StringAlias);
            cleanBoardVer = default(StringAlias);
            keyBoardVer = default(StringAlias);
            switchFpgaVer = new StringAlias[4];
            sprayBoardFpgaVer = new StringAlias[4];
            sprayBoardMcuVer = new StringAlias[4];
            for (int i = 0; i < 4; i++)
            {
                switchFpgaVer[i] = default(StringAlias);
                sprayBoardFpgaVer[i] = default(StringAlias);
                sprayBoardMcuVer[i] = default(StringAlias);
            }
            CDKeyInfo = default(StringAlias);
            WaveformInfo = default(StringAlias);
        }

    }
}
