/*
 * Checks the enum service, constructed directly, on an enum model named by full type name: it
 * lists members as value and description, maps code to text and text to code, and gives an empty
 * string for unknown members.
 */
using System.Linq;
using P6Demo.Services;
using Xunit;

namespace P6Demo.Tests
{
    public class EnumServiceTests
    {
        [Fact]
        public void EnumKeyListsMembersWithTheirDescriptionsAndTranslatesBothWays()
        {
            var service = new nbEnumService();
            var items = service.GetEnumDataSource("P6Demo.Models.AccountState");
            Assert.Equal(new[] { "Normal:正常", "Disabled:停用" }, items.Select(i => i.Value + ":" + i.Text));
            Assert.Equal("停用", service.GetEnumText("P6Demo.Models.AccountState", "Disabled"));
            Assert.Equal("Normal", service.GetEnumValue("P6Demo.Models.AccountState", "正常"));
            Assert.Equal(string.Empty, service.GetEnumText("P6Demo.Models.AccountState", "Locked"));
        }
    }
}
