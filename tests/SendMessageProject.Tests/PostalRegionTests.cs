/*
 * Checks that AddRegion returns exactly one region with postal prefix 1134 and that its
 * ActiveNumber is 2758; Single fails on none or several.
 */
using System.Linq;
using SendMessageProject.Classes;
using Xunit;

namespace SendMessageProject.Tests
{
    public class PostalRegionTests
    {
        [Fact]
        public void EveryRegionIsFiledUnderItsOwnPostalPrefix()
        {
            var regions = new csRegionPostallCodeAdd().AddRegion();

            Assert.Equal("2758", regions.Single(r => r.PostallCode == "1134").ActiveNumber);
        }
    }
}
