// Stands in for the maker's assembly initializer attribute (Lanlavik.Runtime.InitializerAttribute): an assembly
// attribute whose Initialize the framework runs once for the assembly that carries it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lanlavik.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public abstract class InitializerAttribute : Attribute
    {
        private static readonly HashSet<Assembly> _initialisees = new HashSet<Assembly>();

        public abstract void Initialize(Assembly assembly);

        /// <summary>Runs, once per assembly, the initializers the assembly carries.</summary>
        public static void InitializeAssembly(Assembly assembly)
        {
            // Held while the initializers run: a caller on another thread returns once the assembly is initialized.
            lock (_initialisees)
            {
                if (!_initialisees.Add(assembly))
                    return;
                foreach (InitializerAttribute initializer in assembly.GetCustomAttributes(typeof(InitializerAttribute), false))
                    initializer.Initialize(assembly);
            }
        }
    }
}
