/*
 * Extracts a zip archive into a folder. When overwrite is false it uses the framework's extractor;
 * otherwise it goes entry by entry so existing files are replaced. In the entry-by-entry mode, an
 * entry whose path contains processSelfReplaceName is written to the same folder under a
 * "_"-prefixed name, and any entry that resolves outside the destination aborts the extraction.
 * The method returns true on success and false after logging any exception. Files written before a
 * failure stay on disk.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace MidaVik
{
    public partial class Zipper
    {
        public static bool Extract(string sourceZipPath, string extractPath, bool overwrite = true,
            string processSelfReplaceName = null)
        {
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(sourceZipPath))
                {
                    if (!overwrite)
                    {
                        archive.ExtractToDirectory(extractPath);
                        return true;
                    }

                    // The trailing separator makes the later StartsWith check treat "C:\App\" as a
                    // folder boundary, so a sibling path such as "C:\AppX\f.txt" is rejected.
                    string destinationDirectoryFullPath = Path.GetFullPath(extractPath + Path.DirectorySeparatorChar);
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // GetFullPath resolves ".." segments, so an entry named "../x.dll"
                        // produces a path above the root, and the check below catches it.
                        string fileDestinationPath = Path.GetFullPath(Path.Combine(destinationDirectoryFullPath, entry.FullName));

                        // The match is a case-sensitive substring test on the full path. With the
                        // name "Update.exe", the entry "Update.exe" is written as "_Update.exe",
                        // and a folder whose name contains it is redirected too.
                        if (processSelfReplaceName != null && fileDestinationPath.Contains(processSelfReplaceName))
                        {
                            fileDestinationPath = Path.Combine(Path.GetDirectoryName(fileDestinationPath), "_" + entry.Name);
                        }

                        if (!fileDestinationPath.StartsWith(destinationDirectoryFullPath,
                            StringComparison.OrdinalIgnoreCase))
                        {
                            throw new IOException(
                                "Trying to extract file outside of destination directory.");
                        }

                        // An entry with an empty Name is a directory entry such as "sub/", so only
                        // the folder is created.
                        if (entry.Name == "")
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(fileDestinationPath));
                        }
                        else
                        {
                            // Parent folders are created before writing because archives may omit
                            // directory entries. The true argument makes ExtractToFile replace an
                            // existing file.
                            Directory.CreateDirectory(Path.GetDirectoryName(fileDestinationPath));
                            entry.ExtractToFile(fileDestinationPath, true);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
               Logger.Log(ex);
               return false;
            }
        }
    }
}
