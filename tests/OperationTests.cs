using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using Xunit;

namespace ListFoldersAndFiles.Tests
{
    public class OperationTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder, which Dispose
        /// deletes.
        /// </summary>
        string temp = Directory.CreateTempSubdirectory().FullName;

        // Makes each path under temp, a folder where it ends in '/', else a file.
        void Make(params string[] paths)
        {
            foreach (var path in paths)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(temp, path)));
                // A path ending in '/' gets only its folder, made by the line above.
                if (!path.EndsWith("/"))
                {
                    File.WriteAllText(Path.Combine(temp, path), "");
                }
            }
        }

        // Runs the example on the given drives under stubs/drives.sh and returns its lines.
        string[] Run(params string[] drives)
        {
            var start = new ProcessStartInfo("bash") { RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/drives.sh"));
            foreach (var drive in drives)
            {
                start.ArgumentList.Add(Path.Combine(temp, drive));
            }
            // Drive paths go before "--", the command to run after it.
            foreach (var arg in new[] { "--", "dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll") })
            {
                start.ArgumentList.Add(arg);
            }
            var process = Process.Start(start);
            // Read all output before waiting, so a full pipe cannot block the child.
            var lines = process.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
            process.WaitForExit();
            return lines;
        }

        public void Dispose()
        {
            Directory.Delete(temp, true);
        }

        [Fact]
        public void ListsEachDriveBreadthFirst()
        {
            Make("A/f1", "A/a/f2", "A/a/b/f3", "B/g1", "B/c/");
            // Expected order: drives as given, and within a folder, files before subfolders.
            var expected = new[] { "f1\tA/f1", "a\tA/a", "f2\tA/a/f2", "b\tA/a/b", "f3\tA/a/b/f3", "g1\tB/g1", "c\tB/c" };
            Assert.Equal(expected.Select(line => line.Replace("\t", "\t" + temp + "/")), Run("A", "B"));
        }

        [Fact, SupportedOSPlatform("linux")]
        public void SkipsDrivesNotReadyAndFoldersItCannotRead()
        {
            Make("A/locked/f1", "A/open/f2", "B/g1");
            // Without any permissions, the folder's contents cannot be listed, but the folder
            // itself still appears.
            File.SetUnixFileMode(Path.Combine(temp, "A/locked"), UnixFileMode.None);
            var expected = new[] { "f2\tA/open/f2", "g1\tB/g1", "locked\tA/locked", "open\tA/open" };
            // "missing" is never created; sorting makes the check ignore order.
            Assert.Equal(expected.Select(line => line.Replace("\t", "\t" + temp + "/")), Run("A", "missing", "B").Order());
        }
    }
}
