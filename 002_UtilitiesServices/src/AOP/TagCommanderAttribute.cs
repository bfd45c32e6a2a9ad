/*
 * Runs the constructor or method first and then sends the tag parameters through the TagCommander
 * service. Because the send comes after target, an exception skips it and propagates.
 */
using System;
using System.Reflection;
using AspectInjector.Broker;
using Utilities.Services;

namespace Utilities.AOP.Analytics
{
    /// <summary>
    /// Exécute le constructeur ou la méthode puis envoie ses <see cref="Parameters"/> (ou ceux posés sur la classe) à TagCommander.
    /// </summary>
    [Aspect(Scope.PerInstance)]
    [Injection(typeof(TagCommanderAttribute))]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Method)]
    public class TagCommanderAttribute : Attribute
    {
        public string[] Parameters { get; set; }

        [Advice(Kind.Around, Targets = Target.Constructor | Target.Method)]
        public object SendTags([Argument(Source.Metadata)] MethodBase method, [Argument(Source.Type)] Type type, [Argument(Source.Name)] string name,
            [Argument(Source.Target)] Func<object[], object> target, [Argument(Source.Arguments)] object[] args)
        {
            var result = target(args);
            // An attribute on the method takes precedence over one on the class, even with null
            // Parameters. For example, a method marked [TagCommander] with no Parameters, on a
            // class with Parameters = {"a"}, sends nothing.
            var parameters = (method.GetCustomAttribute<TagCommanderAttribute>() ?? type.GetCustomAttribute<TagCommanderAttribute>())?.Parameters;
            // A null or empty array sends no tags.
            if (parameters != null && parameters.Length > 0)
                UtilitiesServicesLocator.TagCommanderService.SendTags(parameters);
            return result;
        }
    }
}
