using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.Common
{
    /// <summary>Module de liste des écrans GC : le module de liste du cadre sur les vues de ses entités.</summary>
    public abstract partial class UIListModuleGC<TEntity, TView> : UIListModule<TEntity, TView>
        where TEntity : class, new() where TView : EntityViewBase<TEntity>
    {
        protected UIListModuleGC() { }

        protected UIListModuleGC(params UIModuleOption[] options) : base(options) { }
    }

    /// <summary>Ce que filtre un module de filtre de liste : l'entité de filtre.</summary>
    public partial class FiltreListe<TFiltre> where TFiltre : class
    {
        public TFiltre Filtre { get; set; }
    }

    /// <summary>
    /// Module de filtre d'une liste de navigation : l'entité de filtre et sa vue ; chaque changement d'une valeur du
    /// filtre le signale (FilterChanged) à la liste, qui se recharge.
    /// </summary>
    public abstract partial class FiltreListeModule<TFiltre, TFiltreView> : EntityViewBase<FiltreListe<TFiltre>>, IUIModule
        where TFiltre : class, new() where TFiltreView : EntityViewBase<TFiltre>
    {
        protected FiltreListeModule()
        {
            Entity = new FiltreListe<TFiltre> { Filtre = new TFiltre() };
            Filtre = EntityViewFactory.Create<TFiltreView, TFiltre>(Entity.Filtre, this);
            Filtre.PropertyChanged += (s, e) => SignalerChangementFiltre();
        }

        public T InstanceFor<T>() where T : class, new() { return ModuleInstances.For<T>(); }

        /// <summary>La vue du filtre.</summary>
        public TFiltreView Filtre { get; private set; }

        /// <summary>L'entité de filtre.</summary>
        public TFiltre FiltreEntite { get { return Entity.Filtre; } }

        /// <summary>The handler of FilterChanged (named by the campaigns list).</summary>
        public delegate void FilterChangedEventHandler(object sender, EventArgs e);

        public event FilterChangedEventHandler FilterChanged;

        /// <summary>Signale à la liste que le filtre a changé.</summary>
        public void SignalerChangementFiltre()
        {
            var handler = FilterChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
