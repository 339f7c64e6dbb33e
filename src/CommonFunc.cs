/*
 * Helpers for print job files and their previews. A native call renders a job's data to a bitmap,
 * and preview and cache file names are made by flattening the job path into the program's Preview
 * folder. The RIP header routines read and rewrite the fixed-size header at the start of a job
 * file as a marshaled RIPHEADER, and compare the size it implies with the file's real length.
 * IsPreviewExpired and SetPreviewDate share one cache INI per source folder. The remaining methods
 * load, convert and crop WPF and GDI+ images.
 */
using System;
using System.Text;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace ObriRa.Common
{
    public static class CommonFunc
    {
        /// <summary>
        /// On .NET Framework this attribute lets the catch receive corrupted-state exceptions, such
        /// as access violations raised inside the native call, so they are logged and returned as
        /// -99 instead of ending the process.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public static int DataToBmp_SDK(string fromString, string decString)
        {
            try
            {
                return DataToBmp(fromString, decString);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteErrorLog("SDK异常", ex);
                return -99;
            }
        }
        [System.Runtime.InteropServices.DllImport("PreviewFunc-x64.dll")]
        public static extern int DataToBmp(string FromString, string DecString);

        public static string GetPreviewBmpPath(string csPrn)
        {
            if (csPrn == null)
            {
                return "";
            }
            string bmpPath = AppDomain.CurrentDomain.BaseDirectory + "Preview\\";
            // The colon is dropped and every & is doubled before backslashes become &$, so a
            // literal & can't be read as a separator. For example, C:\Jobs\a&b.prn becomes
            // C&$Jobs&$a&&b.prn.all.bmp.
            string name = csPrn.Replace(":", "").Replace("&", "&&").Replace("\\", "&$") + ".all.bmp";

            return bmpPath + name;
        }
        /// <summary>
        /// 检查rip文件头的合法性，不符合的，并尝试修改
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns>0: 不是rip文件头 1：修改成功 2 预览小图</returns>
        public static int Ripfix(String FilePath)
        {
            RIPHEADER rip = readRipHeader(FilePath);

            // A Colors count outside 4 to 32 returns 0 and writes nothing. This includes the
            // header built from zero bytes when the file is missing.
            if (rip.Colors < 4 || rip.Colors > 32)
            {
                return 0;
            }
            if (rip.ColorBits != 2 && rip.ColorBits != 1)
            {
                // Recovers bits per pixel from a line length padded to whole 4-byte words. With
                // Width 100 and BytesPerLine 28: 28/4×32 = 224, minus 31 is 193, divided by 100 is
                // 1.93, and adding 0.5 truncates to 2.
                rip.ColorBits = (int)((rip.BytesPerLine / 4f * 32 - 31) / rip.Width + 0.5);
                writeRipHeader(rip, FilePath);
            }
            // A header 1 or 2 lines tall and 4 to 8 pixels wide counts as a small preview and
            // returns 2. Every other accepted header returns 1, whether it was repaired or not.
            if ((rip.Height == 1 || rip.Height == 2) && (rip.Width >= 4 && rip.Width <= 8))
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// 读取rip文件头到RIP结构体
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static RIPHEADER readRipHeader(string FilePath)
        {
            Type rip_T = typeof(RIPHEADER);//创建传递过来的结构体实例
            int rip_T_Size = System.Runtime.InteropServices.Marshal.SizeOf(rip_T);//获取结构体实例的大小。
            byte[] readBuffer = new byte[rip_T_Size];//创建byte数组

            // When the file doesn't exist the buffer stays zero-filled, so the header is built
            // from zero bytes instead of an error being raised.
            if (File.Exists(FilePath))
            {
                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                fs.Read(readBuffer, 0, rip_T_Size);//读取实例大小的字节到byte数组内
                fs.Close();
            }
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(rip_T_Size);//分配内存区域，buffer指向内存块开始的位置
            System.Runtime.InteropServices.Marshal.Copy(readBuffer, 0, buffer, rip_T_Size);//传送byte数组到buffer指向的地址处
            object ret = System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, rip_T);//获取buffer指向的结构体实例
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);//释放内存区域
            return (RIPHEADER)ret;//返回结构体实例
        }
        /// <summary>
        /// 写回Rip文件头
        /// </summary>
        /// <param name="rip"></param>
        /// <param name="FilePath"></param>
        public static void writeRipHeader(RIPHEADER rip, string FilePath)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(RIPHEADER));
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(rip, buffer, false);
                byte[] byteData = new byte[size];
                System.Runtime.InteropServices.Marshal.Copy(buffer, byteData, 0, size);

                // FileMode.Open keeps the file's length, so only the first size bytes are
                // overwritten and the image data after the header stays intact. A missing file is
                // left alone without error.
                if (File.Exists(FilePath))
                {
                    FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                    fs.Seek(0, SeekOrigin.Begin);
                    fs.Write(byteData, 0, size);
                    fs.Close();
                }
            }
            catch (Exception Ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message. The finally block still frees the unmanaged buffer.
                throw new Exception("Error in StructToBytes ! " + Ex.Message);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
        }
        /// <summary>
        /// 读取Rip文件头调整文件大小
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static bool AdjustFileSize(RIPHEADER rip, string FilePath)
        {
            if (File.Exists(FilePath))
            {
                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                long fileLen = fs.Length;
                fs.Close();
                int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(RIPHEADER));
                // Casting BytesPerLine to long makes the whole product 64-bit, so large images
                // don't overflow int. For example, 28 bytes × 10 lines × 4 colours gives 1120 data
                // bytes plus the header size. A longer file also counts as complete.
                long len = (long)rip.BytesPerLine * rip.Height * rip.Colors + size;//读取文件的大小
                if (fileLen >= len)//已经是完整的文件了
                {
                    return true;
                }

                return false;//文件不完整
            }
            return false;
        }
        /// <summary>
        /// 预览是否过期
        /// </summary>
        /// <param name="csPrn"></param>
        /// <returns></returns>
        public static bool IsPreviewExpired(string csPrn)
        {

            // csPrn must contain a backslash; otherwise LastIndexOf gives -1 and Substring(0, -1)
            // throws.
            int pos = csPrn.LastIndexOf('\\');
            string path = csPrn.Substring(0, pos);
            // One cache INI per folder in the program's Preview folder, keyed by file name, stores
            // the last write time the preview was built from.
            IniFile ini = new IniFile(AppDomain.CurrentDomain.BaseDirectory + "Preview\\" + path.Replace(":", "").Replace("&", "&&").Replace("\\", "&$") + ".cache");
            string file = csPrn.Substring(pos + 1);
            // IniFile.GetString writes the empty default back when the entry is absent. So
            // checking a file never seen before adds an empty Modify entry and reports the preview
            // as expired.
            string tm = ini.GetString(file, "Modify", "");
            // Times are compared as strings to the second, in the same format SetPreviewDate
            // stores. Any later write to the file, or a missing stored value, counts as expired.
            if (File.GetLastWriteTime(csPrn).ToString("yyyyMMddHHmmss").CompareTo(tm) == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 更新预览时间
        /// </summary>
        /// <param name="csPrn"></param>
        public static void SetPreviewDate(string csPrn)
        {
            int pos = csPrn.LastIndexOf('\\');
            string path = csPrn.Substring(0, pos);
            IniFile ini = new IniFile(AppDomain.CurrentDomain.BaseDirectory + "Preview\\" + path.Replace(":", "").Replace("&", "&&").Replace("\\", "&$") + ".cache");
            string file = csPrn.Substring(pos + 1);
            // Stores the file's own last write time, not the time of this call, so
            // IsPreviewExpired reports false until the file is written again.
            string tm = File.GetLastWriteTime(csPrn).ToString("yyyyMMddHHmmss");
            ini.SetString(file, "Modify", tm);
        }
        public static BitmapImage GetBitmapData(string BmpPath)
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            // OnLoad decodes the whole image during EndInit, which lets the stream close when the
            // using block ends. Freeze then makes the image usable from other threads.
            image.CacheOption = BitmapCacheOption.OnLoad;

            if (BmpPath != null)
            {
                // FileBuzy also returns true for a missing file, so a locked file and an absent
                // one both end in null here.
                if (FileBuzy(BmpPath) == false)
                {
                    if (File.Exists(BmpPath))
                    {

                        using (FileStream fs = new FileStream(BmpPath, FileMode.Open))
                        {
                            image.StreamSource = fs;
                            image.EndInit();
                            image.Freeze();
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {

                    return null;
                }
            }
            else
            {

                return null;
            }
            return image;
        }

        public static Boolean FileBuzy(String fileName)
        {
            bool flag = true;
            FileStream fs = null;
            try
            {
                // FileShare.None fails while any other handle is open on the file. Any exception,
                // including file-not-found or access denied, leaves the result true.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                flag = false;
            }
            catch (Exception)
            {

            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return flag;
        }

        public static System.Drawing.Bitmap ImageSourceToBitmap(ImageSource imageSource)
        {
            if (imageSource == null)
            {
                return null;
            }
            // The cast throws for an ImageSource that isn't a BitmapSource, such as a
            // DrawingImage.
            BitmapSource bs = (BitmapSource)imageSource;

            System.Drawing.Bitmap Bm = new System.Drawing.Bitmap(bs.PixelWidth, bs.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            System.Drawing.Imaging.BitmapData BmBd = Bm.LockBits(new System.Drawing.Rectangle(System.Drawing.Point.Empty, Bm.Size), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            // Int32Rect.Empty copies the whole source, writing Height × Stride bytes straight into
            // the locked GDI+ buffer before it is unlocked.
            bs.CopyPixels(System.Windows.Int32Rect.Empty, BmBd.Scan0, BmBd.Height * BmBd.Stride, BmBd.Stride);
            Bm.UnlockBits(BmBd);

            return Bm;
        }
        public static System.Windows.Media.Imaging.BitmapImage BitmapToBitmapImage(System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                // Save leaves the position at the end, so the stream must be rewound. OnLoad reads
                // everything during EndInit, so the stream can be disposed on return.
                ms.Position = 0;
                System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
                image.BeginInit();
                image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                image.StreamSource = ms;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
        /// <summary>
        /// 裁剪图片
        /// </summary>
        /// <param name="bitmapSource">原图</param>
        /// <param name="cut">截取位置</param>
        /// <returns>截取后的图</returns>
        public static BitmapSource CutImage(BitmapSource bitmapSource, Int32Rect cut)
        {
            // Bytes per row of the cropped area: a 32-bit source 100 pixels wide gives 32 × 100 /
            // 8 = 400. The new bitmap is created as Bgr32.
            int stride = bitmapSource.Format.BitsPerPixel * cut.Width / 8;
            byte[] data = new byte[cut.Height * stride];
            bitmapSource.CopyPixels(cut, data, stride, 0);
            return BitmapSource.Create(cut.Width, cut.Height, 0, 0, PixelFormats.Bgr32, null, data, stride);
        }
        /// <summary>
        /// 检查所需prn大小和文件大小是否匹配
        /// </summary>
        /// <param name="prnSize"></param>
        /// <returns></returns>
        public static bool GetPrnBitSize(string filePath, ref long prnSize)
        {
            RIPHEADER rip = readRipHeader(filePath);
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(RIPHEADER));
            // Unlike AdjustFileSize, only an exact match counts here, and prnSize is set for the
            // caller even when the sizes differ.
            prnSize = (long)rip.BytesPerLine * rip.Height * rip.Colors + size;//所需文件的实际大小
            System.IO.FileInfo info = new System.IO.FileInfo(filePath);

            return (prnSize == info.Length);
        }
    }
}
