/*
 * A tree node for browsing folders. It wraps a DirectoryInfo, exposes a display name and an
 * expanded flag that report changes through CallBack, and builds its files and child nodes only
 * when they are read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace ObriRa.Common
{
    public class DirectoryRecord : NotifyHelper
    {
        public ObservableCollection<DirectoryRecord> DirectoryData = new ObservableCollection<DirectoryRecord>();
        private string m_ItemName = "";
        public string ItemName
        {
            set
            {
                m_ItemName = value;
                CallBack("ItemName");
            }
            get
            {
                return m_ItemName;
            }
        }

        public System.IO.DirectoryInfo Info { get; set; }

        public IEnumerable<FileInfo> Files
        {
            get
            {
                // Info must be set before reading Files, and each read lists the folder again.
                return Info.GetFiles();
            }
        }

        private bool isExpand = false;
        public bool IsExpand
        {
            set
            {
                isExpand = value;
                CallBack("IsExpand");
            }

            get
            {
                return isExpand;
            }
        }

        /// <summary>
        /// Each read refills the same collection with the current subfolders.
        /// </summary>
        public IEnumerable<DirectoryRecord> Directories
        {
            get
            {
                if (Info != null && Info.Exists)
                {
                    DirectoryInfo[] infos = Info.GetDirectories("*", SearchOption.TopDirectoryOnly);
                    // The same collection is cleared and refilled, so bound views see a reset
                    // followed by one addition per subfolder. Each read makes new child nodes,
                    // which start collapsed with an empty ItemName.
                    DirectoryData.Clear();
                    foreach (DirectoryInfo info in infos)
                    {
                        // The attributes of the folder path are read through FileInfo, and hidden
                        // subfolders are left out.
                        if ((new FileInfo(info.FullName).Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                        {
                            DirectoryData.Add(new DirectoryRecord { ItemName = "", Info = info });
                        }
                    }
                    return DirectoryData;
                }
                else return DirectoryData;
            }
        }
    }
}
