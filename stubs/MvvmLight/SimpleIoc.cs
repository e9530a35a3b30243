// Stand-in for GalaSoft.MvvmLight.Ioc.SimpleIoc: registrations by type and key, one cached instance each,
// constructor arguments injected from the container. It serves the CommonServiceLocator interface.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommonServiceLocator;

namespace GalaSoft.MvvmLight.Ioc
{
    public class SimpleIoc : ServiceLocatorImplBase
    {
        private static readonly SimpleIoc _default = new SimpleIoc();
        private readonly Dictionary<Type, Type> _classes = new Dictionary<Type, Type>();
        private readonly Dictionary<Tuple<Type, string>, Func<object>> _factories = new Dictionary<Tuple<Type, string>, Func<object>>();
        private readonly Dictionary<Tuple<Type, string>, object> _instances = new Dictionary<Tuple<Type, string>, object>();

        public static SimpleIoc Default
        {
            get { return _default; }
        }

        public void Register<TInterface, TClass>() where TClass : class, TInterface
        {
            // Silently replaces an earlier registration for the same type, where MvvmLight's
            // SimpleIoc throws when a class is already registered.
            _classes[typeof(TInterface)] = typeof(TClass);
        }

        public void Register<TClass>() where TClass : class
        {
            _classes[typeof(TClass)] = typeof(TClass);
        }

        public void Register<TClass>(Func<TClass> factory, string key) where TClass : class
        {
            _factories[Tuple.Create(typeof(TClass), key)] = factory;
        }

        public TService GetInstanceWithoutCaching<TService>()
        {
            return (TService)Create(typeof(TService), null);
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            Tuple<Type, string> id = Tuple.Create(serviceType, key);
            lock (_instances)
            {
                if (!_instances.TryGetValue(id, out object instance))
                {
                    instance = Create(serviceType, key);
                    _instances.Add(id, instance);
                }
                return instance;
            }
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _instances.Where(i => i.Key.Item1 == serviceType).Select(i => i.Value).ToList();
        }

        private object Create(Type serviceType, string key)
        {
            if (_factories.TryGetValue(Tuple.Create(serviceType, key), out Func<object> factory))
            {
                return factory();
            }
            if (key != null || !_classes.TryGetValue(serviceType, out Type type))
            {
                throw new InvalidOperationException("Type not found in cache: " + serviceType.FullName);
            }
            // Takes the constructor with the most parameters, where MvvmLight's SimpleIoc throws
            // on several constructors unless one is marked PreferredConstructor.
            ConstructorInfo ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).Last();
            object[] args = ctor.GetParameters().Select(p => GetInstance(p.ParameterType)).ToArray();
            return ctor.Invoke(args);
        }
    }
}
