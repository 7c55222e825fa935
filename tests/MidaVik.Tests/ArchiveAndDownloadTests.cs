using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using MidaVik;
using Xunit;

namespace MidaVik.Tests
{
    public class ArchiveAndDownloadTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance, formatted without hyphens, keeps repeated or parallel runs
        /// from sharing a folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "midavik-tests-" + Guid.NewGuid().ToString("N"));

        public ArchiveAndDownloadTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        string MakeZip(string name, params string[] entries)
        {
            string zip = Path.Combine(dir, name);
            // Entry names are passed exactly as given, so a name such as "../evil.txt" reaches the
            // archive unchanged; the path-escape test depends on that.
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                foreach (var entry in entries)
                    using (var writer = new StreamWriter(archive.CreateEntry(entry).Open()))
                        writer.Write("new " + entry);
            return zip;
        }

        [Fact]
        public void ExtractOverwritesAndRenamesTheRunningExe()
        {
            string target = Path.Combine(dir, "app");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "a.txt"), "old");
            File.WriteAllText(Path.Combine(target, "keep.txt"), "mine");
            string zip = MakeZip("u.zip", "a.txt", "midavik.exe", "adb/AdbWinApi.dll");

            // The last argument names the entry the assertions expect to appear as _midavik.exe
            // instead of midavik.exe. keep.txt is absent from the archive and must survive
            // untouched, while a.txt is overwritten.
            Assert.True(Zipper.Extract(zip, target, true, "midavik.exe"));

            Assert.Equal("new a.txt", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("mine", File.ReadAllText(Path.Combine(target, "keep.txt")));
            Assert.True(File.Exists(Path.Combine(target, "_midavik.exe")));
            Assert.False(File.Exists(Path.Combine(target, "midavik.exe")));
            Assert.Equal("new adb/AdbWinApi.dll", File.ReadAllText(Path.Combine(target, "adb", "AdbWinApi.dll")));
        }

        [Fact]
        public void ExtractRefusesAnEntryOutsideTheTarget()
        {
            string target = Path.Combine(dir, "app");
            Directory.CreateDirectory(target);
            string zip = MakeZip("evil.zip", "../evil.txt");

            // Each escaping entry must make Extract return false and leave no file behind.
            Assert.False(Zipper.Extract(zip, target, true, null));
            Assert.False(File.Exists(Path.Combine(dir, "evil.txt")));
            // The full path dir/apps begins with the target's path dir/app as text, so a plain
            // string-prefix comparison would not refuse this entry.
            Assert.False(Zipper.Extract(MakeZip("sibling.zip", "../apps/evil.txt"), target, true, null));
            Assert.False(File.Exists(Path.Combine(dir, "apps", "evil.txt")));
        }

        [Fact]
        public void HashesMatchKnownDigests()
        {
            string file = Path.Combine(dir, "abc.txt");
            File.WriteAllText(file, "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashUtil.GetFileMD5(file));
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", HashUtil.GetFileSha256(file));
        }

        [Fact]
        public void DownloadsFromAFileSourceBothWays()
        {
            string source = Path.Combine(dir, "src.bin");
            File.WriteAllBytes(source, new byte[5000]);
            string url = new Uri(source).AbsoluteUri;

            Assert.True(Downloader.DownloadHTTP(url, Path.Combine(dir, "http.bin")));
            Assert.Equal(5000, new FileInfo(Path.Combine(dir, "http.bin")).Length);
            Assert.False(Downloader.DownloadHTTP(new Uri(Path.Combine(dir, "missing.bin")).AbsoluteUri, Path.Combine(dir, "none.bin")));

            var downloader = new Downloader();
            string dest = Path.Combine(dir, "async", "a.bin");
            Assert.True(downloader.DownloadFileFromFtp(url, new Downloader.FtpUser("u", "p"), dest));
            // DownloadFileFromFtp returns before the copy ends. This loop polls Complete every 25
            // ms for at most 200 rounds, about five seconds.
            for (int i = 0; i < 200 && !downloader.Complete; i++) Thread.Sleep(25);
            Assert.True(downloader.Complete);
            Assert.False(downloader.DownloadError);
            Assert.Equal(5000, new FileInfo(dest).Length);

            var failing = new Downloader();
            // Here the return value is ignored, and only DownloadError is checked once the polling
            // stops.
            failing.DownloadFileFromFtp(new Uri(Path.Combine(dir, "missing.bin")).AbsoluteUri, null, Path.Combine(dir, "async", "m.bin"));
            for (int i = 0; i < 200 && !failing.Complete; i++) Thread.Sleep(25);
            Assert.True(failing.DownloadError);
        }
    }
}
