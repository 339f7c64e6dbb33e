/*
 * Writes a uniquely tagged message at each level through LogHelper.Instance and finds it in the
 * matching file in the Log folder under the program folder, which shows that the levels stay
 * apart. Other tests use ReadLog to look for logged errors.
 */
using System;
using System.IO;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 6: LogHelper writes each level to the file its logger is given in log4net.config.
    /// </summary>
    public class LogTests
    {
        internal static string ReadLog(string name)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", name);
            // FileShare.ReadWrite lets the file be read while the logger still holds it open for
            // writing.
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void EachLevel_GoesToItsOwnFile()
        {
            string tag = Guid.NewGuid().ToString("N");
            LogHelper.Instance.WriteInfoLog("info " + tag);
            LogHelper.Instance.WriteInfoLog("move " + tag + " ", new MoveInfo("Z", MoveType.AbsoluteMove, 1.5));
            LogHelper.Instance.WriteErrorLog("error " + tag, new IOException("disk " + tag));
            LogHelper.Instance.WriteDebugLog("debug " + tag);

            string info = ReadLog("Info.log");
            Assert.Contains("INFO  info " + tag, info);
            // An object passed with the message is appended as JSON, with the MoveType written as
            // its number: 4 for AbsoluteMove.
            Assert.Contains("move " + tag + " {\"axisName\":\"Z\",\"type\":4,\"MoveValue\":1.5}", info);
            // An exception follows its message on the next line, written as its type name and
            // message.
            Assert.Contains("error " + tag + Environment.NewLine + "System.IO.IOException: disk " + tag, ReadLog("Error.log"));
            Assert.Contains("DEBUG debug " + tag, ReadLog("Debug.log"));
            // Debug entries must not reach Info.log.
            Assert.DoesNotContain("debug " + tag, info);
        }
    }
}
