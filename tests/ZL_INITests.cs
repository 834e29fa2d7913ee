/*
 * Checks two ZL_INI rules on a temporary file: PutINI writes a key only inside a section that
 * already exists, and GetINI returns and saves the default when a key is empty or has no matching
 * line.
 */
using System.IO;
using Xunit;

namespace PACRunMode.Tests
{
    /// <summary>
    /// The ZL_INI rules that finding the mode and Set rest on.
    /// </summary>
    public class ZL_INITests
    {
        readonly Form1.ZL_INI ini = new Form1.ZL_INI();
        readonly string file = Path.GetTempFileName();

        [Fact]
        public void PutINIInsertsAbsentKeyInItsSectionAndSkipsAbsentSection()
        {
            const string text = "[A]\r\nX=1\r\n[B]\r\nY=2\r\n";
            File.WriteAllText(file, text);
            // Section C is absent, so the file is left unchanged.
            ini.PutINI("C", "Z", "3", file);
            Assert.Equal(text, File.ReadAllText(file));

            ini.PutINI("B", "Z", "3", file);
            Assert.StartsWith("[A]\r\nX=1\r\n[B]\r\n", File.ReadAllText(file));
            Assert.Equal("3", ini.GetINI("B", "Z", "None", file));
        }

        [Fact]
        public void GetINISavesDefaultForEmptyValueAndSkipsCommentAndTwoEqualsLines()
        {
            // Neither ";K=1" nor "K=a=b" matches K, so K=d is inserted after [S] while E= is
            // filled in place.
            File.WriteAllText(file, "[S]\r\n;K=1\r\nK=a=b\r\nE=\r\n");
            Assert.Equal("d", ini.GetINI("S", "E", "d", file));
            Assert.Equal("d", ini.GetINI("S", "K", "d", file));
            Assert.Equal("[S]\r\nK=d\r\n;K=1\r\nK=a=b\r\nE=d\r\n", File.ReadAllText(file));
        }
    }
}
