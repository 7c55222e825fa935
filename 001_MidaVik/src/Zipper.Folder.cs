using System.IO.Compression;
using System.IO;

namespace MidaVik
{
    public partial class Zipper
    {
        /// <summary>
        /// Extract compressed zip files
        /// </summary>
        public static bool Extract(string sourceZipPath, string extractPath, bool overwrite = false)
        {
            try
            {
                // With overwrite the whole target folder is removed first, together with any files
                // not in the archive.
                if(overwrite && Directory.Exists(extractPath)) Directory.Delete(extractPath, true);
                // Any failure, including a missing archive, returns false.
                if (File.Exists(sourceZipPath) && !File.Exists(extractPath)) ZipFile.ExtractToDirectory(sourceZipPath, extractPath);
                else return false;

            }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// Packing files to zip
        /// </summary>
        public static void Pack(string sourcePath, string destinationPath)
        {
            ZipFile.CreateFromDirectory(sourcePath, destinationPath);
        }
    }
}
