/*
 * Unpacks zip archives into folders, packs a folder into a zip, and reads entry names or decoded
 * images out of an archive through ZipFile from System.IO.Compression. Extract, ExtractFiles and
 * Pack pass any exception to Logger.LogException, and ExtractFiles reports the outcome as a bool.
 * The methods share no state, and those that open an archive dispose it before returning.
 */
using AdbAppControl.Infrastructure;
using AdbAppControl.Infrastructure.DataSerialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace AdbAppControl
{
    /// <summary>
    /// Static helpers that log failures through Logger.LogException instead of throwing, except Read and
    /// GetFileListFromZip.
    /// </summary>
    public class Zipper
    {
        public static void Extract(string sourceZipPath, string extractPath, bool deleteDestFolder = false)
        {
            try
            {
                if (deleteDestFolder && Directory.Exists(extractPath))
                {
                    Directory.Delete(extractPath, true);
                }

                // Extraction is skipped when the zip is missing or a file sits at extractPath.
                // File.Exists is false for a directory, so an existing folder does not stop it,
                // but ExtractToDirectory then throws on any entry whose file already exists, and
                // that is logged.
                if (!(File.Exists(sourceZipPath) && !File.Exists(extractPath)))
                {
                    return;
                }

                ZipFile.ExtractToDirectory(sourceZipPath, extractPath);
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }

        }


        /// <summary>
        /// Returns false on any exception. Without overwrite, the built-in extraction fails on
        /// existing files; with it, each entry is written separately and replaces what is there.
        /// </summary>
        public static bool ExtractFiles(string sourceZipPath, string extractPath, bool overwrite, string processSelfReplaceName = null)
        {
            try
            {

                using (var archive = ZipFile.OpenRead(sourceZipPath))
                {
                    if (!overwrite)
                    {
                        archive.ExtractToDirectory(extractPath);
                        return true;
                    }

                    var destDirectoryFullName = Path.GetFullPath(extractPath);
                    // The trailing separator keeps the prefix check exact: with target C:\out, the
                    // path C:\out2\a.txt matches the bare prefix C:\out but not C:\out\.
                    var destDirectoryPrefix = destDirectoryFullName.EndsWith(Path.DirectorySeparatorChar.ToString())
                        ? destDirectoryFullName
                        : destDirectoryFullName + Path.DirectorySeparatorChar;
                    foreach (var entry in archive.Entries)
                    {
                        var fileDestinationPath = Path.GetFullPath(Path.Combine(destDirectoryFullName, entry.FullName));
                        // When the destination contains processSelfReplaceName, for example
                        // app.exe with entry bin/app.exe, the entry is written as bin\_app.exe
                        // beside the existing file instead of replacing it.
                        if (processSelfReplaceName != null && fileDestinationPath.Contains(processSelfReplaceName))
                        {
                            fileDestinationPath = Path.Combine(Path.GetDirectoryName(fileDestinationPath), "_" + entry.Name);
                        }

                        // GetFullPath has already resolved segments such as .. in the entry name.
                        // Any entry that resolves outside the target folder aborts the rest of the
                        // extraction; entries already written stay, and the method returns false.
                        if (!fileDestinationPath.StartsWith(destDirectoryPrefix, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new IOException("Trying to extract file outside of destination directory.");
                        }

                        // An empty Name marks a folder entry, whose full name ends in a slash, so
                        // only its directory is created.
                        if (entry.Name == "")
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(fileDestinationPath));
                        }
                        else
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(fileDestinationPath));
                            entry.ExtractToFile(fileDestinationPath, true);
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                return false;
            }

        }


        /// <summary>
        /// Returns true at the first character of Path.InvalidPathChars found in text, after
        /// printing that character to the console.
        /// </summary>
        static bool ContainsInvalidChars(String text)
        {
            foreach (char chr in Path.InvalidPathChars)
            {
                if (text.Contains(chr))
                {
                    Console.WriteLine("INVALID CHAR:" + chr.ToString());
                    return true;
                }
            }
            return false;
        }

        public static void Pack(string sourcePath, string destinationPath, bool overwrite = true)
        {
            try
            {
                // With overwrite false, an existing archive is kept, CreateFromDirectory throws,
                // and the exception is logged.
                if (File.Exists(destinationPath) & overwrite)
                {
                    File.Delete(destinationPath);
                }

                ZipFile.CreateFromDirectory(sourcePath, destinationPath);
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }
        static List<ZipArchiveEntry> Read(string zipPath)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zipPath))
            {
                List<ZipArchiveEntry> result = new List<ZipArchiveEntry>();

                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    result.Add(entry);
                }

                return result;
            }
        }

        /// <summary>
        /// Returns null when the zip is missing; otherwise it returns entry names without their
        /// folders, and each folder entry adds an empty string.
        /// </summary>
        public static List<string> GetFileListFromZip(string zipPath)
        {
            List<string> list = new List<string>();

            if (!File.Exists(zipPath))
            {
                return null;
            }
            using (var archive = ZipFile.OpenRead(zipPath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    list.Add(entry.Name);
                }
            }
            return list;
        }

        /// <summary>
        /// Errors opening the archive propagate to the caller; only failures on single entries are
        /// logged.
        /// </summary>
        public static IconsData GetImagesFormZip(string zipPath)
        {
            IconsData list = new IconsData();

            using (var archive = ZipFile.OpenRead(zipPath))
            {
                var data = new List<ZipArchiveEntry>();
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    data.Add(entry);
                }

                // Entries that are not readable images, folder entries included, throw inside the
                // try and are skipped.
                foreach (var icon in data)
                {
                    try
                    {

                        // An image needs its stream as long as it lives, so a copy is kept: the
                        // entry's stream closes with the archive.
                        using (var entryStream = icon.Open())
                        using (var image = System.Drawing.Image.FromStream(entryStream))
                        {
                            list.Add(icon.Name, new System.Drawing.Bitmap(image));
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.LogException(e);
                    }
                }
            }
            return list;
        }

    }
}
