/*
 * Tests how the domain layer hands out DAO factories from a registered sample, and that
 * registering null leaves none.
 */
using Castle.MicroKernel;
using Garnebex.Courier.Common.DomainsLayer.DataInterfaces;
using Moq;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class EnvironmentTests
    {
        [Fact]
        public void EachCallHandsOutANewCloneOfTheSample()
        {
            var sample = new Mock<IDaoFactory>();
            // The callback builds a fresh mock for each Clone, so distinct results show that every
            // CreateDaoFactory call clones anew.
            sample.Setup(f => f.Clone()).Returns(() => new Mock<IDaoFactory>().Object);

            DomainsLayerAssemblyEnvironment.RegisterDaoFactorySample(sample.Object);
            try
            {
                var first = DomainsLayerAssemblyEnvironment.CreateDaoFactory();
                var second = DomainsLayerAssemblyEnvironment.CreateDaoFactory();

                Assert.NotSame(first, second);
                Assert.NotSame(sample.Object, first);
                sample.Verify(f => f.Clone(), Times.Exactly(2));
            }
            finally
            {
                // Clears the shared sample so other tests don't see it.
                DomainsLayerAssemblyEnvironment.RegisterDaoFactorySample(null);
            }
        }

        [Fact]
        public void WithoutASampleTheContainerSaysItHasNoFactory()
        {
            var sample = new Mock<IDaoFactory>();
            DomainsLayerAssemblyEnvironment.RegisterDaoFactorySample(sample.Object);
            DomainsLayerAssemblyEnvironment.RegisterDaoFactorySample(null);

            // After null replaces the sample, CreateDaoFactory throws the container's
            // ComponentNotFoundException without cloning.
            Assert.Throws<ComponentNotFoundException>(() => DomainsLayerAssemblyEnvironment.CreateDaoFactory());
            sample.Verify(f => f.Clone(), Times.Never());
        }
    }
}
