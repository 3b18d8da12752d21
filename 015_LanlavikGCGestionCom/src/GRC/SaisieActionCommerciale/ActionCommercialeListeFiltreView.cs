namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
    using System.CodeDom.Compiler;
    using System;
    using System.Collections.Generic;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Helpers;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    public class ActionCommercialeListeFiltreView : EntityViewBase<ActionCommercialeListeFiltre>
    {
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView> ActionCommercialeListeFiltreViewInstance = new EntityInstanceProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView>();
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.DateTime>> DateDebutProperty = new EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.DateTime>>(@"DateDebut");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.DateTime>> DateFinProperty = new EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.DateTime>>(@"DateFin");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.Boolean>> EstPeriodiqueProperty = new EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.Boolean>>(@"EstPeriodique");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.DateTime>> DateDeRechercheProperty = new EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.DateTime>>(@"DateDeRecherche");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.Boolean>> VisibiliteProperty = new EntityValueProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Nullable<global::System.Boolean>>(@"Visibilite");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Guid> ListeFoireSalonIdProperty = new EntityListPrimitiveProperty<ActionCommercialeListeFiltre, ActionCommercialeListeFiltreView, global::System.Guid>(@"ListeFoireSalonId");
        
        public void ReinitialiserLesFiltres()
        {
            this.BeginEdit();
            DateDeRecherche = null;
            Visibilite = false;
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> DateDebut
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.DateTime>>(DateDebutProperty);
            }
            set
            {
                this.SetValue(DateDebutProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> DateFin
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.DateTime>>(DateFinProperty);
            }
            set
            {
                this.SetValue(DateFinProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> EstPeriodique
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(EstPeriodiqueProperty);
            }
            set
            {
                this.SetValue(EstPeriodiqueProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> DateDeRecherche
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.DateTime>>(DateDeRechercheProperty);
            }
            set
            {
                this.SetValue(DateDeRechercheProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> Visibilite
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(VisibiliteProperty);
            }
            set
            {
                this.SetValue(VisibiliteProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<global::System.Guid> ListeFoireSalonId
        {
            get
            {
                return this.GetValue<IList<global::System.Guid>>(ListeFoireSalonIdProperty);
            }
            set
            {
                this.SetValue(ListeFoireSalonIdProperty, value);
            }
        }
    }
}
