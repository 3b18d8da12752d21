// Stands in for the maker's module description (Lanlavik.Windows.Data.UIModuleDescription<TModule>): describes a shared
// module by its scope and the options its constructor takes; the object context builds it once with those options.
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data
{
    public class UIModuleDescription<TModule> : ObjectDescription<TModule> where TModule : class
    {
        private readonly UIModuleOption[] _options;

        public UIModuleDescription(ObjectScope scope, params UIModuleOption[] options) : base(scope)
        {
            _options = options ?? new UIModuleOption[0];
        }

        public override TModule CreateInstance()
        {
            return (TModule)Activator.CreateInstance(typeof(TModule), new object[] { _options });
        }
    }
}
