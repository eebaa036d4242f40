// Stand-in for the phone's main thread: Android's Looper and its message queue, as MAUI sees it
// through IDispatcherProvider / IDispatcher / IDispatcherTimer, with a SynchronizationContext so that
// `await` on this thread comes back to it. Part of the phone stand-in (stubs/Device), nothing more.
using System.Diagnostics.Tracing;
using Microsoft.Maui.Dispatching;

namespace DeviceStandIn;

/// <summary>One UI thread with a work queue and timers. Settle() waits until the app's pending work is done.</summary>
public sealed class UiThread : IDispatcherProvider, IDispatcher, IDisposable
{
    /// <summary>A timer or Task.Delay due later than this is a long wait, not pending work.</summary>
    public static readonly TimeSpan LongWait = TimeSpan.FromSeconds(1.5);
    /// <summary>An await still open after this long is the app waiting: for the person, or on a long job.</summary>
    public static readonly TimeSpan StillFor = TimeSpan.FromSeconds(5);
    static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(100);
    static readonly List<UiThread> live = new();

    readonly Thread thread;
    readonly Action<Exception> onError;
    readonly Queue<(Action Work, bool Counts)> queue = new();
    readonly List<(DateTime Due, Action Work, bool Counts)> timers = new();
    readonly Dictionary<int, DateTime> pending = new();   // task awaited or begun on this thread -> until when it counts
    DateTime lastBusy = DateTime.UtcNow;
    bool running, stopped;

    public UiThread(Action<Exception> onError)
    {
        this.onError = onError;
        AwaitTracker.Start();
        lock (live)
            live.Add(this);
        thread = new Thread(Loop) { IsBackground = true, Name = "main" };
        thread.Start();
    }

    public bool IsDispatchRequired => Thread.CurrentThread != thread;
    IDispatcher IDispatcherProvider.GetForCurrentThread() => IsDispatchRequired ? null : this;

    public bool Dispatch(Action action) { Post(action); return true; }
    public bool DispatchDelayed(TimeSpan delay, Action action) { Post(action, delay); return true; }
    public IDispatcherTimer CreateTimer() => new Timer(this);

    /// <summary>Queues work; delayed work counts as pending once due within LongWait, unless counts is false.</summary>
    public void Post(Action action, TimeSpan delay = default, bool counts = true)
    {
        lock (queue)
        {
            if (delay > TimeSpan.Zero)
                timers.Add((DateTime.UtcNow + delay, action, counts));
            else
                queue.Enqueue((action, counts));
            Monitor.PulseAll(queue);
        }
    }

    /// <summary>Runs func on the UI thread and waits for its result.</summary>
    public T Invoke<T>(Func<T> func)
    {
        if (!IsDispatchRequired)
            return func();
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        Post(() => { try { done.SetResult(func()); } catch (Exception e) { done.SetException(e); } });
        return done.Task.GetAwaiter().GetResult();
    }

    public void Invoke(Action action) => Invoke(() => { action(); return 0; });

    /// <summary>
    /// Waits until the queue is empty, no timer is due within LongWait, no `await` on this thread still waits
    /// for its task (for LongWait if that is a Task.Delay, else for StillFor), no task begun here (Task.Run,
    /// Task.Delay, ContinueWith) younger than LongWait still runs, and this has held for a short quiet period.
    /// False on timeout.
    /// </summary>
    public bool Settle(TimeSpan timeout)
    {
        var end = DateTime.UtcNow + timeout;
        lock (queue)
        {
            while (true)
            {
                var now = DateTime.UtcNow;
                if (Busy(now))
                    lastBusy = now;
                else if (now - lastBusy >= Quiet)
                    return true;
                if (now >= end)
                    return false;
                Monitor.Wait(queue, Quiet / 4);
            }
        }
    }

    /// <summary>Lets the app run for a while, as a person waiting would.</summary>
    public void Wait(TimeSpan time) => Thread.Sleep(time);

    public void Dispose()
    {
        lock (live)
            live.Remove(this);
        lock (queue)
        {
            stopped = true;
            Monitor.PulseAll(queue);
        }
    }

    bool Busy(DateTime now)
    {
        if (running || queue.Count > 0 || timers.Any(t => t.Counts && t.Due - now < LongWait))
            return true;
        lock (pending)
        {
            foreach (var over in pending.Where(p => p.Value <= now).Select(p => p.Key).ToList())
                pending.Remove(over);
            return pending.Count > 0;
        }
    }

