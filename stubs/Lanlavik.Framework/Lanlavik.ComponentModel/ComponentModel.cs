// Stand-in for the maker's framework (Lanlavik.ComponentModel): descriptions of shared objects and
// the context that hands out one instance per description, kept for the life of the process.
using System;
using System.Collections.Generic;

namespace Lanlavik.ComponentModel
{
    /// <summary>Lifetime of a shared object. Here every scope but PerResolve lives as long as the process.</summary>
    public enum ObjectScope
    {
        Process,
        Application,
        Global,
        Static,
        SingleInstance,
        Infrastructure,
        Session,
        DomainClient,
        ApplicationService,
        Business,
        Connection,
        DataProvider,
        Dossier,
        Entreprise,
        Norm,
        Singleton,
        Transaction,
        /// <summary>Not shared: every request builds a new instance.</summary>
        PerResolve,
        // named by callers; no file shows its code
        AutoFactoryContext,
        Module,
        // named by callers (015's list caches); shared like the scopes above
        ApplicativeContainer,
        // named by callers (015's inventory print caches); shared like the scopes above
        LocalContainer,
        // named by callers (the till's dialogs); shared like the scopes above
        FormInstance,
        // named by callers (the preferred-products list); shared like the scopes above
        Instance,
        // named by callers (the bottling additions' entry); shared like the scopes above
        Workflow,
        // named by the till ticket (its quick catalogue's module, one per description); shared like the scopes above
        Temporary,
        // named by the till's payment module: not shared, a new instance each request (as PerResolve)
        Prototype = PerResolve,
        // named by the customer/supplier contacts module: one per control that asks for it (shared like the scopes above)
        Control = Temporary + 1,
        // named by the till's "other actions" module: one per screen that asks for it (shared like the scopes above)
        View = Temporary + 2,
    }

    public interface IObjectDescription<out T> : IObjectDescription where T : class
    {
        ObjectScope Scope { get; }

        T CreateInstance();
    }

    public interface IObjectProvider
    {
        T InstanceFor<T>(IObjectDescription<T> description) where T : class;
    }

    public interface IObjectProviderOwner : IObjectProvider
    {
    }

    /// <summary>Describes a shared object: its scope, and how to build it (with new T()).</summary>
    public partial class ObjectDescription<T> : IObjectDescription<T> where T : class
    {
        public ObjectDescription(ObjectScope scope)
        {
            Scope = scope;
        }

        public ObjectScope Scope { get; private set; }

        public virtual T CreateInstance()
        {
            return Activator.CreateInstance<T>();
        }
    }

    /// <summary>A description that stands for another one, given later by TranslateFor.</summary>
    public partial class RefObjectDescription<T> : IObjectDescription<T> where T : class
    {
        private IObjectDescription<T> _target;

        public void TranslateFor(IObjectDescription<T> target)
        {
            _target = target;
        }

        public ObjectScope Scope
        {
            get { return Target.Scope; }
        }

        public T CreateInstance()
        {
            return Target.CreateInstance();
        }

        internal IObjectDescription<T> Target
        {
            get
            {
                if (_target == null)
                {
                    throw new InvalidOperationException("No description is bound to this reference description (TranslateFor).");
                }
                return _target;
            }
        }
    }

    /// <summary>Hands out the instance of each description, built on first request and then shared.</summary>
    public partial class ObjectContext : IObjectProviderOwner
    {
        private static readonly Dictionary<object, object> Instances = new Dictionary<object, object>();

        public ObjectContext(object owner)
        {
            Owner = owner;
        }

        public object Owner { get; private set; }

        public T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            return Resolve(description);
        }

        public static T Resolve<T>(IObjectDescription<T> description) where T : class
        {
            Requires.NotNull(description, "description");
            var reference = description as RefObjectDescription<T>;
            if (reference != null)
            {
                return Resolve(reference.Target);
            }
            if (description.Scope == ObjectScope.PerResolve)
            {
                return description.CreateInstance();
            }
            lock (Instances)
            {
                object instance;
                if (!Instances.TryGetValue(description, out instance))
                {
                    instance = description.CreateInstance();
                    Instances.Add(description, instance);
                }
                return (T)instance;
            }
        }

        /// <summary>The instances built so far whose type is T.</summary>
        public static List<T> InstancesOf<T>() where T : class
        {
            lock (Instances)
            {
                var result = new List<T>();
                foreach (var instance in Instances.Values)
                {
                    if (instance is T)
                    {
                        result.Add((T)instance);
                    }
                }
                return result;
            }
        }
    }

    /// <summary>Relays a notification to every subscriber.</summary>
    public partial class UINotifier<TEventArgs> where TEventArgs : EventArgs
    {
        public event EventHandler<TEventArgs> Notified;

        public void Notify(TEventArgs e)
        {
            var handler = Notified;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>A call from the native world: command, arguments, and the answer to send back.</summary>
    public partial class CallBackEventArgs : EventArgs
    {
        public string Command { get; set; }
        public string Arguments { get; set; }
        public string Result { get; set; }
        public Lanlavik.Data.BusinessResult BusinessResult { get; set; }
    }
}

namespace Lanlavik
{
    public static partial class Requires
    {
        public static void NotNull(object value, string parameterName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }
    }
}

// Framework namespace Lanlavik.Data (callers write Lanlavik.Data.BusinessDataProviderBase).
namespace Lanlavik.Data
{
    using Lanlavik.ComponentModel;

    /// <summary>Base of the client-side providers of business data.</summary>
    public abstract partial class BusinessDataProviderBase : IObjectProviderOwner
    {
        public T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            return ObjectContext.Resolve(description);
        }
    }

    public partial class BusinessDataProviderDescription<T> : ObjectDescription<T> where T : class, new()
    {
        public BusinessDataProviderDescription(ObjectScope scope)
            : base(scope)
        {
        }
    }
}
