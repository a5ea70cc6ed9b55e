// Stand-in for the Enterprise Library test helpers that the tests import: a custom provider base that
// keeps the attributes it is given. Compiled into the test project.
using System.Collections.Specialized;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Tests
{
    public class MockCustomProviderBase
    {
        public MockCustomProviderBase(NameValueCollection attributes)
        {
            Attributes = attributes;
        }

        public NameValueCollection Attributes { get; private set; }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Tests.Configuration
{
}
