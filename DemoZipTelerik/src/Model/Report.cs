/*
 * Plain data record for one report: a title, a description and a numeric total, each a settable
 * property over a private field; ReportModel fills lists of these from JSON.
 */
namespace DemoZipTelerik.Model
{
    public class Report
    {
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private double total;

        public double Total
        {
            get { return total; }
            set { total = value; }
        }
    }
}