    void Loop()
    {
        SynchronizationContext.SetSynchronizationContext(new Context(this));
        while (true)
        {
            (Action Work, bool Counts) work;
            lock (queue)
            {
                while (true)
                {
                    if (stopped)
                        return;
                    var now = DateTime.UtcNow;
                    var due = timers.FindIndex(t => t.Due <= now);
                    if (due >= 0)
                    {
                        work = (timers[due].Work, timers[due].Counts);
                        timers.RemoveAt(due);
                        break;
                    }
                    if (queue.TryDequeue(out work))
                        break;
                    Monitor.Wait(queue, timers.Count == 0 ? Timeout.InfiniteTimeSpan : timers.Min(t => t.Due) - now);
                }
                running = work.Counts;
            }
            try { work.Work(); }
            catch (Exception e) { onError(e); }
            lock (queue)
            {
                if (running)
                    lastBusy = DateTime.UtcNow;
                running = false;
                Monitor.PulseAll(queue);
            }
        }
    }

    void Pending(int taskId, TimeSpan countsFor)
    {
        lock (pending)
            pending[taskId] = DateTime.UtcNow + countsFor;
    }

    static void Done(int taskId)
    {
        lock (live)
            foreach (var ui in live)
                lock (ui.pending)
                    ui.pending.Remove(taskId);
    }

    sealed class Context(UiThread ui) : SynchronizationContext
    {
        public readonly UiThread Ui = ui;
        public override void Post(SendOrPostCallback d, object state) => Ui.Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => Ui.Invoke(() => d(state));
        public override SynchronizationContext CreateCopy() => this;
    }

    /// <summary>IDispatcherTimer on the UI thread; a repeating timer is never pending work.</summary>
    sealed class Timer(UiThread ui) : IDispatcherTimer
    {
        int generation;
        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning { get; private set; }
        public event EventHandler Tick;

        public void Start()
        {
            if (IsRunning)
                return;
            IsRunning = true;
            Schedule(++generation);
        }

        public void Stop()
        {
            IsRunning = false;
            generation++;
        }

        void Schedule(int gen) => ui.Post(() =>
        {
            if (gen != generation || !IsRunning)
                return;
            if (!IsRepeating)
                IsRunning = false;
            Tick?.Invoke(this, EventArgs.Empty);
            if (IsRepeating && IsRunning && gen == generation)
                Schedule(gen);
        }, Interval, counts: !IsRepeating);
    }

    /// <summary>
    /// Sees, through the runtime's Task events, each `await` that suspends on a UI thread (TaskWaitBegin /
    /// TaskWaitEnd), each task begun there (TraceOperationBegin / End, async methods aside, since their awaits
    /// are seen), and which tasks are Task.Delay timers.
    /// </summary>
    sealed class AwaitTracker : EventListener
    {
        static AwaitTracker instance;
        readonly HashSet<int> delays = new();

        public static void Start()
        {
            lock (live)
                instance ??= new AwaitTracker();
        }

        protected override void OnEventSourceCreated(EventSource source)
        {
            if (source.Name == "System.Threading.Tasks.TplEventSource")
                EnableEvents(source, EventLevel.Verbose, (EventKeywords)(0x1 | 0x2 | 0x8));   // TaskTransfer, Tasks, AsyncCausalityOperation
        }

        protected override void OnEventWritten(EventWrittenEventArgs e)
        {
            var ui = (SynchronizationContext.Current as Context)?.Ui;
            switch (e.EventName)
            {
                case "TraceOperationBegin":
                    if (e.Payload[1] is "Task.Delay")
                        lock (delays) delays.Add((int)e.Payload[0]);
                    if (ui != null && e.Payload[1] is string name && !name.StartsWith("Async"))
                        ui.Pending((int)e.Payload[0], LongWait);
                    break;
                case "TraceOperationEnd":
                    lock (delays) delays.Remove((int)e.Payload[0]);
                    Done((int)e.Payload[0]);
                    break;
                case "TaskWaitBegin" when ui != null && (int)e.Payload[3] == 2:   // an await that suspends
                    bool delay;
                    lock (delays) delay = delays.Contains((int)e.Payload[2]);
                    ui.Pending((int)e.Payload[2], delay ? LongWait : StillFor);
                    break;
                case "TaskWaitEnd":
                    Done((int)e.Payload[2]);
                    break;
            }
        }
    }
}
