using Xunit;

namespace Tormerex.Tests
{
    public class BuildTests
    {
        [Fact]
        public void BusinessObjectsAssemblyLoads()
        {
            Assert.Equal("BusinessObjects", typeof(global::BusinessObjects.QuantityAttribute).Assembly.GetName().Name);
        }
    }
}
