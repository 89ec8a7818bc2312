// Stands in for the phone platform's main (UI) thread and its message loop.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraveRel.Platform
{
    /// <summary>
    /// The stand-in phone platform: one UI thread with a work queue, plus the Xamarin.Forms device services.
    /// Call <see cref="Init"/> once before creating the Application.
    /// </summary>
    public static class UiPlatform
    {
        static readonly object gate = new object();
        static readonly object initGate = new object();
        static readonly Queue<(Action action, bool counts)> queue = new Queue<(Action, bool)>();
        static readonly List<Exception> errors = new List<Exception>();
        static readonly List<Uri> openedUris = new List<Uri>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static Thread uiThread;
        static bool running;
        static long lastActivity;
        static int pendingAsync;

        /// <summary>Exceptions thrown by work on the UI thread that nothing caught (a phone would crash on them).</summary>
        public static IReadOnlyList<Exception> Errors { get { lock (gate) return errors.ToArray(); } }

        /// <summary>URIs the app asked the platform to open (Device.OpenUri).</summary>
        public static IReadOnlyList<Uri> OpenedUris { get { lock (gate) return openedUris.ToArray(); } }

        /// <summary>True once the app asked the platform to quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Stand-ins for the platform head's custom renderers, by view type: each runs once on its view when the view's page first comes on screen.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, Action<Element>> Renderers = new System.Collections.Concurrent.ConcurrentDictionary<Type, Action<Element>>();

        /// <summary>True when called on the UI thread.</summary>
        public static bool IsUiThread => Thread.CurrentThread == uiThread;

        /// <summary>
        /// Sets up the platform once: starts the UI thread, sets Device.PlatformServices, Device.Info, the phone idiom,
        /// the system resources provider and the dialog/page-lifecycle presenter. Later calls do nothing.
        /// </summary>
        public static void Init()
        {
            lock (initGate)
            {
                if (uiThread != null) return;
                uiThread = new Thread(Loop) { IsBackground = true, Name = "UI" };
                uiThread.Start();
                DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
                Device.PlatformServices = new PlatformServices();
                Device.Info = new StandInDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                Invoke(Presenter.Init);
            }
        }

        /// <summary>Queues an action on the UI thread (what Device.BeginInvokeOnMainThread does).</summary>
        public static void Post(Action action) => Enqueue(action, true);

        internal static void Enqueue(Action action, bool counts)
        {
            lock (gate)
            {
                queue.Enqueue((action, counts));
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Runs an action on the UI thread and waits for it; its exception is rethrown here.</summary>
        public static void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        /// <summary>Runs a function on the UI thread and returns its result; its exception is rethrown here.</summary>
        public static T Invoke<T>(Func<T> func)
        {
            if (IsUiThread) return func();
            T result = default;
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = func(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>
        /// Waits until the app has settled: the UI queue is empty, no HTTP request of the process is in flight, and nothing
        /// has run on the queue for <paramref name="quietMs"/> milliseconds (animation frames do not count). While async void
        /// work started on the UI thread (event handlers, OnAppearing…) is still awaiting something, the quiet time is
        /// <paramref name="pendingMs"/> instead, so short delays in flows are waited out, unless a dialog waits for the user.
        /// Returns false when <paramref name="timeoutMs"/> passes first. Must not be called on the UI thread.
        /// </summary>
        public static bool WaitIdle(int quietMs = 200, int timeoutMs = 30000, int pendingMs = 2000)
        {
            if (IsUiThread) throw new InvalidOperationException("WaitIdle cannot be called on the UI thread");
            var end = clock.ElapsedMilliseconds + timeoutMs;
            lock (gate)
            {
                while (true)
                {
                    var now = clock.ElapsedMilliseconds;
                    bool busy = running || HasCountingWork() || HttpWatch.InFlight > 0;
                    var quiet = Volatile.Read(ref pendingAsync) > 0 && !Presenter.HasDialog ? Math.Max(quietMs, pendingMs) : quietMs;
                    if (!busy && now - lastActivity >= quiet) return true;
                    if (now >= end) return false;
                    var wait = busy ? 10 : quiet - (now - lastActivity);
                    Monitor.Wait(gate, (int)Math.Max(1, Math.Min(wait, end - now)));
                }
            }
        }

        static bool HasCountingWork()
        {
            foreach (var item in queue) if (item.counts) return true;
            return false;
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
            while (true)
            {
                (Action action, bool counts) item;
                lock (gate)
                {
                    while (queue.Count == 0) Monitor.Wait(gate);
                    item = queue.Dequeue();
                    if (item.counts) running = true;
                }
                try
                {
                    item.action();
                    if (item.counts) Presenter.Update();
                }
                catch (Exception ex) { ReportError(ex); }
                finally
                {
                    lock (gate)
                    {
                        if (item.counts) { running = false; lastActivity = clock.ElapsedMilliseconds; }
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }

        internal static void ReportError(Exception ex)
        {
            lock (gate) errors.Add(ex);
            Console.Error.WriteLine("UI thread: unhandled " + ex);
        }

        /// <summary>Marks activity now (an HTTP answer arrived) and wakes idle waiters.</summary>
        internal static void Touch()
        {
            lock (gate) { lastActivity = clock.ElapsedMilliseconds; Monitor.PulseAll(gate); }
        }

        internal static void RecordUri(Uri uri) { lock (gate) openedUris.Add(uri); }

        sealed class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => UiPlatform.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
            // Async void methods report their start and end here; WaitIdle uses the count.
            public override void OperationStarted() => Interlocked.Increment(ref pendingAsync);
            public override void OperationCompleted() { Interlocked.Decrement(ref pendingAsync); Touch(); }
        }
    }

    /// <summary>Counts the process's HTTP requests in flight (HttpClient's diagnostic events), so idle waits cover network round trips.</summary>
    sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static int inFlight;
        internal static int InFlight => Volatile.Read(ref inFlight);

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this, name => name == "System.Net.Http.Request" || name == "System.Net.Http.Response");
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.Request") Interlocked.Increment(ref inFlight);
            else if (e.Key == "System.Net.Http.Response") { Interlocked.Decrement(ref inFlight); UiPlatform.Touch(); }
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }
}
