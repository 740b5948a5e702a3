/*
 * Tests the client's search path against the real site. The first test drives ReportViewModel's
 * search command and waits for ListReports to change. The second calls ReportModel directly and
 * expects the completed event with a null result when nothing answers.
 */
using System;
using System.Threading;
using System.Windows;
using DemoZipTelerik.Model;
using DemoZipTelerik.ViewModel;
using Xunit;

namespace DemoZipTelerik.Tests
{
    public class ReportViewModelTests
    {
        [Fact]
        public void SearchCommandReplacesListReportsWithTheMatchingReports()
        {
            // What the Silverlight host sets up before the page makes its view model.
            new Application { RootVisual = new UIElement() };
            var viewModel = new ReportViewModel();
            // Set from the PropertyChanged handler, which may fire on another thread, so the test
            // blocks on it instead of reading the list at once.
            var listChanged = new ManualResetEventSlim();
            viewModel.PropertyChanged += (o, e) =>
            {
                if (e.PropertyName == "ListReports")
                    listChanged.Set();
            };

            viewModel.Search.Title = "Title #100";
            viewModel.SearchCommand.Execute(null);

            // A minute with no change fails the test instead of hanging the run.
            Assert.True(listChanged.Wait(TimeSpan.FromSeconds(60)));
            // Searching "Title #100" must match exactly one report; its Total of 20000 is 100 ×
            // 200, the same rule the generator tests check.
            Report report = Assert.Single(viewModel.ListReports);
            Assert.Equal("Title #100", report.Title);
            Assert.Equal("Description #100", report.Description);
            Assert.Equal(20000, report.Total);
        }

        // Run by test.sh before it starts the site.
        [Fact]
        public void SearchEndsWithNoResultWhenTheSiteIsNotStarted()
        {
            new Application { RootVisual = new UIElement() };
            var model = new ReportModel();
            var ended = new ManualResetEventSlim();
            object result = null;
            model.GetListReportDetailsCompleted += (o, e) =>
            {
                // Result is captured here and asserted only after the wait, so the check sees what
                // the event carried.
                result = e.Result;
                ended.Set();
            };

            model.GetListReportDetails(new Report { Title = "Title #100" });

            Assert.True(ended.Wait(TimeSpan.FromSeconds(60)));
            // A failed request must still end in the completed event with no result, not in an
            // exception; this holds only while the site is down.
            Assert.Null(result);
        }
    }
}
