namespace Sigma.QuickInstaller.Tests
{
    using Sigma.QuickInstaller.StringUtils;
    using Xunit;

    public class FileNameSplitterTests
    {
        [Theory]
        [InlineData("5.2.0_ACME.exe")]
        [InlineData("5.2.0_ACME (1).exe")]
        public void GetFileNameAsSigmaModel_ReadsVersionAndUserTag(string fileName)
        {
            var model = new FileNameSplitter(fileName).GetFileNameAsSigmaModel();

            Assert.Equal("5.2.0", model.SigmaVersion);
            Assert.Equal("ACME", model.UserTag);
        }
    }
}
