/*
 * Renders a print file to its preview bitmap and checks the bitmap's header and size. Then runs
 * the .cache staleness check in a separate AppDomain whose program folder is a temporary copy. In
 * that domain IsPreviewExpired is true until SetPreviewDate stamps the file, and it becomes true
 * again once the print file's write time moves. DataToBmp_SDK fails there because the renderer
 * library was left out of the copy.
 */
using System;
using System.IO;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Jobs 3 and 4: a print file's preview bitmap, and the .cache INI that tells when it is stale.
    /// </summary>
    public class PreviewTests
    {
        [Fact]
        public void Preview_IsRenderedAtItsFlatPath_AsWideAndHighAsTheHeader()
        {
            string prn = PrintFileTests.MakePrintFile("preview.prn", 4, 2, 25, 100, 30, 25 * 30 * 4);
            string bmp = CommonFunc.GetPreviewBmpPath(@"C:\a&b\x&$.prn");
            // Each backslash becomes "&$" and each "&" is doubled, so C:\a&b\x&$.prn flattens to
            // C&$a&&b&$x&&$.prn with no ':' left; ".all.bmp" is then appended.
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + @"Preview\C&$a&&b&$x&&$.prn.all.bmp", bmp);
            // A null path gives an empty string instead of throwing.
            Assert.Equal("", CommonFunc.GetPreviewBmpPath(null));

            // The Preview folder must exist before the bitmap can be written into it.
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Preview");
            Assert.Equal(0, CommonFunc.DataToBmp_SDK(prn, bmp));

            // The file is read with '/' separators in place of the '\' in the returned path.
            byte[] bytes = File.ReadAllBytes(bmp.Replace('\\', '/'));
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bytes, 0, 2));
            // Width 100 at 24 bits gives rows of 100 * 3 = 300 bytes, already a multiple of 4, so
            // 30 rows after the 54-byte headers make 9054 bytes.
            Assert.Equal(100, BitConverter.ToInt32(bytes, 18));
            Assert.Equal(30, BitConverter.ToInt32(bytes, 22));
            Assert.Equal(24, BitConverter.ToInt16(bytes, 28));
            Assert.Equal(54 + 300 * 30, bytes.Length);
            // A missing print file gives a nonzero result.
            Assert.NotEqual(0, CommonFunc.DataToBmp_SDK(prn + ".missing", bmp));
        }

        /// <summary>
        /// Runs in a domain whose program folder holds ':' and has no preview renderer beside the
        /// library; the current folder is another.
        /// </summary>
        static void InProgramFolder()
        {
            // The print file path arrives through the domain's data, because the callback takes no
            // arguments.
            string prn = (string)AppDomain.CurrentDomain.GetData("prn");
            string steps = CommonFunc.IsPreviewExpired(prn) + " ";
            CommonFunc.SetPreviewDate(prn);
            steps += CommonFunc.IsPreviewExpired(prn) + " ";
            // Moving the write time a minute later must make the stamped cache stale again.
            File.SetLastWriteTime(prn, File.GetLastWriteTime(prn).AddMinutes(1));
            steps += CommonFunc.IsPreviewExpired(prn) + " ";
            // With no renderer library in this program folder, the call returns a nonzero code
            // instead of throwing.
            steps += CommonFunc.DataToBmp_SDK(prn, CommonFunc.GetPreviewBmpPath(prn));
            AppDomain.CurrentDomain.SetData("steps", steps);
        }

        [Fact]
        public void PreviewCache_IsStaleUntilStamped_AndAgainOnceTheFileChanges()
        {
            string program = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "C:")).FullName;
            Directory.CreateDirectory(Path.Combine(program, "Preview"));
            // Copies everything in the test's program folder except the preview renderer, so the
            // new domain loads the same assemblies and config without it.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                if (!file.EndsWith("libPreviewFunc-x64.so"))
                {
                    File.Copy(file, Path.Combine(program, Path.GetFileName(file)));
                }
            }
            Directory.CreateDirectory(Path.Combine(program, "jobs"));
            File.WriteAllBytes(Path.Combine(program, "jobs", "a.prn"), new byte[48]);

            // The trailing '/' makes ApplicationBase a folder path, so BaseDirectory + "Preview"
            // lands inside it.
            AppDomain domain = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = program + "/" });
            string current = Environment.CurrentDirectory;
            try
            {
                // The current folder is set to the parent, so a cache or log written relative to
                // it would miss the program folder.
                Environment.CurrentDirectory = Path.GetDirectoryName(program);
                domain.SetData("prn", Path.Combine(program, "jobs", "a.prn").Replace('/', '\\'));
                domain.DoCallBack(InProgramFolder);
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }

            // True before stamping, False after it, True once the file changed, then -99 from the
            // render.
            Assert.Equal("True False True -99", domain.GetData("steps"));
            AppDomain.Unload(domain);
            // SetPreviewDate wrote exactly one .cache file into the copied program folder's
            // Preview.
            Assert.Single(Directory.GetFiles(Path.Combine(program, "Preview"), "*.cache"));
            // The failed render is logged to Error.log in the copied program folder.
            Assert.Contains("SDK异常", File.ReadAllText(Path.Combine(program, "Log", "Error.log")));
        }
    }
}
