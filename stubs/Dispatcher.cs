// Plain stand-in for the Silverlight runtime's Dispatcher: the calls it is given run in order on
// one thread of its own, which plays the UI thread.
namespace System.Windows.Threading
{
    using System.Collections.Concurrent;
    using System.Threading;

    public class Dispatcher
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public Dispatcher()
        {
            var thread = new Thread(() =>
            {
                foreach (Action call in queue.GetConsumingEnumerable())
                    call();
            });
            // The UI thread does not keep the process alive on its own.
            thread.IsBackground = true;
            thread.Start();
        }

        public void BeginInvoke(Delegate method, params object[] args)
        {
            queue.Add(() => method.DynamicInvoke(args));
        }
    }
}
