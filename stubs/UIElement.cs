// Plain stand-in for the Silverlight runtime's UIElement: only what the client calls.
namespace System.Windows
{
    using System.Windows.Threading;

    public class UIElement
    {
        // Every element belongs to the one UI thread.
        private static readonly Dispatcher UIThread = new Dispatcher();

        public Dispatcher Dispatcher
        {
            get { return UIThread; }
        }
    }
}
