namespace Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.GC.GestionCom.GRC.SaisieEvenementGRC;
    using Lanlavik.GC.GestionCom.GRC.UIRules;
    using Lanlavik.GC.GestionCom.GRC.Views;
    using static Lanlavik.GC.Common.CommonCst;
    using Lanlavik.GC.Common;
    using static Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
    using Lanlavik.Common;

    /// <summary>
    /// Entity view for the TacheGRC entity. 
    /// </summary>
    public class TacheGRCView : EvenementGRCView<TacheGRC>
    {
        #region AutomaticProperty

        #region RappelTache

        /// <summary>
        /// Property on RappelTache
        /// </summary>
		public readonly static ViewBase<TacheGRC>.ViewValueProperty<TacheGRCView, RappelEnJours?> RappelTacheProperty = new ViewBase<TacheGRC>.ViewValueProperty<TacheGRCView, RappelEnJours?>("RappelTache");

        #region Comments
        /// <summary>
        /// Accesseur sur RappelTache
        /// </summary>
        #endregion
        public RappelEnJours? RappelTache
        {
            get
            {
                return base.GetValue(TacheGRCView.RappelTacheProperty);
            }

            set
            {
                base.SetValue(TacheGRCView.RappelTacheProperty, value);
            }
        }
        #endregion
        #endregion
        #region MappedEntityProperty

        #region TacheGRCViewInstance
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView> TacheGRCViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView>();
        #endregion
        #region Priorite
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, PrioriteEnum> PrioriteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, PrioriteEnum>("Priorite");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public PrioriteEnum Priorite
        {
            get
            {
                return this.GetValue(PrioriteProperty);
            }
            set
            {
                this.SetValue(PrioriteProperty, value);
            }
        }
        #endregion
        #region Rappel
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.Boolean?> RappelProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.Boolean?>("Rappel");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Boolean? Rappel
        {
            get
            {
                return this.GetValue(RappelProperty);
            }
            set
            {
                this.SetValue(RappelProperty, value);
            }
        }
        #endregion
        #region EtatAvancement
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.Int32?> EtatAvancementProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.Int32?>("EtatAvancement");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Int32? EtatAvancement
        {
            get
            {
                return this.GetValue(EtatAvancementProperty);
            }
            set
            {
                this.SetValue(EtatAvancementProperty, value);
            }
        }
        #endregion
        #region EstTermine
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.Boolean?> EstTermineProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.Boolean?>("EstTermine");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Boolean? EstTermine
        {
            get
            {
                return this.GetValue(EstTermineProperty);
            }
            set
            {
                this.SetValue(EstTermineProperty, value);
            }
        }
        #endregion
        #region DtEcheance
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.DateTime?> DtEcheanceProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.DateTime?>("DtEcheance");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.DateTime? DtEcheance
        {
            get
            {
                return this.GetValue(DtEcheanceProperty);
            }
            set
            {
                this.SetValue(DtEcheanceProperty, value);
            }
        }
        #endregion
        #region DtDebut
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.DateTime?> DtDebutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.DateTime?>("DtDebut");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.DateTime? DtDebut
        {
            get
            {
                return this.GetValue(DtDebutProperty);
            }
            set
            {
                this.SetValue(DtDebutProperty, value);
            }
        }
        #endregion
        #region DtFin
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
				public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.DateTime?> DtFinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.TacheGRC, Lanlavik.GC.GestionCom.GRC.SaisieTacheGRC.TacheGRCView, System.DateTime?>("DtFin");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.DateTime? DtFin
        {
            get
            {
                return this.GetValue(DtFinProperty);
            }
            set
            {
                this.SetValue(DtFinProperty, value);
            }
        }
        #endregion

        #endregion

        #region Constructor

        static TacheGRCView()
		{
            // Taille libellé
            LibelleProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;

            // Initialisation des valeurs par défaut
            TacheGRCView.TacheGRCViewInstance.SetDefaultValues += TacheGRCViewInstance_SetDefaultValues;

            // Validation de l'entité
            TacheGRCView.TacheGRCViewInstance.Validating += TacheGRCViewInstance_Validating;

            DtDebutProperty.Changed += DtDebutProperty_Changed;
        }

        private static void TacheGRCViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TacheGRC, TacheGRCView> e)
        {
            e.NewEntity.Rappel = true;
        }

        private static void DtDebutProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TacheGRC, TacheGRCView, DateTime?> e)
        {
            // Voir si la date de fin et la date de début sont cohérentes
            if (e.CurrentValue > e.EntityView.DtFin)
            {
                e.EntityView.DtFin = e.CurrentValue;
            }
        }

        /// <summary>
        /// Validation de l'entité via les règles métiers.
        /// </summary>
        private static void TacheGRCViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TacheGRC, TacheGRCView> e)
        {
            BusinessResult<bool> vValidationOk = GRCUIRules.ValidationTacheGRC(e.EntityView);

            e.EntityView.CheckBusinessResult(vValidationOk);

            e.Handled = vValidationOk.Value;
        }

        #endregion
    }
}
