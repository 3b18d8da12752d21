// Stand-in for the maker's framework (namespaces Lanlavik, Lanlavik.Data): helpers on Guids and
// strings, and the deep
// copy of an entity's public properties (CloneableManager).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Lanlavik
{
    public static partial class StringHelper
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}

namespace Lanlavik.Data
{
    public static partial class CloneableManager
    {
        /// <summary>Copies every readable and writable public property of source into target;
        /// lists are copied into new lists of copied items, other classes are copied in depth.</summary>
        public static void DeepCopy(object source, object target)
        {
            foreach (var p in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    p.SetValue(target, Copy(p.GetValue(source, null)), null);
                }
            }
        }

        private static object Copy(object value)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    copy.Add(Copy(item));
                }
                return copy;
            }
            var clone = Activator.CreateInstance(value.GetType());
            DeepCopy(value, clone);
            return clone;
        }
    }
}

namespace Lanlavik.Data
{
    public static partial class EnumExtensions
    {
        /// <summary>The localized text of an enum value: the application's text under the key
        /// "EnumType_Value".</summary>
        public static string GetResourceString(this Enum value)
        {
            return ApplicationResources.Instance.GetString(value.GetType().Name + "_" + value);
        }
    }
}
