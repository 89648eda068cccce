using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void MenuNavigationShowsOnlyTheChosenView()
        {
            var output = Run("show\nclick Collection\nshow\n");
            Assert.Contains("Title term=menu_icon_scan", output.After("show"));
            Assert.Contains("Scroll/CollectionView\n", output.After("show", 2));
            Assert.DoesNotContain("ARView", output.After("show", 2));
        }
    }
}
