using System.Threading;
using System.Windows.Forms;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("ZalveRix.Tests.UiThreadFramework", "ZalveRix.Tests")]

namespace ZalveRix.Tests
{
    /// <summary>
    /// Mono's WindowsFormsSynchronizationContext posts every continuation to one control, made on
    /// the first thread that makes a Control. The tests run on changing threads, so that control
    /// is made here, on a thread that pumps messages for the whole run, as the program's own
    /// message loop does.
    /// </summary>
    public class UiThreadFramework : XunitTestFramework
    {
        public UiThreadFramework(IMessageSink sink) : base(sink)
        {
            ManualResetEventSlim ready = new ManualResetEventSlim();
            new Thread(() => { new Control(); ready.Set(); Application.Run(); }) { IsBackground = true }.Start();
            ready.Wait();
        }
    }
}
