using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Zenvitor.AirPlayer.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData("out")]
        [InlineData("Videos {2026}")]
        public void StartShowsMainWindowAndStartsTheEngine(string outFolderName)
        {
            using (AppProcess app = new AppProcess("-appLang English -reportType tp", outFolderName: outFolderName))
            {
                Assert.True(app.WaitForLog("Start airplay ret: 0"), app.Log);
                Assert.Contains("App starting, type: tp", app.Log);
                Assert.Matches("CommandLine: .*" + Regex.Escape(app.OutFolder), app.Log);
                Assert.DoesNotContain("Exception", app.Log);
                Assert.True(Directory.Exists(app.OutFolder));
            }
        }
    }
}
