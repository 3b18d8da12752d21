namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
    using System.CodeDom.Compiler;
    using System;
    using System.Collections.Generic;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Helpers;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.CollectionView;
    
    public class ActionCommercialeListeView : EntityViewBase<ActionCommercialeListe>
    {
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ActionCommercialeListe, ActionCommercialeListeView> ActionCommercialeListeViewInstance = new EntityInstanceProperty<ActionCommercialeListe, ActionCommercialeListeView>();
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string> CodeProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string>(@"Code");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string> LibelleProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string>(@"Libelle");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string> LibellePeriodeProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string>(@"LibellePeriode");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Nullable<global::System.DateTime>> DateDebutProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Nullable<global::System.DateTime>>(@"DateDebut");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Nullable<global::System.DateTime>> DateFinProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Nullable<global::System.DateTime>>(@"DateFin");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Nullable<global::System.Boolean>> EstPeriodiqueProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Nullable<global::System.Boolean>>(@"EstPeriodique");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Guid> ActionCommercialeIdProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Guid>(@"ActionCommercialeId");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Guid> PeriodeIdProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Guid>(@"PeriodeId");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Nullable<global::System.Boolean>> VisibiliteProperty = new EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Nullable<global::System.Boolean>>(@"Visibilite");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Guid> ListeFoireSalonIdProperty = new EntityListPrimitiveProperty<ActionCommercialeListe, ActionCommercialeListeView, global::System.Guid>(@"ListeFoireSalonId");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get
            {
                return this.GetValue<string>(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return this.GetValue<string>(LibelleProperty);
            }
            set
            {
                this.SetValue(LibelleProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibellePeriode
        {
            get
            {
                return this.GetValue<string>(LibellePeriodeProperty);
            }
            set
            {
                this.SetValue(LibellePeriodeProperty, value);
            }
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
        public global::System.Guid ActionCommercialeId
        {
            get
            {
                return this.GetValue<global::System.Guid>(ActionCommercialeIdProperty);
            }
            set
            {
                this.SetValue(ActionCommercialeIdProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid PeriodeId
        {
            get
            {
                return this.GetValue<global::System.Guid>(PeriodeIdProperty);
            }
            set
            {
                this.SetValue(PeriodeIdProperty, value);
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
