/*
 * Checks that DirectoryRecord, given a folder through Info, lists its visible subfolders as child
 * records and its files, and yields an empty list when the folder is missing or was never set.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 9: browsing folders in a tree.
    /// </summary>
    public class DirectoryRecordTests
    {
        [Fact]
        public void Directories_ListsVisibleSubfolders_AndFilesListsFiles()
        {
            // A random folder name gives each run a fresh tree, so only the entries made below are
            // present.
            DirectoryInfo root = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "tree-" + Path.GetRandomFileName()));
            root.CreateSubdirectory("jobs").CreateSubdirectory("inner");
            root.CreateSubdirectory("done");
            DirectoryInfo hidden = root.CreateSubdirectory(".hidden");
            // Only the Hidden attribute marks this folder, and the test expects Directories to
            // leave it out.
            hidden.Attributes |= FileAttributes.Hidden;
            File.WriteAllText(Path.Combine(root.FullName, "a.prn"), "");

            DirectoryRecord record = new DirectoryRecord { ItemName = root.Name, Info = root };

            // Only the two visible top-level folders appear; inner sits under jobs and is not
            // listed at this level.
            Assert.Equal(new[] { "done", "jobs" }, record.Directories.Select(d => d.Info.Name).OrderBy(n => n));
            Assert.Equal(2, record.Directories.Count());
            Assert.Equal(new[] { "a.prn" }, record.Files.Select(f => f.Name));
            // A folder that does not exist and a record with no Info both give an empty list
            // rather than an exception.
            Assert.Empty(new DirectoryRecord { Info = new DirectoryInfo(root.FullName + "-missing") }.Directories);
            Assert.Empty(new DirectoryRecord().Directories);
        }
    }
}
