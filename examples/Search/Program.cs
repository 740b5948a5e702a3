using System;
using System.Threading;
using System.Windows;
using DemoZipTelerik.ViewModel;

namespace DemoZipTelerik.Examples
{
    /// <summary>
    /// Does the Silverlight host's part: searches by the title given as argument, as the page's
    /// button does, and prints the reports that come back.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            new Application { RootVisual = new UIElement() };
            var viewModel = new ReportViewModel();
            var listChanged = new ManualResetEvent(false);
            viewModel.PropertyChanged += (o, e) =>
            {
                if (e.PropertyName == "ListReports")
                    listChanged.Set();
            };

            if (args.Length > 0)
                viewModel.Search.Title = args[0];
            viewModel.SearchCommand.Execute(null);

            if (!listChanged.WaitOne(TimeSpan.FromSeconds(60)))
            {
                Console.Error.WriteLine("No reports came back; is the site started?");
                return 1;
            }
            foreach (var report in viewModel.ListReports)
                Console.WriteLine("{0}\t{1}\t{2}", report.Title, report.Description, report.Total);
            Console.WriteLine("{0} reports", viewModel.ListReports.Count);
            return 0;
        }
    }
}
