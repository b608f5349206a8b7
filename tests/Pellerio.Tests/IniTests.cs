using System;
using System.IO;
using Xunit;

namespace Pellerio.Tests
{
    /// <summary>Pellerio's INI helper over the profile functions (libwin32stub.so under Mono).</summary>
    public class IniTests
    {
        [Fact]
        public void ReadSectionsKeepsALineWithoutEquals()
        {
            string file = Path.Combine(Path.GetTempPath(), "pellerio-" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(file, "[历史]\n关键字=手机=壳\n耳机\n");
            // Pellerio.Ini is reached by reflection through a type of the same assembly.
            var read = typeof(AsyncRequest).Assembly.GetType("Pellerio.Ini").GetMethod("ReadSections");
            var sections = (string[,])read.Invoke(null, new object[] { file, "历史" });
            // Only the first '=' splits a line. A line without '=' becomes a key with an empty
            // value.
            Assert.Equal(new[,] { { "关键字", "手机=壳" }, { "耳机", "" } }, sections);
        }
    }
}
