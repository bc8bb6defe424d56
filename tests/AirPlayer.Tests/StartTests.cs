using System.IO;
using Xunit;

namespace Zenvitor.AirPlayer.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMainWindowAndStartsTheEngine()
        {
            using (AppProcess app = new AppProcess("-appLang English -reportType tp"))
            {
                Assert.True(app.WaitForLog("Start airplay ret: 0"), app.Log);
                Assert.Contains("App starting, type: tp", app.Log);
                Assert.DoesNotContain("Exception", app.Log);
                Assert.True(Directory.Exists(app.OutFolder));
            }
        }
    }
}
