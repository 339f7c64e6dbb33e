/*
 * Builds print files of a 48-byte RIP header followed by zeroed data, then checks the header
 * repair and the length checks. MakePrintFile writes the bytes first and stamps the header through
 * writeRipHeader, so the test sets the header fields and can make the data length fit the header
 * or miss it. AdjustFileSize and GetPrnBitSize compare the file length with 48 + BytesPerLine ×
 * Height × Colors.
 */
using System.IO;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Jobs 1 and 2: fixing a print file's RIP header and checking that the file is complete.
    /// </summary>
    public class PrintFileTests
    {
        /// <summary>
        /// Writes a print file of header plus dataLength bytes and stamps the header through the
        /// library, as the RIP does.
        /// </summary>
        internal static string MakePrintFile(string name, int colors, int colorBits, int bytesPerLine, int width, int height, long dataLength)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            // Zeroed header space first, so writeRipHeader overwrites only the header and leaves
            // the data length as given.
            File.WriteAllBytes(path, new byte[48 + dataLength]);
            RIPHEADER rip = new RIPHEADER { Colors = colors, ColorBits = colorBits, BytesPerLine = bytesPerLine, Width = width, Height = height, XDPI = 720 };
            CommonFunc.writeRipHeader(rip, path);
            return path;
        }

        [Fact]
        public void Ripfix_RecomputesBadColorBits_AndKeepsTheRestOfTheFile()
        {
            string path = MakePrintFile("ripfix.prn", 4, 8, 250, 1000, 3, 250 * 3 * 4);

            // ColorBits 8 disagrees with the line: 250 bytes * 8 bits / 1000 pixels = 2 bits per
            // pixel, so Ripfix rewrites it and returns 1.
            Assert.Equal(1, CommonFunc.Ripfix(path));

            RIPHEADER rip = CommonFunc.readRipHeader(path);
            Assert.Equal(2, rip.ColorBits);
            Assert.Equal(720, rip.XDPI);
            Assert.Equal(1000, rip.Width);
            // The length is unchanged: only the header bytes were rewritten.
            Assert.Equal(48 + 250 * 3 * 4, new FileInfo(path).Length);
        }

        [Fact]
        public void Ripfix_ReportsNonRipFilesAndTinyPreviews_WithoutWriting()
        {
            string fewColors = MakePrintFile("fewcolors.prn", 3, 8, 250, 1000, 3, 0);
            // Three colours is not accepted as a RIP file, so the result is 0 and ColorBits stays
            // 8.
            Assert.Equal(0, CommonFunc.Ripfix(fewColors));
            Assert.Equal(8, CommonFunc.readRipHeader(fewColors).ColorBits);
            // 33 colours is likewise refused, as is a file that does not exist.
            Assert.Equal(0, CommonFunc.Ripfix(MakePrintFile("manycolors.prn", 33, 8, 250, 1000, 3, 0)));
            Assert.Equal(0, CommonFunc.Ripfix(fewColors + ".missing"));

            string tiny = MakePrintFile("tiny.prn", 32, 1, 1, 8, 2, 64);
            // One byte per line over 8 pixels already agrees with ColorBits 1, and this small file
            // gives 2.
            Assert.Equal(2, CommonFunc.Ripfix(tiny));
            // One byte per line cannot hold 9 pixels at 2 bits, and the result is 1.
            Assert.Equal(1, CommonFunc.Ripfix(MakePrintFile("wide.prn", 4, 2, 1, 9, 2, 8)));
        }

        [Fact]
        public void AdjustFileSize_TellsCompleteFromShortFiles()
        {
            string path = MakePrintFile("complete.prn", 4, 2, 100, 400, 5, 100 * 5 * 4);
            RIPHEADER rip = CommonFunc.readRipHeader(path);
            // 100 * 5 * 4 = 2000 data bytes after the 48-byte header make the 2048 bytes written,
            // so the file counts as complete.
            Assert.True(CommonFunc.AdjustFileSize(rip, path));

            string shortFile = MakePrintFile("short.prn", 4, 2, 100, 400, 5, 100 * 5 * 4 - 1);
            // One byte short, or a file that does not exist, counts as incomplete.
            Assert.False(CommonFunc.AdjustFileSize(CommonFunc.readRipHeader(shortFile), shortFile));
            Assert.False(CommonFunc.AdjustFileSize(rip, path + ".missing"));

            // Large prints: the expected length is computed in long.
            rip.BytesPerLine = 100000;
            rip.Height = 100000;
            // 100000 * 100000 * 4 = 40,000,000,000 bytes, far beyond the 2048-byte file, so the
            // answer is false.
            Assert.False(CommonFunc.AdjustFileSize(rip, path));
        }

        [Fact]
        public void GetPrnBitSize_DemandsTheExactLength()
        {
            long size = 0;
            string exact = MakePrintFile("exact.prn", 4, 2, 100, 400, 5, 100 * 5 * 4);
            Assert.True(CommonFunc.GetPrnBitSize(exact, ref size));
            // size receives the header's expected length, 48 + 2000.
            Assert.Equal(48 + 2000, size);

            string longer = MakePrintFile("longer.prn", 4, 2, 100, 400, 5, 100 * 5 * 4 + 1);
            // A file one byte longer than expected also fails; only the exact length passes, and
            // size still holds 2048 afterwards.
            Assert.False(CommonFunc.GetPrnBitSize(longer, ref size));
            Assert.Equal(48 + 2000, size);
        }
    }
}
