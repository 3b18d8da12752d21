// Stand-in for the maker's framework (Lanlavik.Windows): the application-wide UI contexts. The
// default context is frozen; a change is made on a clone and applied with TryChange.
using System;
using System.ComponentModel;

namespace Lanlavik.Windows
{
    public abstract partial class UIContextBase<T> : INotifyPropertyChanged where T : UIContextBase<T>, new()
    {
        private static T _defaultContext;
        private bool _isFrozen;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised before a change; setting Cancel refuses it.</summary>
        public event EventHandler<CancelEventArgs> Changing;

        public static T DefaultContext
        {
            get
            {
                if (_defaultContext == null)
                {
                    var context = new T();
                    context._isFrozen = true;
                    _defaultContext = context;
                }
                return _defaultContext;
            }
        }

        public bool IsFrozen
        {
            get { return _isFrozen; }
        }

        /// <summary>A copy that can be changed.</summary>
        public T Clone()
        {
            var clone = new T();
            clone.Assign((T)this);
            return clone;
        }

        /// <summary>Copies the values of source into this context.</summary>
        protected virtual void Assign(T source)
        {
        }

        /// <summary>Takes the values of newValue, unless a Changing handler refuses them.</summary>
        protected bool TryChange(T newValue)
        {
            Requires.NotNull(newValue, "newValue");
            var changing = Changing;
            if (changing != null)
            {
                var e = new CancelEventArgs();
                changing(this, e);
                if (e.Cancel)
                {
                    return false;
                }
            }
            Assign(newValue);
            RaisePropertyChanged(null);
            return true;
        }

        protected void CheckIsNotFrozen()
        {
            if (_isFrozen)
            {
                throw new InvalidOperationException(GetType().Name + " is frozen: change a clone and apply it with TryChange.");
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
