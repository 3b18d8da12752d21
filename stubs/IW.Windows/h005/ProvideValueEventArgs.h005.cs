// Stands in for the maker's event arguments by which a view asks its handlers for a value (Lanlavik.Windows.Data).
using System;

namespace Lanlavik.Windows.Data
{
    public class ProvideValueEventArgs<T> : EventArgs
    {
        /// <summary>The value a handler gives (the default when none does).</summary>
        public T Value { get; set; }
    }
}
