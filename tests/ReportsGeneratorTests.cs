/*
 * Posts JSON filter bodies to the running site's report handler and checks the zip it returns: the
 * headers, a single entry named datos, and the reports serialized inside it. Download is the
 * shared path. It uploads the UTF-8 body, opens the reply as an in-memory zip, and deserializes
 * the first entry's text as a list of Report.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using DemoZipTelerik.Model;
using Newtonsoft.Json;
using Xunit;

namespace DemoZipTelerik.Tests
{
    public class ReportsGeneratorTests
    {
        private const string Address = "http://localhost/DemoZipTelerik/ReportsGenerator.ashx";

        /// <summary>
        /// Returns the reports and, through entryNames, every entry's full name, so a caller can
        /// check that the archive holds nothing else.
        /// </summary>
        private static List<Report> Download(string body, WebClient client, out List<string> entryNames)
        {
            byte[] zip = client.UploadData(Address, Encoding.UTF8.GetBytes(body));
            using (var archive = new ZipArchive(new MemoryStream(zip)))
            using (var reader = new StreamReader(archive.Entries[0].Open()))
            {
                // Names are read inside the using blocks, before the archive is disposed.
                entryNames = archive.Entries.Select(entry => entry.FullName).ToList();
                return JsonConvert.DeserializeObject<List<Report>>(reader.ReadToEnd());
            }
        }

        [Fact]
        public void PostedTitleGivesZipWhoseDatosHoldsTheMatchingReports()
        {
            using (var client = new WebClient())
            {
                List<string> entryNames;
                List<Report> reports = Download("{\"Title\":\"Title #1\"}", client, out entryNames);

                Assert.Equal("application/zip", client.ResponseHeaders["Content-Type"]);
                // WebHeaderCollection matches names case-insensitively. The pattern checks only
                // the shape of the name: four digits, a three-letter word, two digits and six
                // digits before .zip.
                Assert.Matches(@"^filename=archive-\d{4}-\w{3}-\d{2}-\d{6}\.zip$", client.ResponseHeaders["content-disposition"]);
                Assert.Equal(new[] { "datos" }, entryNames);
                // Twelve reports, in this exact order, each with a title containing "Title #1".
                // Each Total is 200 times its number, so 19 gives 3800.
                var numbers = new[] { 1, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 100 };
                Assert.Equal(numbers.Select(i => "Title #" + i), reports.Select(r => r.Title));
                Assert.Equal(numbers.Select(i => "Description #" + i), reports.Select(r => r.Description));
                Assert.Equal(numbers.Select(i => i * 200.0), reports.Select(r => r.Total));
            }
        }

        /// <summary>
        /// Every case returns a zip. Only the report count is compared, with 101 meaning nothing
        /// was filtered out.
        /// </summary>
        [Theory]
        [InlineData("", 101)]                       // no filter at all
        [InlineData("{\"Title\":\" \"}", 101)]      // a blank title filters nothing
        [InlineData("{\"Title\":\"title #1\"}", 0)] // the filter is case-sensitive
        public void FilterRules(string body, int count)
        {
            using (var client = new WebClient())
            {
                List<string> entryNames;
                Assert.Equal(count, Download(body, client, out entryNames).Count);
            }
        }
    }
}
