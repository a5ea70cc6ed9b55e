/*
 * Tests the logging provider against its store: a written log is read back by its id, and log
 * pages are filtered by type and date range and report the total number of matches. Each test
 * works on types of its own from NewType, so logs left in the store by earlier runs never change
 * the counts.
 */
using System;
using System.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Quavovik.Basic.Opration.Tests
{
    [TestClass()]
    public class LoggingProviderTest
    {
        private ILogging target = LoggingFactory.GetLoggingProvider();

        private int NewType()
        {
            // A type of its own for each run, so stored logs of earlier runs are not counted.
            return Math.Abs(Guid.NewGuid().GetHashCode());
        }

        [TestMethod()]
        public void AddedLogComesBackById()
        {
            int type = NewType();
            Assert.IsTrue(target.AddLog(new aspnet_LogInfo { Type = type, Message = "saved" }));
            // Only one log has this type, so page 0 with ten rows holds just that log, and its
            // LogID is read from row 0.
            DataSet page = target.GetLogs(0, 10, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), type, out int total);
            int id = (int)page.Tables[0].Rows[0]["LogID"];

            aspnet_LogInfo actual = target.GetLogByID(id);
            Assert.AreEqual(type, actual.Type);
            Assert.AreEqual("saved", actual.Message);
            // An id that matches no log is expected to give null rather than throw.
            Assert.IsNull(target.GetLogByID(-1));
        }

        [TestMethod()]
        public void GetLogsPagesByTypeAndRangeWithTotal()
        {
            int type = NewType(), otherType = NewType();
            for (int i = 0; i < 5; i++)
            {
                target.AddLog(new aspnet_LogInfo { Type = type, Message = "log" + i });
                target.AddLog(new aspnet_LogInfo { Type = otherType, Message = "other" + i });
            }
            DateTime begin = DateTime.Now.AddHours(-1), end = DateTime.Now.AddHours(1);

            // Page indexes start at 0. With a page size of 2, page 1 holds the third and fourth
            // logs of the type, log2 and log3, so rows come back in the order they were added, and
            // the total counts all five logs, not just the page.
            DataSet page = target.GetLogs(1, 2, begin, end, type, out int total);
            Assert.AreEqual(5, total);
            Assert.AreEqual(2, page.Tables[0].Rows.Count);
            Assert.AreEqual("log2", page.Tables[0].Rows[0]["Message"]);
            Assert.AreEqual("log3", page.Tables[0].Rows[1]["Message"]);

            // A range from two days to one day before begin holds none of the new logs, so both
            // the total and the page are empty.
            page = target.GetLogs(0, 2, begin.AddDays(-2), begin.AddDays(-1), type, out total);
            Assert.AreEqual(0, total);
            Assert.AreEqual(0, page.Tables[0].Rows.Count);
        }
    }
}
