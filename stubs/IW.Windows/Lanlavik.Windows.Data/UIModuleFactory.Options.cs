// Stands in for the maker's module factory given options (Lanlavik.Windows.Data.UIModuleFactory.CreateModule): the module
// is built with the options handed to its constructor.
using System;

namespace Lanlavik.Windows.Data
{
    public static partial class UIModuleFactory
    {
        public static T CreateModule<T>(params UIModuleOption[] options)
        {
            return (T)Activator.CreateInstance(typeof(T), new object[] { options });
        }
    }
}
