// Stands in for Android's main (UI) thread looper: one thread of its own runs the posted work in order.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace LanteVan.Host
{
    class MainLoop : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread _thread;
        readonly Action<Exception> _onError;
        int _pending;

        public MainLoop(Action<Exception> onError)
        {
            _onError = onError;
            _thread = new Thread(Run) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        public bool IsLoopThread => Thread.CurrentThread == _thread;

        public bool Busy => Volatile.Read(ref _pending) > 0;

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref _pending);
            if (!_queue.TryAddSafe((d, state)))
                Interlocked.Decrement(ref _pending);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsLoopThread)
            {
                d(state);
                return;
            }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Post(_ =>
            {
                try { d(state); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            }, null);
            done.Wait();
            if (error != null)
                throw new InvalidOperationException(error.Message, error);
        }

        public T Invoke<T>(Func<T> f)
        {
            T result = default;
            Send(_ => result = f(), null);
            return result;
        }

        public override SynchronizationContext CreateCopy() => this;

        public void Stop() => _queue.CompleteAdding();

        void Run()
        {
            SetSynchronizationContext(this);
            foreach (var (d, state) in _queue.GetConsumingEnumerable())
            {
                // Work that throws goes to onError, and the loop carries on with the next item. On
                // Android, an exception left unhandled on the main thread ends the app.
                try { d(state); }
                catch (Exception e) { _onError(e); }
                finally { Interlocked.Decrement(ref _pending); }
            }
        }
    }

    static class QueueExtensions
    {
        public static bool TryAddSafe<T>(this BlockingCollection<T> queue, T item)
        {
            try { return queue.TryAdd(item); }
            catch (InvalidOperationException) { return false; }
        }
    }
}
