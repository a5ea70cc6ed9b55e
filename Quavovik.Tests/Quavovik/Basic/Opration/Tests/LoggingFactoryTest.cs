/*
 * Checks that LoggingFactory returns a provider both for the configured name "custom" and for the
 * default, and defines a mock provider type that the custom configuration entry can be built into.
 * The ConfigurationElementType attribute ties MockCustomLoggingProvider to
 * CustomLoggingProviderData, and the constructor passes the configured attributes on to
 * MockCustomProviderBase. Every ILogging member of the mock throws, so these tests only create
 * providers and never call them.
 */
using System;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Tests;
using Microsoft.Practices.EnterpriseLibrary.Common.Tests.Configuration;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Quavovik.Basic.Opration;
using Quavovik.Basic.Opration.Configuration;
namespace Quavovik.Basic.Opration.Tests
{
    /// <summary>
    ///This is a test class for LoggingFactoryTest and is intended
    ///to contain all LoggingFactoryTest Unit Tests
    ///</summary>
    [TestClass()]
    public class LoggingFactoryTest
    {
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        /// <summary>
        ///A test for GetLoggingProvider
        ///</summary>
        [TestMethod()]
        public void GetLoggingProviderTestByCustom()
        {
            string providerName = "custom";
            ILogging expected = null;

            // Passing null as the expected value makes AreNotEqual pass for any non-null provider.
            // An unknown name raises ConfigurationErrorsException instead, as
            // GetProviderByUnknownNameNamesIt shows, so "custom" must have an entry in the test
            // configuration.
            ILogging actual = LoggingFactory.GetLoggingProvider(providerName);
            Assert.AreNotEqual(expected, actual, "LoggingFactory.GetLoggingProvider 不正确。");
        }


        /// <summary>
        ///A test for GetLoggingProvider
        ///</summary>
        [TestMethod()]
        public void GetLoggingProviderTest()
        {
            ILogging expected = null;
            // No name is given, so this covers the factory's default path, and the only check is
            // that the result is non-null.
            ILogging actual = LoggingFactory.GetLoggingProvider();
            Assert.AreNotEqual(expected, actual, "LoggingFactory.GetLoggingProvider 不正确。");
        }
    }
    [ConfigurationElementType(typeof(CustomLoggingProviderData))]
    public class MockCustomLoggingProvider : MockCustomProviderBase, ILogging
    {
        /// <summary>
        /// The factory builds this type from configuration through this constructor and hands it
        /// the entry's extra attributes, which the base keeps for tests to read.
        /// </summary>
        public MockCustomLoggingProvider(NameValueCollection attributes)
            : base(attributes) { }
        #region ILogging 成员

        public aspnet_LogInfo GetLogByID(int logID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Data.DataSet GetLogs(int pageIndex, int pageSize, DateTime beginDate, DateTime endDate, int type, out int totalRecords)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AddLog(aspnet_LogInfo loginfo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
