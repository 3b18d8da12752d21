// Stands in for the maker's ProvideValueEventArgs<T> (Lanlavik.Windows): an event that asks its handler for a value.
using System;

namespace Lanlavik.Windows
{
    public class ProvideValueEventArgs<T> : EventArgs
    {
        /// <summary>The value the handler gives (default when no handler sets it).</summary>
        public T Value { get; set; }
    }
}
