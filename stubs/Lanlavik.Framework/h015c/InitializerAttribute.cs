// Stands in for the maker's assembly initializer attribute (Lanlavik.Runtime.InitializerAttribute): an assembly
// attribute whose Initialize the framework runs once for the assembly that carries it.
using System;
using System.Reflection;

namespace Lanlavik.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public abstract class InitializerAttribute : Attribute
    {
        public abstract void Initialize(Assembly assembly);
    }
}
