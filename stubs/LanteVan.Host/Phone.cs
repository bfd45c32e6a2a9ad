// Stands in for the Android phone that runs the app: starts it on this host's platform services, then is its
// screen and touch in text (Screen prints the page on top, Do plays one command), waiting each time until the
// app is idle (no main-thread work, no timer or pause of the app due soon, no HTTP call in flight).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanteVan.Host
{
    public partial class Phone : IDisposable
    {
        static readonly TimeSpan MaxWait = TimeSpan.FromSeconds(5);
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(150);
        static readonly TimeSpan Soon = TimeSpan.FromSeconds(1);

        readonly List<string> _notes = new List<string>();
        readonly Dictionary<Timer, DateTime> _timers = new Dictionary<Timer, DateTime>();
        readonly List<object> _alerts = new List<object>();
        HttpWatch _http;
        LoopTicker _ticker;
        int _work;

        internal MainLoop Loop { get; private set; }

        public Application App { get; private set; }

        public bool Ended { get; private set; }

        public void Start(Func<Application> create)
        {
            Loop = new MainLoop(Unhandled);
            _http = new HttpWatch();
            Loop.Send(_ =>
            {
                // A French phone, as the app's users have: dates read and are typed dd/MM/yyyy.
                CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("fr-FR");
                Device.PlatformServices = new PlatformServices(this);
                Device.Info = new PhoneInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                Ticker.SetDefault(_ticker = new LoopTicker(this));
                DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => _alerts.Add(alert));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) => _alerts.Add(sheet));
                PrepareApp();
                App = create();
                Application.Current = App;
                App.SendStart();
            }, null);
        }

        // What the app needs of its own host before it is created (its platform services, its settings).
        partial void PrepareApp();

        public string Screen()
        {
            Settle();
            lock (_notes)
            {
                var notes = string.Concat(_notes.Select(n => "! " + n + "\n"));
                _notes.Clear();
                return _screen + notes;
            }
        }

        public string Do(string command)
        {
            var output = "> " + command + "\n";
            string refusal;
            try
            {
                refusal = Loop.Invoke(() => Execute(command.Trim()));
            }
            catch (InvalidOperationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                refusal = "error " + e.InnerException.GetType().Name + ": " + e.InnerException.Message;
            }
            if (refusal != null)
                output += "! " + refusal + "\n";
            return Ended ? output : output + Screen();
        }

        // A line told under the next screen (an outward action, an error the app didn't catch).
        internal void Note(string line)
        {
            lock (_notes)
                _notes.Add(line);
        }

        void Unhandled(Exception e)
        {
            Console.Error.WriteLine(e);
            Note("unhandled " + e.GetType().Name + ": " + e.Message);
        }

        internal void Quit()
        {
            if (Ended)
                return;
            Ended = true;
            App?.SendSleep();
        }

        internal void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Loop.Post(__ =>
            {
                lock (_timers)
                    _timers[timer] = DateTime.UtcNow + interval;
                if (!callback())
                    lock (_timers)
                    {
                        _timers.Remove(timer);
                        timer.Dispose();
                    }
            }, null), null, interval, interval);
            lock (_timers)
                _timers[timer] = DateTime.UtcNow + interval;
        }

        bool TimerDueSoon()
        {
            lock (_timers)
                if (_timers.Values.Any(due => due - DateTime.UtcNow < Soon))
                    return true;
            return PauseDueSoon();
        }

        // The app's pauses (await Task.Delay on the main thread) are timers of the runtime's own queues, their task the
        // state, posting its continuation to a synchronization context (the main loop's, or the one that the app wraps
        // it in): one due soon is waited for, as a phone shows the view that the app puts on screen after it.
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static readonly Type TimerQueue = typeof(Timer).Assembly.GetType("System.Threading.TimerQueue");
        static readonly Type QueueTimer = typeof(Timer).Assembly.GetType("System.Threading.TimerQueueTimer");
        static readonly Type ContextContinuation = typeof(Task).Assembly.GetType("System.Threading.Tasks.SynchronizationContextAwaitTaskContinuation");
        static readonly PropertyInfo Queues = TimerQueue.GetProperty("Instances", Members), QueueLock = TimerQueue.GetProperty("SharedLock", Members);
        static readonly FieldInfo[] Lists = { TimerQueue.GetField("_shortTimers", Members), TimerQueue.GetField("_longTimers", Members) };
        static readonly FieldInfo Next = QueueTimer.GetField("_next", Members), State = QueueTimer.GetField("_state", Members),
            StartTicks = QueueTimer.GetField("_startTicks", Members), DueTime = QueueTimer.GetField("_dueTime", Members),
            Continuation = typeof(Task).GetField("m_continuationObject", Members);

        static bool PauseDueSoon()
        {
            foreach (var queue in (Array)Queues.GetValue(null))
                using (((Lock)QueueLock.GetValue(queue)).EnterScope())
                    foreach (var list in Lists)
                        for (var timer = list.GetValue(queue); timer != null; timer = Next.GetValue(timer))
                            if (State.GetValue(timer) is Task pause && ContextContinuation.IsInstanceOfType(Continuation.GetValue(pause))
                                && (long)StartTicks.GetValue(timer) + (uint)DueTime.GetValue(timer) - Environment.TickCount64 < Soon.TotalMilliseconds)
                                return true;
            return false;
        }

        bool Idle => !Loop.Busy && _http.InFlight == 0 && Volatile.Read(ref _work) == 0 && !TimerDueSoon() && !_ticker.Running;

        // Waits until the app is idle, lets the "renderers" do their part (items, web views, appearing), and
        // again until that started nothing more; then the screen is printed.
        void Settle()
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                var quiet = Stopwatch.StartNew();
                while (clock.Elapsed < MaxWait && quiet.Elapsed < Quiet)
                {
                    if (!Idle)
                        quiet.Restart();
                    Thread.Sleep(10);
                }
                bool changed;
                try
                {
                    changed = Loop.Invoke(Render);
                }
                catch (InvalidOperationException e)
                {
                    Unhandled(e.InnerException);
                    break;
                }
                if (!changed || clock.Elapsed >= MaxWait)
                    break;
            }
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            lock (_timers)
                foreach (var timer in _timers.Keys)
                    timer.Dispose();
            _http?.Dispose();
            Loop?.Stop();
        }
    }
}
