// Stands in for the maker's per-control lookup events (Lanlavik.Windows.Controls.Lookup.LookupEvents.Initialize): the
// handlers that fill a lookup module's parameters when it opens for this control. A handler takes the
// InitializeLookupModuleEventArgs of its own parameter type; opening a lookup module for the control raises the
// handlers whose arguments type fits that module's.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Windows.Controls
{
    public partial class Lookup : ILookupEventsOwner
    {
        private readonly LookupControlEvents _lookupEvents = new LookupControlEvents();

        /// <summary>The lookup events of this control.</summary>
        public LookupControlEvents LookupEvents { get { return _lookupEvents; } }
    }

    /// <summary>A source that holds its own lookup events (the lookup control): seen without WPF, so that a module opened for
    /// another source (a lookup helper) runs where no display does.</summary>
    internal interface ILookupEventsOwner
    {
        LookupControlEvents LookupEvents { get; }
    }

    /// <summary>The lookup events of one lookup control.</summary>
    public class LookupControlEvents
    {
        private LookupInitializeHandlers _initialize = new LookupInitializeHandlers(new Delegate[0]);

        /// <summary>The Initialize handlers (added with +=, whatever their parameter type).</summary>
        public LookupInitializeHandlers Initialize
        {
            get { return _initialize; }
            set { _initialize = value ?? new LookupInitializeHandlers(new Delegate[0]); }
        }

        /// <summary>Raises the Initialize handlers whose arguments type accepts args.</summary>
        public void RaiseInitialize(object sender, EventArgs args)
        {
            _initialize.Raise(sender, args);
        }
    }

    /// <summary>A list of Initialize handlers of several parameter types (immutable, as a delegate is).</summary>
    public sealed class LookupInitializeHandlers
    {
        private readonly Delegate[] _handlers;

        internal LookupInitializeHandlers(Delegate[] handlers)
        {
            _handlers = handlers;
        }

        public static LookupInitializeHandlers operator +(LookupInitializeHandlers handlers, Delegate handler)
        {
            if (handler == null) return handlers;
            return new LookupInitializeHandlers(handlers._handlers.Concat(new[] { handler }).ToArray());
        }

        public static LookupInitializeHandlers operator -(LookupInitializeHandlers handlers, Delegate handler)
        {
            var list = new List<Delegate>(handlers._handlers);
            var index = list.LastIndexOf(handler);
            if (index >= 0) list.RemoveAt(index);
            return new LookupInitializeHandlers(list.ToArray());
        }

        internal void Raise(object sender, EventArgs args)
        {
            foreach (var handler in _handlers)
            {
                var parameters = handler.Method.GetParameters();
                if (parameters.Length == 2 && parameters[1].ParameterType.IsInstanceOfType(args))
                {
                    handler.DynamicInvoke(sender, args);
                }
            }
        }
    }
}
