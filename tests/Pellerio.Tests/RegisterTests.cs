using System;
using System.IO;
using Pellerio;
using Xunit;

namespace Pellerio.Tests
{
    /// <summary>
    /// Register as PublicElement and the autostart helper use it. Mono keeps the current user's
    /// registry under $HOME/.mono/registry and reads HOME once at start, so the store of this test
    /// process is moved to a temporary HOME before the registry is first touched.
    /// </summary>
    public class RegisterTests
    {
        /// <summary>
        /// A fresh HOME for each run keeps this store apart from any other.
        /// </summary>
        static readonly string home = Path.Combine(Path.GetTempPath(), "pellerio-home-" + Guid.NewGuid().ToString("N"));

        static RegisterTests()
        {
            Directory.CreateDirectory(home);
            // The static constructor runs before any test touches the registry. The ?. chain makes
            // this a no-op on a runtime without that field.
            typeof(Microsoft.Win32.Registry).Assembly.GetType("Microsoft.Win32.KeyHandler")
                ?.GetField("user_store", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                ?.SetValue(null, Path.Combine(home, ".mono", "registry"));
        }

        [Fact]
        public void ValuesAndSubKeysAreWrittenReadAndDeleted()
        {
            // The doubled backslashes go to Register as written. The values.xml check below shows
            // they end up as nested, lower-case keys.
            var regedit = new Register("SOFTWARE\\\\SolriLor", Register.RegDomain.CurrentUser);
            Assert.True(regedit.WriteRegeditKey("historySearch", "耳机,音箱", Register.RegValueKind.String));
            Assert.True(regedit.WriteRegeditKey("MSGReminderMode", 2, Register.RegValueKind.DWord));
            Assert.True(regedit.WriteRegeditKey("uid", "1001", Register.RegValueKind.String, "SOFTWARE\\\\SolriLor\\\\Login"));
            Assert.True(regedit.WriteRegeditKey("toUid", "7", Register.RegValueKind.String, "SOFTWARE\\\\SolriLor\\\\webMSG"));

            Assert.Equal("耳机,音箱", regedit.ReadRegeditKey("historySearch"));
            Assert.Equal(2, regedit.ReadRegeditKey("MSGReminderMode"));
            Assert.Equal("1001", regedit.ReadRegeditKey("uid", "SOFTWARE\\\\SolriLor\\\\Login"));
            // A value is looked up only under the given subkey or the default one. uid lives under
            // Login, so the default key has no uid.
            Assert.Null(regedit.ReadRegeditKey("uid"));
            Assert.Null(regedit.ReadRegeditKey("isNoviceGuide"));
            Assert.True(File.Exists(Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "solrilor", "login", "values.xml")));

            Assert.True(regedit.DeleteRegeditKey("uid", "SOFTWARE\\\\SolriLor\\\\Login"));
            Assert.Null(regedit.ReadRegeditKey("uid", "SOFTWARE\\\\SolriLor\\\\Login"));
            // Deleting a value or subkey that is already gone returns false.
            Assert.False(regedit.DeleteRegeditKey("uid", "SOFTWARE\\\\SolriLor\\\\Login"));
            Assert.True(regedit.DeleteRegeditKey("historySearch"));
            Assert.Null(regedit.ReadRegeditKey("historySearch"));

            Assert.True(regedit.DeleteSubKey("SOFTWARE\\\\SolriLor\\\\webMSG"));
            Assert.Null(regedit.ReadRegeditKey("toUid", "SOFTWARE\\\\SolriLor\\\\webMSG"));
            Assert.False(regedit.DeleteSubKey("SOFTWARE\\\\SolriLor\\\\webMSG"));
            // Deleting the webMSG subkey leaves the values of its parent in place.
            Assert.Equal(2, regedit.ReadRegeditKey("MSGReminderMode"));
        }

        [Fact]
        public void AutoStartupOnlyCountsAndDeletesItsOwnPath()
        {
            var mine = new QuameLinHelper.AutoStartup("SolriLor", "/opt/solrilor/SolriLor.exe -hide");
            var other = new QuameLinHelper.AutoStartup("SolriLor", "/usr/local/old/SolriLor.exe -hide");
            // Entries share the name "SolriLor", and only one whose command matches this path
            // counts. Another path's delete returns true yet leaves this entry in place.
            Assert.False(mine.hasAutoStart());
            Assert.True(mine.setAutoStartup());
            Assert.True(mine.hasAutoStart());
            Assert.False(other.hasAutoStart());
            Assert.True(other.delAutoStartup());
            Assert.True(mine.hasAutoStart());
            Assert.True(mine.delAutoStartup());
            Assert.False(mine.hasAutoStart());
        }
    }
}
