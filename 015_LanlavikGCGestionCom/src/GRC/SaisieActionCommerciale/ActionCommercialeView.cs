namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
    using System.CodeDom.Compiler;
    using System;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Helpers;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.DataAnnotations;
    using Lanlavik.Windows.Data.Templating;
    using Lanlavik.Windows.Data.CollectionView;
    
    public class ActionCommercialeView : EntityViewBase<ActionCommerciale>
    {
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ActionCommerciale, ActionCommercialeView> ActionCommercialeViewInstance = new EntityInstanceProperty<ActionCommerciale, ActionCommercialeView>();
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommerciale, ActionCommercialeView, global::System.Guid> IdProperty = new EntityValueProperty<ActionCommerciale, ActionCommercialeView, global::System.Guid>(@"Id");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommerciale, ActionCommercialeView, string> CodeProperty = new EntityValueProperty<ActionCommerciale, ActionCommercialeView, string>(@"Code");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommerciale, ActionCommercialeView, string> LibelleProperty = new EntityValueProperty<ActionCommerciale, ActionCommercialeView, string>(@"Libelle");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommerciale, ActionCommercialeView, global::System.Nullable<global::System.Int32>> NumeroActionCommercialeProperty = new EntityValueProperty<ActionCommerciale, ActionCommercialeView, global::System.Nullable<global::System.Int32>>(@"NumeroActionCommerciale");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommerciale, ActionCommercialeView, global::System.Nullable<global::System.Boolean>> EstPeriodiqueProperty = new EntityValueProperty<ActionCommerciale, ActionCommercialeView, global::System.Nullable<global::System.Boolean>>(@"EstPeriodique");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ActionCommerciale, ActionCommercialeView, global::System.Nullable<global::System.Boolean>> VisibiliteProperty = new EntityValueProperty<ActionCommerciale, ActionCommercialeView, global::System.Nullable<global::System.Boolean>>(@"Visibilite");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ActionCommerciale, ActionCommercialeView, PeriodeGRC, PeriodeGRCView> ListePeriodesGRCProperty = new EntityListProperty<ActionCommerciale, ActionCommercialeView, PeriodeGRC, PeriodeGRCView>(@"ListePeriodesGRC");
        
        static ActionCommercialeView()
        {
            ((ValuePropertyDescriptor<ActionCommerciale, ActionCommercialeView, string>)(CodeProperty)).CharacterCasing = global::System.Windows.Controls.CharacterCasing.Upper;
            ((ValuePropertyDescriptor<ActionCommerciale, ActionCommercialeView, string>)(CodeProperty)).MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.CODE_ACTION_COMMERCIALE_TAILLE;
            ((ValuePropertyDescriptor<ActionCommerciale, ActionCommercialeView, string>)(CodeProperty)).FilterChar = global::Lanlavik.GC.Common.CommonCst.CARACTERES_AUTORISES_CODE_METIER;
            ((ValuePropertyDescriptor<ActionCommerciale, ActionCommercialeView, string>)(LibelleProperty)).MaxLength = global::Lanlavik.GC.Common.CommonCst.TailleDonnees.LIBELLE_TAILLE;
            ActionCommercialeViewInstance.SetDefaultValues += ActionCommercialeViewInstance_SetDefaultValues;
            ActionCommercialeViewInstance.Validating += ActionCommercialeViewInstance_Validating;
        }
        
        private static void ActionCommercialeViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ActionCommerciale, ActionCommercialeView> e)
        {
            if (e.NewEntity.ListePeriodesGRC.Count == 0)
            {
                e.NewEntity.ListePeriodesGRC.Add(new PeriodeGRC());
            }
            ActionCommercialeRules.Initialiser(e.NewEntity);
        }
        
        private static void ActionCommercialeViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ActionCommerciale, ActionCommercialeView> e)
        {
            Lanlavik.Data.BusinessResult result = ActionCommercialeRules.Valider(e.EntityView.UpdatingEntity);
            e.EntityView.CheckBusinessResult(result);
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid Id
        {
            get
            {
                return this.GetValue<global::System.Guid>(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        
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
        public global::System.Nullable<global::System.Int32> NumeroActionCommerciale
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Int32>>(NumeroActionCommercialeProperty);
            }
            set
            {
                this.SetValue(NumeroActionCommercialeProperty, value);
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
        public ListView<PeriodeGRCView> ListePeriodesGRC
        {
            get
            {
                return this.GetValue<ListView<PeriodeGRCView>>(ListePeriodesGRCProperty);
            }
        }
    }
}
