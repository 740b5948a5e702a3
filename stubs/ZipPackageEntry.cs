// Small working replacement for Telerik.Windows.Zip's ZipPackageEntry, which no package registry
// serves; it hands on to System.IO.Compression.
namespace Telerik.Windows.Zip
{
    using System.IO;
    using System.IO.Compression;

    public class ZipPackageEntry
    {
        private readonly ZipArchiveEntry entry;

        internal ZipPackageEntry(ZipArchiveEntry entry)
        {
            this.entry = entry;
        }

        public Stream OpenInputStream()
        {
            return entry.Open();
        }
    }
}
