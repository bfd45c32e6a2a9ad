// Stand-in for Prism's container abstractions (Prism.Ioc) and their Unity implementation (Prism.Unity).
using System;
using System.Linq;
using Unity;
using Unity.Resolution;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);
        object Resolve(Type type, params (Type Type, object Instance)[] parameters);
        T Resolve<T>();
    }

    /// <summary>
    /// This registry offers only three registrations. Prism's has many more, such as named, scoped
    /// and by-Type ones.
    /// </summary>
    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance<TInterface>(TInterface instance);
        IContainerRegistry RegisterSingleton<TFrom, TTo>() where TTo : TFrom;
        IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom;
    }
}

namespace Prism.Unity
{
    using Prism.Ioc;

    class UnityContainerExtension : IContainerProvider, IContainerRegistry
    {
        readonly IUnityContainer _container = new UnityContainer();

        public object Resolve(Type type) => _container.Resolve(type);

        /// <summary>Resolves the type, handing the given instances to every constructor that asks for their type.</summary>
        public object Resolve(Type type, params (Type Type, object Instance)[] parameters) =>
            _container.Resolve(type, parameters.Select(p => (ResolverOverride)new DependencyOverride(p.Type, p.Instance)).ToArray());

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public IContainerRegistry RegisterInstance<TInterface>(TInterface instance)
        {
            _container.RegisterInstance(instance);
            return this;
        }

        public IContainerRegistry RegisterSingleton<TFrom, TTo>() where TTo : TFrom
        {
            _container.RegisterSingleton<TFrom, TTo>();
            return this;
        }

        public IContainerRegistry Register<TFrom, TTo>() where TTo : TFrom
        {
            _container.RegisterType<TFrom, TTo>();
            return this;
        }
    }
}
