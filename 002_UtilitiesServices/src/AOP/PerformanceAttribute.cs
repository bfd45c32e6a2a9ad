/*
 * Applied as an around-advice, it starts a stopwatch, runs the method, and logs the elapsed
 * milliseconds under the name Type.Method. When the method returns a Task, the log entry is
 * written once that task ends, whatever its outcome.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using AspectInjector.Broker;
using Utilities.Services;

namespace Utilities.AOP.Performance
{
    /// <summary>
    /// Mesure la durée de l'appel (jusqu'à la fin de sa tâche s'il est asynchrone) et l'écrit dans le journal.
    /// </summary>
    [Aspect(Scope.Global)]
    [Injection(typeof(PerformanceAttribute))]
    [AttributeUsage(AttributeTargets.Method)]
    public class PerformanceAttribute : Attribute
    {
        [Advice(Kind.Around, Targets = Target.Method)]
        public object Measure([Argument(Source.Type)] Type type, [Argument(Source.Name)] string name,
            [Argument(Source.Target)] Func<object[], object> target, [Argument(Source.Arguments)] object[] args)
        {
            // The stopwatch is never stopped, so each read gives the time up to the moment Log
            // runs.
            var watch = Stopwatch.StartNew();
            var result = target(args);
            // For a method that returns a Task after 20 ms and whose task ends at 500 ms, the log
            // shows about 500 ms. If target throws, nothing is logged and the exception
            // propagates.
            if (result is Task task)
                task.ContinueWith(t => Log(type, name, watch));
            else
                Log(type, name, watch);
            return result;
        }

        static void Log(Type type, string name, Stopwatch watch)
            => UtilitiesServicesLocator.LogService.Logger.Information("Performance {Method} : {Duration} ms", $"{type.Name}.{name}", watch.ElapsedMilliseconds);
    }
}
