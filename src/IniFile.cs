/*
 * Reads and writes one INI file through the Windows profile API, with the path fixed at
 * construction. Reads write the default back when a key comes back empty, so reading can also
 * create entries.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ObriRa.Common
{
    public class IniFile
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string Section, string Key, string Def, StringBuilder ReturnedString, int nSize, string FilePath);

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string Section, string Key, string Val, string FilePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(string Section, string Key, int Def, string FilePath);

        [DllImport("kernel32")]
        private static extern int WritePrivateProfileStruct(string Section, string Key, IntPtr lpStruct, uint uSize, string FilePath);

        string path;
        public IniFile(string iniPath = null)
        {
            // A null path means NPrintMon.ini. A path containing a colon is used as given, and any
            // other path is placed under the current working directory, which isn't always the
            // program's folder.
            if (iniPath == null)
            {
                path = Environment.CurrentDirectory + "\\NPrintMon.ini";
            }
            else if (iniPath.Contains(':'))
            {
                path = iniPath;
            }
            else
            {
                path = Environment.CurrentDirectory + "\\" + iniPath;
            }
        }

        #region Int
        public int GetInt(string Section, string Key, int Def = 0)
        {
            // Values longer than 255 characters are cut to fit this buffer.
            StringBuilder sb = new StringBuilder(256);
            // The API returns 0 both for a missing key and for an empty value. Either way the
            // default is written in its place; for example, a missing key with Def 5 stores "5"
            // and returns 5.
            if (GetPrivateProfileString(Section, Key, "", sb, sb.Capacity, path) == 0)
            {
                WritePrivateProfileString(Section, Key, Def.ToString(), path);
                return Def;
            }
            // A value that can't be parsed, such as "abc", makes TryParse set Def to 0. So 0 is
            // returned, not the caller's default.
            int.TryParse(sb.ToString(), out Def);
            return Def;
        }

        public void SetInt(string Section, string Key, int Val)
        {
            WritePrivateProfileString(Section, Key, Val.ToString(), path);
        }
        #endregion

        #region string
        public string GetString(string Section, string Key, string Def = "")
        {
            StringBuilder sb = new StringBuilder(256);
            if (GetPrivateProfileString(Section, Key, "", sb, sb.Capacity, path) == 0)
            {
                WritePrivateProfileString(Section, Key, Def, path);
                return Def;
            }
            return sb.ToString();
        }

        public void SetString(string Section, string Key, string Val)
        {
            WritePrivateProfileString(Section, Key, Val, path);
        }
        #endregion
        /// <summary>
        /// 删除Key
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        public void RemoveKey(string Section, string Key)
        {
            // A null value makes the API delete just this key.
            WritePrivateProfileString(Section, Key, null, path);
        }

        /// <summary>
        /// 删除节Section
        /// </summary>
        /// <param name="Section"></param>
        public void RemoveSection(string Section)
        {
            // A null key makes the API remove the whole section.
            WritePrivateProfileStruct(Section, null, IntPtr.Zero, 0, path);
        }
    }
}
