/*
 * Checks that CommandLineInfo.ParseArgs accepts each switch with a leading dash or slash and in
 * any letter case, and stores each switch's value in the matching property.
 */
using Xunit;

namespace ObriRa.Tests
{
    public class CommandLineInfoTests
    {
        [Fact]
        public void ParseArgs_TakesSwitchesInAnyCaseWithDashOrSlash()
        {
            CommandLineInfo info = new CommandLineInfo();
            // The app id is given twice, "/APPID 7" first and "-appId 8" last. The expected 8
            // shows that a later switch overrides an earlier one.
            info.ParseArgs(new[] { "/APPID", "7", "-appname", "widget.exe", "-AppPath", "/opt/widget.exe",
                "-productName", "Widget", "-PID", "42", "-version", "1.2.3", "/prod", "-summary", "Crashed",
                "-report", "r.txt", "-bin", "d.bin", "-xml", "s.xml", "-appImage", "w.png", "-appId", "8" });

            Assert.Equal(8, info.AppId);
            Assert.Equal("widget.exe", info.AppName);
            // The value "/opt/widget.exe" starts with a slash but is still taken as AppPath's
            // value, because it follows -AppPath.
            Assert.Equal("/opt/widget.exe", info.AppPath);
            Assert.Equal("Widget", info.ProductName);
            Assert.Equal(42, info.ProcessId);
            Assert.Equal("1.2.3", info.FileVersion);
            // /prod takes no value, so the token after it, -summary, is still read as a switch.
            Assert.True(info.UseProductionServer);
            Assert.Equal("Crashed", info.CrashSummary);
            Assert.Equal("r.txt", info.ReportPath);
            Assert.Equal("d.bin", info.BinaryPath);
            Assert.Equal("s.xml", info.XmlPath);
            Assert.Equal("w.png", info.AppImagePath);
        }
    }
}
