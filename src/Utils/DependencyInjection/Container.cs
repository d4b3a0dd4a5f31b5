/*
 * A static registry of services. RegisterAll creates every concrete IRegisterTypeCollection in an
 * assembly and records each type it lists under all of that type's interfaces. Resolve then
 * creates a new instance of the type recorded for the requested interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.Utils.DependencyInjection
{
    /// <summary>
    /// Maps each interface of a registered type to that type; Resolve creates a new instance.
    /// </summary>
    public static class Container
    {
        private static readonly Dictionary<Type, Type> _types = new Dictionary<Type, Type>();

        public static void RegisterAll(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes().Where(t => typeof(IRegisterTypeCollection).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract))
            {
                Register((IRegisterTypeCollection)Activator.CreateInstance(type));
            }
        }

        public static void Register(IRegisterTypeCollection collection)
        {
            foreach (RegisterType registerType in collection.RegisterTypes)
            {
                foreach (Type contract in registerType.Type.GetInterfaces())
                {
                    // A later type that implements the same interface overwrites the earlier
                    // entry, so the last one registered wins.
                    _types[contract] = registerType.Type;
                }
            }
        }

        public static T Resolve<T>()
        {
            if (!_types.TryGetValue(typeof(T), out Type type))
            {
                throw new InvalidOperationException("No type is registered for " + typeof(T).FullName + ".");
            }
            // The registered type needs a public parameterless constructor. Each call gives a new
            // object.
            return (T)Activator.CreateInstance(type);
        }
    }
}
