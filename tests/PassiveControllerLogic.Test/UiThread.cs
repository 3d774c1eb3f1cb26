using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The one thread the tests that use windows run on. Mono's WindowsFormsSynchronizationContext
    /// posts every callback (a BackgroundWorker's completion, an await's continuation) to the thread
    /// that first used it, and xunit runs each test on whatever thread is free: a window opened on
    /// another thread would never get them. Mono's thread pool, starting from two threads, adds
    /// none for minutes while the windows' workers hold them and the browser driver's start waits
    /// on its own queued work: the pool starts with enough.
    /// </summary>
    static class UiThread
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static UiThread()
        {
            ThreadPool.SetMinThreads(64, 64);
            var thread = new Thread(() =>
            {
                foreach (Action test in work.GetConsumingEnumerable())
                    test();
            }) { IsBackground = true, Name = "UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { test(); }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            failure?.Throw();
        }

        /// <summary>
        /// An async test, its window messages handled until it ends.
        /// </summary>
        public static void Run(Func<Task> test)
        {
            Run(() =>
            {
                Task task = test();
                while (!task.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                task.GetAwaiter().GetResult();
            });
        }
    }
}
