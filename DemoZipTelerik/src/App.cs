using System.Windows;

namespace DemoZipTelerik
{
    /// <summary>
    /// The Silverlight application; it shows the search page.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            Startup += (o, e) => RootVisual = new MainPage();
        }
    }
}
