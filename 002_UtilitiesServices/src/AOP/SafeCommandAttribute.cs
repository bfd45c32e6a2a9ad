/*
 * As an around-advice, it runs the method, logs any exception it throws with the name Type.Method,
 * and returns null in place of a result. Only exceptions thrown during the call are caught. When a
 * returned Task faults later, that error is stored in the task and this advice never sees it.
 */
using System;
using AspectInjector.Broker;
using Utilities.Services;

namespace Utilities.AOP.SafeCommand
{
    /// <summary>
    /// Exécute la commande et journalise, sans la relancer, l'erreur qu'elle lève.
    /// </summary>
    [Aspect(Scope.Global)]
    [Injection(typeof(SafeCommandAttribute))]
    [AttributeUsage(AttributeTargets.Method)]
    public class SafeCommandAttribute : Attribute
    {
        [Advice(Kind.Around, Targets = Target.Method)]
        public object Execute([Argument(Source.Type)] Type type, [Argument(Source.Name)] string name,
            [Argument(Source.Target)] Func<object[], object> target, [Argument(Source.Arguments)] object[] args)
        {
            try
            {
                // The target's result, a Task included, is returned unchanged.
                return target(args);
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de la commande {Command}", $"{type.Name}.{name}");
                return null;
            }
        }
    }
}
