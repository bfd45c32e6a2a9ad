/*
 * Runs the method with a logging SynchronizationContext installed, so errors from async void
 * bodies are logged and not rethrown. The advice swaps that context in, calls the target, and
 * restores the previous context. A faulted returned Task is logged through a continuation, and a
 * synchronous throw is logged and turns into null. SafeSynchronizationContext sends each callback
 * to the original context, or to the thread pool when there was none, wrapping each callback in a
 * try/catch that logs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AspectInjector.Broker;
using Utilities.Services;

namespace Utilities.AOP.SafeCommand
{
    /// <summary>
    /// Exécute la commande asynchrone et journalise, sans la relancer, l'erreur qu'elle lève, y compris après un await
    /// (une méthode async void rend son erreur au contexte de synchronisation capturé à son appel).
    /// </summary>
    [Aspect(Scope.Global)]
    [Injection(typeof(SafeCommandAsyncAttribute))]
    [AttributeUsage(AttributeTargets.Method)]
    public class SafeCommandAsyncAttribute : Attribute
    {
        [Advice(Kind.Around, Targets = Target.Method)]
        public object Execute([Argument(Source.Type)] Type type, [Argument(Source.Name)] string name,
            [Argument(Source.Target)] Func<object[], object> target, [Argument(Source.Arguments)] object[] args)
        {
            var command = $"{type.Name}.{name}";
            var previous = SynchronizationContext.Current;
            // An async void method captures SynchronizationContext.Current when it starts, so the
            // wrapper has to be current during target(args) for its later continuations to pass
            // through Safe.
            SynchronizationContext.SetSynchronizationContext(new SafeSynchronizationContext(previous, command));
            try
            {
                var result = target(args);
                if (result is Task task)
                    task.ContinueWith(t => Log(t.Exception.GetBaseException(), command), TaskContinuationOptions.OnlyOnFaulted);
                return result;
            }
            catch (Exception ex)
            {
                Log(ex, command);
                return null;
            }
            finally
            {
                // Restoring here, on success and on failure, keeps the wrapper from leaking into
                // the caller's later code.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        static void Log(Exception ex, string command)
            => UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de la commande {Command}", command);

        /// <summary>
        /// Passe le travail au contexte d'origine (ou au pool de threads) en journalisant ce qui échoue.
        /// </summary>
        class SafeSynchronizationContext : SynchronizationContext
        {
            readonly SynchronizationContext _inner;
            readonly string _command;

            public SafeSynchronizationContext(SynchronizationContext inner, string command)
            {
                _inner = inner;
                _command = command;
            }

            /// <summary>
            /// Each callback is wrapped so that an exception is logged under this command and does
            /// not reach the inner context or the thread.
            /// </summary>
            SendOrPostCallback Safe(SendOrPostCallback d) => state =>
            {
                try
                {
                    d(state);
                }
                catch (Exception ex)
                {
                    Log(ex, _command);
                }
            };

            public override void Post(SendOrPostCallback d, object state)
            {
                // Posts go to the original context when there was one, which keeps continuations
                // on its thread, for example a UI thread.
                if (_inner != null)
                    _inner.Post(Safe(d), state);
                else
                    ThreadPool.QueueUserWorkItem(s => Safe(d)(s), state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_inner != null)
                    _inner.Send(Safe(d), state);
                else
                    Safe(d)(state);
            }

            /// <summary>
            /// Async void methods report their start and end through these calls, so forwarding
            /// them keeps the inner context's own tracking correct.
            /// </summary>
            public override void OperationStarted() => _inner?.OperationStarted();

            public override void OperationCompleted() => _inner?.OperationCompleted();

            /// <summary>
            /// Returning this instance keeps the logging wrapper in place wherever the context is
            /// copied.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
