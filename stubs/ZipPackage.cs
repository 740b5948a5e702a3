// Small working replacement for Telerik.Windows.Zip's ZipPackage, which no package registry
// serves; it hands on to System.IO.Compression.
namespace Telerik.Windows.Zip
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;

    public class ZipPackage : IDisposable
    {
        private readonly ZipArchive archive;

        private ZipPackage(ZipArchive archive)
        {
            this.archive = archive;
            ZipPackageEntries = archive.Entries.Select(entry => new ZipPackageEntry(entry)).ToList();
        }

        public IList<ZipPackageEntry> ZipPackageEntries { get; private set; }

        /// <summary>
        /// Looks at the whole stream from its start, wherever its position is, and leaves it at
        /// its start for Open.
        /// </summary>
        public static bool IsZipFile(Stream stream)
        {
            try
            {
                stream.Position = 0;
                using (new ZipArchive(stream, ZipArchiveMode.Read, true))
                    return true;
            }
            catch (InvalidDataException)
            {
                return false;
            }
            finally
            {
                stream.Position = 0;
            }
        }

        public static ZipPackage Open(Stream stream, FileAccess access)
        {
            var mode = access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update;
            return new ZipPackage(new ZipArchive(stream, mode));
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
