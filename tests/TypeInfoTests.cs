using System;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class TypeInfoTests
    {
        [Fact]
        public void DomainTypeNameComesFromTheStringResources()
        {
            Assert.Equal("Сотрудники", new CourierDomainTypeInfo(typeof(Human)).GetDomainTypeName());
        }
    }
}
