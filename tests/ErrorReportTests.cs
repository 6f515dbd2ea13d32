/*
 * Checks ErrorReport's limits. Text setters cut values to a maximum length and leave the old value
 * in place when given null. The binary dump is cut to 2097152 bytes with a flag set, and is never
 * null.
 */
using System.Text;
using Xunit;

namespace ObriRa.Tests
{
    public class ErrorReportTests
    {
        [Fact]
        public void TextSetters_CutToTheirLimits_AndIgnoreNull()
        {
            ErrorReport report = new ErrorReport();
            report.UserName = new string('n', 150);
            // The null is ignored, so the 100-character value cut from 150 stays.
            report.UserName = null;
            report.CrashSummary = new string('s', 300);

            Assert.Equal(new string('n', 100), report.UserName);
            Assert.Equal(new string('s', 256), report.CrashSummary);
            // ContactInfo was never set and reads as an empty string rather than null.
            Assert.Equal("", report.ContactInfo);
        }

        [Fact]
        public void BinaryDump_IsCutToItsLimitWithTheFlagSet_AndNeverNull()
        {
            ErrorReport report = new ErrorReport();
            // A new report already carries a two-byte default dump instead of null.
            Assert.Equal(Encoding.ASCII.GetBytes("KH"), report.BinaryDump);

            // 2097152 is 2 × 1024 × 1024. One byte over that limit leaves exactly 2097152 bytes
            // and sets the flag. The 10-byte value below then clears the flag again.
            report.BinaryDump = new byte[2097152 + 1];
            Assert.Equal(2097152, report.BinaryDump.Length);
            Assert.True(report.BinaryDumpTruncated);

            report.BinaryDump = new byte[10];
            Assert.Equal(10, report.BinaryDump.Length);
            Assert.False(report.BinaryDumpTruncated);
        }
    }
}
