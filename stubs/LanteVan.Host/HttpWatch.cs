// Part of the host standing in for Android: counts the HTTP calls in flight (every HttpClient of the process),
// through .NET's HttpHandlerDiagnosticListener, so the screen waits for the answers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace LanteVan.Host
{
    class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>, IDisposable
    {
        const string Request = "System.Net.Http.Request";
        const string Response = "System.Net.Http.Response";
        readonly IDisposable _all;
        readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        int _inFlight;

        public HttpWatch() => _all = DiagnosticListener.AllListeners.Subscribe(this);

        public int InFlight => Volatile.Read(ref _inFlight);

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                lock (_subscriptions)
                    _subscriptions.Add(listener.Subscribe(this, name => name == Request || name == Response));
        }

        public void OnNext(KeyValuePair<string, object> value)
        {
            if (value.Key == Request)
                Interlocked.Increment(ref _inFlight);
            else if (value.Key == Response)
                Interlocked.Decrement(ref _inFlight);
        }

        public void OnCompleted() { }

        public void OnError(Exception error) { }

        public void Dispose()
        {
            _all.Dispose();
            lock (_subscriptions)
                _subscriptions.ForEach(s => s.Dispose());
        }
    }
}
