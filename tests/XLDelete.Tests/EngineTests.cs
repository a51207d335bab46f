/*
 * Tests of the wiping engine: the pass patterns each built-in scheme loads, FileWiper writing
 * those passes over a file, the seeded Mersenne Twister behind random passes, and WipeJob, which
 * wipes lists of files and folders and collects failures in Results. Several tests make a hard
 * link first: it keeps the file's data after the named path is deleted, so its bytes show whether
 * the content was overwritten or left as it was.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using App.WipeUi;
using XLDelete2;
using XLDelete2.Engine3;
using Xunit;

namespace XLDelete.Tests
{
    public class EngineTests
    {
        [Fact]
        public void StreamSizeReadsTheLowHalfUnsigned()
        {
            // As an int, 0x80000000 is negative; read unsigned it gives 1 * 2^32 + 0x80000000 =
            // 0x180000000, whereas a signed read would give only 0x80000000.
            var size = new NativeTypes.LargeInteger { LowPart = unchecked((int) 0x80000000), HighPart = 1 };
            Assert.Equal(0x180000000L, size.ToInt64());
        }

        [Fact]
        public void JobWipesFilesAndNestedFolderInPlace()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                // Sizes 0, 1 and 300000 cover an empty file, a single byte and a file far longer
                // than one buffer.
                var files = new List<string> { temp.File("a/empty", 0), temp.File("a/one", 1), temp.File("a/big", 300000) };
                var original = File.ReadAllBytes(files[2]);
                var link = TestSupport.HardLink(files[2]);
                temp.File("dir/x.txt", 5000);
                temp.File("dir/sub/y.txt", 70000);
                Directory.CreateDirectory(Path.Combine(temp.Path, "dir/sub/deeper"));
                // The folder holds files at two depths plus an empty innermost folder, all of
                // which must go.
                var job = new WipeJob(WipeTypes.DoD3, files, new List<string> { Path.Combine(temp.Path, "dir") });
                job.Run();
                Assert.Empty(job.Results);
                // Of all files under the temp folder only the hard link may remain.
                Assert.Equal(new[] { link }, Directory.GetFileSystemEntries(temp.Path, "*", SearchOption.AllDirectories).Where(File.Exists));
                Assert.False(Directory.Exists(Path.Combine(temp.Path, "dir")));
                var after = File.ReadAllBytes(link);
                Assert.Equal(original.Length, after.Length);
                // Fewer than 1% of the link's bytes may still match the original at the same
                // position, showing the data was overwritten before deletion.
                Assert.True(after.Where((b, i) => b == original[i]).Count() < original.Length / 100);
            }
        }

        // WipeTypes order: Gutmann, DoD-7, NAVSO RLL/MFM, VSITR, Schneier, NATO, Gutmann subset, DoD-3, AFSSI-5020, Random, Quick, Delete Only.
        [Theory]
        [InlineData(0, "R R R R 55 AA 924924 492492 249249 00 11 22 33 44 55 66 77 88 99 AA BB CC DD EE FF 924924 492492 249249 6DB6DB B6DB6D DB6DB6 R R R R")]
        [InlineData(1, "00 FF R R 00 FF R")]
        [InlineData(2, "01 27FFFFFF R")]
        [InlineData(3, "FFFFFFFF BFFFFFFF R")]
        [InlineData(4, "00 FF 00 FF 00 FF AA")]
        [InlineData(5, "FF 00 R R R R R")]
        [InlineData(6, "00 FF 00 FF 00 FF R")]
        [InlineData(7, "55 AA 924924 492492 249249")]
        [InlineData(8, "00 FF R")]
        [InlineData(9, "00 FF R")]
        [InlineData(10, "R")]
        [InlineData(11, "00")]
        [InlineData(12, "")]
        public void BuiltInSchemeWritesEveryPassOverTheWholeFile(int type, string passes)
        {
            var definition = new WipeDefinition();
            WipeHelpers.LoadWipeType(definition, (WipeTypes) type);
            Assert.Equal(WipeMethodTable.PassNames[type], WipeHelpers.GetWipeName(definition));
            // A 3-byte all-zero entry stands for a random pass and prints as R; every other entry
            // prints as hex, so type 11's one-byte "00" stays a fixed zero pass.
            Assert.Equal(passes, string.Join(" ", definition.PassData.Select(p => p.SequenceEqual(new byte[3]) ? "R" : BitConverter.ToString(p).Replace("-", ""))));
            using (var temp = new TestSupport.TempFolder())
            {
                var file = temp.File("f", 1000);
                var original = File.ReadAllBytes(file);
                // 64 is no multiple of 3: a 3-byte pattern must run on across buffers.
                var wiper = new FileWiper { BufferSize = 64 };
                Assert.Equal(WipeResult.Success, wiper.WipeFile(file, definition));
                // The details text is Passes followed by 1000 times Passes, e.g. "3 passes, 3000
                // bytes written".
                Assert.Equal(definition.Passes + " passes, " + 1000 * definition.Passes + " bytes written", wiper.GetDetails());
                var last = definition.PassData.LastOrDefault();
                if (last == null || !last.SequenceEqual(new byte[3]))
                {
                    // Skipped when the last pass is random. With no passes the file must be
                    // unchanged; otherwise byte i is last[i % last.Length], so for 924924 the
                    // bytes run 92 49 24 92 49 24 across every 64-byte buffer.
                    Assert.Equal(last == null ? original : Enumerable.Range(0, 1000).Select(i => last[i % last.Length]).ToArray(), File.ReadAllBytes(file));
                }
            }
        }

        [Fact]
        public void RandomPassWritesTwisterOutput()
        {
            var random = new MersenneRandom();
            WipeHelpers.SeedRandom(random, 5489);
            // MT19937's first output for its reference seed.
            Assert.Equal(3499211612u, random.NextUInt());
            using (var temp = new TestSupport.TempFolder())
            {
                var file = Path.Combine(temp.Path, "zeros");
                // 65536 zero bytes, so any byte left at zero is easy to count.
                File.WriteAllBytes(file, new byte[65536]);
                // A single pass whose 3-byte all-zero entry makes it a random pass.
                var definition = new WipeDefinition { Passes = 1, PassData = new List<byte[]> { new byte[3] } };
                Assert.Equal(WipeResult.Success, new FileWiper { BufferSize = 4096 }.WipeFile(file, definition));
                var data = File.ReadAllBytes(file);
                Assert.Equal(65536, data.Length);
                // All 256 byte values must occur, and fewer than 655 bytes may be zero.
                Assert.Equal(256, data.Distinct().Count());
                Assert.True(data.Count(b => b == 0) < 65536 / 100);
            }
        }

        [Fact]
        public void DeleteOnlyDeletesWithoutWriting()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var file = temp.File("f", 5000);
                var original = File.ReadAllBytes(file);
                var link = TestSupport.HardLink(file);
                var job = new WipeJob(WipeTypes.DeleteOnly, new List<string> { file }, new List<string>());
                job.Run();
                Assert.Empty(job.Results);
                Assert.False(File.Exists(file));
                // The link still holds the original bytes, so the file was deleted without being
                // written over.
                Assert.Equal(original, File.ReadAllBytes(link));
            }
        }

        [Fact]
        public void FailedFileIsReportedAndItsFolderKept()
        {
            using (var temp = new TestSupport.TempFolder())
            {
                var dir = Path.Combine(temp.Path, "dir");
                var bad = temp.File("dir/bad", 10);
                temp.File("dir/good", 10);
                var job = new WipeJob(WipeTypes.Quick, new List<string>(), new List<string> { dir });
                // Between scan and wipe the file turns into a folder, which cannot be opened as a file.
                job.ScanCompleted = () => { File.Delete(bad); Directory.CreateDirectory(bad); };
                job.Run();
                // The failed file is reported first and its folder after it, since the folder
                // cannot be removed while the file's replacement is still inside.
                Assert.Equal(new[] { bad, dir }, job.Results.Select(r => r.Path));
                Assert.Equal(WipeResult.Failed_NoAccess, job.Results[0].Result);
                // The good file was wiped; only the failed path remains in the folder.
                Assert.Equal(new[] { bad }, Directory.GetFileSystemEntries(dir));
            }
        }
    }
}
