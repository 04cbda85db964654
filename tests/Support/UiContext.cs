// Test helper: stands in for Application.Run's context on a test's thread. Background work
// (BackgroundWorker, the CAM monitor's page worker) posts its end here, and Drain runs it on the
// test's thread. Mono's Control constructor would put a WindowsFormsSynchronizationContext in its
// place, which posts to the first thread that used Windows Forms (maybe another test's, which no one
// pumps): while one is in use, AutoInstall is off; Dispose puts it and the thread's context back.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace Suite.Tests.Support
{
    public sealed class UiContext : SynchronizationContext, IDisposable
    {
        private readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> queue = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();
        private readonly SynchronizationContext previous = Current;
        private readonly bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;

        public UiContext()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SetSynchronizationContext(this);
        }

        public override void Post(SendOrPostCallback d, object state) { queue.Enqueue(Tuple.Create(d, state)); }

        public void Drain() { while (queue.TryDequeue(out Tuple<SendOrPostCallback, object> w)) w.Item1(w.Item2); }

        public void Dispose()
        {
            WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
            SetSynchronizationContext(previous);
        }
    }
}
