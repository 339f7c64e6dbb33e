using System;
using System.IO;

namespace ObriRa.Common.Example
{
    /// <summary>
    /// Does with the print file named on the command line what the printer's control program does
    /// with a new print file, and prints what each step returns.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: ObriRa.Common.Example <print file, with \\ between folders>");
                return 2;
            }
            string prn = args[0];
            Step("Ripfix", CommonFunc.Ripfix(prn));
            RIPHEADER rip = CommonFunc.readRipHeader(prn);
            Step("readRipHeader", rip.Width + " x " + rip.Height + ", " + rip.Colors + " colours of " + rip.ColorBits + " bits");
            Step("AdjustFileSize (complete)", CommonFunc.AdjustFileSize(rip, prn));
            bool expired = CommonFunc.IsPreviewExpired(prn);
            Step("IsPreviewExpired", expired);
            if (expired)
            {
                // The preview folder is the caller's to make.
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Preview");
                string bmp = CommonFunc.GetPreviewBmpPath(prn);
                int result = CommonFunc.DataToBmp_SDK(prn, bmp);
                Step("DataToBmp_SDK " + bmp, result);
                if (result == 0)
                {
                    CommonFunc.SetPreviewDate(prn);
                    Step("SetPreviewDate", "stamped");
                }
            }
            return 0;
        }

        static void Step(string name, object result)
        {
            Console.WriteLine(name + ": " + result);
            LogHelper.Instance.WriteInfoLog(name + ": " + result);
        }
    }
}
