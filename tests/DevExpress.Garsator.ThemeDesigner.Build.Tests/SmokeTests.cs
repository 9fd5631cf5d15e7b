using Xunit;

namespace DevExpress.Garsator.ThemeDesigner.Build.Tests {
    public class SmokeTests {
        [Fact]
        public void Placeholder() { Assert.True(true); }
    }
}
