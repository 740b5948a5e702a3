// Plain stand-in for the Silverlight runtime's Application, which has no runtime on this
// platform: only what the client calls.
namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }
    }
}
