using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pellerio;
using Xunit;

namespace Pellerio.Tests
{
    /// <summary>
    /// SkyPlayer plays a list of three short WAV files; what starts after each end is its play mode's rule.
    /// </summary>
    public class SkyPlayerTests
    {
        /// <summary>
        /// Builds a minimal PCM WAV file; every field is written little-endian, as the format
        /// expects.
        /// </summary>
        static string wav(string dir, string name)
        {
            // 8 kHz, 8 bit, mono: 1200 bytes are 150 ms.
            string path = Path.Combine(dir, name + ".wav");
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size counts everything after itself: 36 header bytes ("WAVE", the
                // 24-byte fmt chunk, the 8-byte data header) plus the data, so 36 + 1200 = 1236.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 1200); w.Write("WAVEfmt ".ToCharArray());
                // fmt fields: chunk size 16, format 1, 1 channel, 8000 Hz, byte rate 8000 (8000 ×
                // 1 channel × 1 byte), block align 1, 8 bits.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                // Only the length of the samples matters here: it sets how long each file plays.
                w.Write("data".ToCharArray()); w.Write(1200); w.Write(new byte[1200]);
            }
            return path;
        }

        [Theory]
        [InlineData(PLAYMODE.SINGLE_PLAY, "a", true)]
        [InlineData(PLAYMODE.SINGLE_CIRCULATION, "aaaa", false)]
        [InlineData(PLAYMODE.SEQUENTIAL_PLAY, "abc", true)]
        [InlineData(PLAYMODE.SEQUENTIAL_CIRCULATION, "abcab", false)]
        [InlineData(PLAYMODE.RANDOM_PLAY, null, false)]
        public void PlaysTheListByItsPlayMode(PLAYMODE mode, string expected, bool stops)
        {
            // Each theory case gets its own directory, so cases never share files; it is deleted
            // in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), "pellerio-media-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var list = new List<BaseMediaInfo> { new SimpleMediaInfo(wav(dir, "a")), new SimpleMediaInfo(wav(dir, "b")), new SimpleMediaInfo(wav(dir, "c")) };
            SkyPlayer player = null;
            UiThread.Run(() => player = new SkyPlayer(ok => Assert.True(ok)));
            var started = new BlockingCollection<string>();
            // opening may be raised off the test thread, so starts go through a
            // BlockingCollection; the first letter of the name tells a, b and c apart.
            player.opening += (s, e) => started.Add(player.nowMedia.name.Substring(0, 1));
            player.addMedia(list, 0);
            player.playMode = mode;
            player.play(list[0]);
            try
            {
                // RANDOM_PLAY has no fixed order, so seven starts are taken and checked by rule
                // instead.
                int count = expected?.Length ?? 7;
                string order = "";
                for (int i = 0; i < count; i++)
                {
                    // A 5 s wait per start is far above the 150 ms length; running out of it means
                    // playback stopped, and the message shows the order up to then.
                    Assert.True(started.TryTake(out var name, 5000), "stopped after " + order);
                    order += name;
                }
                if (expected != null)
                    Assert.Equal(expected, order);
                else
                {
                    // The first round plays every item once; the next round counts the item just
                    // played as played, so it brings the two others; no item comes twice in a row.
                    Assert.Equal("abc", string.Concat(order.Substring(0, 3).OrderBy(c => c)));
                    // Example: if the first round is "bca", then order[2] is 'a', and starts four
                    // and five must be "b" and "c" in either order.
                    Assert.Equal(string.Concat("abc".Where(c => c != order[2])), string.Concat(order.Substring(3, 2).OrderBy(c => c)));
                    for (int i = 1; i < order.Length; i++)
                        Assert.NotEqual(order[i - 1], order[i]);
                }
                if (stops)
                {
                    // 600 ms is four times a file's length; no start within it counts as stopped.
                    Assert.False(started.TryTake(out var more, 600), "played on: " + more);
                    Assert.False(player.isPlaying);
                }
            }
            finally
            {
                // The player is stopped before the directory is deleted, because the files it
                // plays are in there.
                player.stop();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void StopWhileAStreamFromTheDownloadHostLoadsIsNoError()
        {
            // A proxy that takes the request and never answers keeps the download in flight.
            var proxy = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port.
            proxy.Start();
            var asked = new System.Threading.ManualResetEventSlim();
            // The one connection is accepted and never answered; asked shows the request reached
            // the proxy.
            proxy.BeginAcceptTcpClient(r => { proxy.EndAcceptTcpClient(r); asked.Set(); }, null);
            // DefaultWebProxy applies to every later WebRequest in the process, not only this
            // player's.
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:" + ((System.Net.IPEndPoint)proxy.LocalEndpoint).Port);
            SkyPlayer player = null;
            UiThread.Run(() => player = new SkyPlayer(ok => Assert.True(ok)));
            int errors = 0;
            player.encounteredError += (s, e) => errors++;
            player.play(new SimpleMediaInfo("http://live.qingting.fm/radio/386.aac"));
            Assert.True(asked.Wait(5000), "no download");
            player.stop();
            // The wait gives an error from the abandoned download time to be raised before errors
            // is read.
            System.Threading.Thread.Sleep(1500);
            proxy.Stop();
            Assert.Equal(0, errors);
        }
    }
}
