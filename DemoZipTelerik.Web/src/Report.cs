/*
 * Holds one report row; its Title also serves as a search filter.
 */
using Newtonsoft.Json;
namespace DemoZipTelerik.Web
{
    public class Report
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public double Total { get; set; }
    }
}
