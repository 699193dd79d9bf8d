/*
 * Writes info and error entries tagged with a fresh GUID, then reads both log files back to check
 * that info lines go only to Info.log and every error form goes to Error.log, with the type and
 * message of a wrapped or direct exception.
 */
using System;
using System.IO;
using SolneZa;
using Xunit;

namespace Tests
{
    public class LogHelperTests
    {
        private static string Read(string name)
        {
            // The log files sit in a Log subfolder of the path held in log4net's global
            // LogFileName property.
            string folder = (string)log4net.GlobalContext.Properties["LogFileName"];
            // FileShare.ReadWrite lets the file be read while the logger may still hold it open
            // for writing.
            using (var stream = new FileStream(Path.Combine(folder, "Log", name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new StreamReader(stream).ReadToEnd();
            }
        }

        [Fact]
        public void InfoAndErrorsReachTheirLogs()
        {
            // The logs accumulate across runs, so the GUID ties each assertion to this run's
            // entries.
            string mark = Guid.NewGuid().ToString();
            LogHelper.Info("info " + mark);
            LogHelper.Error("wrapped " + mark, new Exception("outer", new ArgumentException("inner " + mark)));
            LogHelper.Error(new InvalidOperationException("ex " + mark));
            LogHelper.Error("msg " + mark);

            string info = Read("Info.log"), error = Read("Error.log");
            Assert.Contains("INFO  info " + mark, info);
            Assert.DoesNotContain("msg " + mark, info);
            Assert.DoesNotContain("info " + mark, error);
            Assert.Contains("ERROR wrapped " + mark, error);
            // For a wrapped exception, the inner exception's type and message must be logged, not
            // just the outer one.
            Assert.Contains("ArgumentException: inner " + mark, error);
            Assert.Contains("ERROR ex " + mark, error);
            Assert.Contains("InvalidOperationException: ex " + mark, error);
            Assert.Contains("ERROR msg " + mark, error);
        }
    }
}
