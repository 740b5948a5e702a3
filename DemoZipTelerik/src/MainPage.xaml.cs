/*
 * Builds the page from its markup, then gives it a fresh ReportViewModel to bind to.
 */
using System.Windows.Controls;
using DemoZipTelerik.ViewModel;

namespace DemoZipTelerik
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            DataContext = new ReportViewModel();
        }
    }
}
