// Stand-in for the Ninject container, which no package registry here serves. It holds only what
// P6Demo and stubs/NBlock call: NinjectModule, IKernel and StandardKernel. The kernel really builds
// objects: bound service types (open generic ones too), transient or cached per scope object, and
// unbound concrete classes through their public constructor with the most parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Ninject.Modules
{
    public abstract class NinjectModule
    {
        public IKernel Kernel { get; set; }

        public abstract void Load();
    }
}

namespace Ninject
{
    public interface IKernel
    {
        /// <summary>Binds a service type to its implementation. scope gives the object that instances
        /// are cached for (null: a new instance each time).</summary>
        void Bind(Type service, Type implementation, Func<object> scope);

        /// <summary>An instance of the service, or null when it cannot be built.</summary>
        object TryGet(Type service);
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, KeyValuePair<Type, Func<object>>> bindings = new Dictionary<Type, KeyValuePair<Type, Func<object>>>();
        private readonly ConditionalWeakTable<object, Dictionary<Type, object>> cache = new ConditionalWeakTable<object, Dictionary<Type, object>>();

        public StandardKernel(params Modules.NinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Kernel = this;
                module.Load();
            }
        }

        public void Bind(Type service, Type implementation, Func<object> scope)
        {
            bindings[service] = new KeyValuePair<Type, Func<object>>(implementation, scope);
        }

        public object TryGet(Type service)
        {
            KeyValuePair<Type, Func<object>> binding;
            if (bindings.TryGetValue(service, out binding)
                || (service.IsGenericType && bindings.TryGetValue(service.GetGenericTypeDefinition(), out binding)))
            {
                var implementation = binding.Key.IsGenericTypeDefinition
                    ? binding.Key.MakeGenericType(service.GetGenericArguments()) : binding.Key;
                var scope = binding.Value == null ? null : binding.Value();
                if (scope == null) return Build(implementation);
                var instances = cache.GetOrCreateValue(scope);
                lock (instances)
                {
                    object instance;
                    if (!instances.TryGetValue(service, out instance))
                    {
                        instance = Build(implementation);
                        instances[service] = instance;
                    }
                    return instance;
                }
            }
            return service.IsAbstract || service.IsInterface || service.IsGenericTypeDefinition || service.IsPrimitive
                || service == typeof(string) ? null : Build(service);
        }

        private object Build(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null) return null;
            var arguments = new List<object>();
            foreach (var parameter in constructor.GetParameters())
            {
                var argument = TryGet(parameter.ParameterType);
                if (argument == null) return null;
                arguments.Add(argument);
            }
            return constructor.Invoke(arguments.ToArray());
        }
    }
}
