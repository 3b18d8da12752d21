namespace Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro
{
#pragma warning disable 1591
    public class EnvoiChorusProUIView
        : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI>
    {
        #region Ressources associées à la vue d'entités

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView> EnvoiChorusProUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, System.Guid> IdFictifProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, System.Guid>("IdFictif");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string> SiretProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string>("Siret");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string> ReferenceAcheteurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string>("ReferenceAcheteur");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string> ReferenceCommandeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string>("ReferenceCommande");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, System.Guid> TiersIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, System.Guid>("TiersId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string> TypeDocumentProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string>("TypeDocument");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string> NumeroDocumentProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string>("NumeroDocument");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, System.Nullable<bool>> EstDocumentDefinitifProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, System.Nullable<bool>>("EstDocumentDefinitif");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string> CodeEntrepriseFacturanteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string>("CodeEntrepriseFacturante");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string> CodeClientProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUI, Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro.EnvoiChorusProUIView, string>("CodeClient");

        static EnvoiChorusProUIView()
        {
            EnvoiChorusProUIViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<EnvoiChorusProUI, EnvoiChorusProUIView>>(EnvoiChorusProUIViewInstance_SetDefaultValues);

            SiretProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.SIRET_TAILLE;
            ReferenceAcheteurProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.REFERENCE_ACHETEUR;
            ReferenceCommandeProperty.MaxLength = 50;
            EnvoiChorusProUIViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<EnvoiChorusProUI, EnvoiChorusProUIView>>(EnvoiChorusProUIViewInstance_Validating);
            SiretProperty.Changing += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<EnvoiChorusProUI, EnvoiChorusProUIView, string>>(SiretProperty_Changing);
        }

        /// <summary>
        /// Valeurs par défaut pour une nouvelle instance.
        /// </summary>
        /// <param name="sender">La source de l'évènement.</param>
        /// <param name="e">Les données de l'évènement.</param>
        private static void EnvoiChorusProUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<EnvoiChorusProUI, EnvoiChorusProUIView> e)
        {
            e.NewEntity.Siret = string.Empty;
        }

        /// <summary>
        /// Siret doit être valide.
        /// </summary>
        /// <param name="sender">La source de l'évènement.</param>
        /// <param name="e">Les données de l'évènement.</param>
        private static void SiretProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<EnvoiChorusProUI, EnvoiChorusProUIView, string> e)
        {
            e.EntityView.CheckBusinessResult(ChorusProUIRules.EstSiretValide(e.EntityView.UpdatingEntity, e.ProposedValue));
        }
        
        /// <summary>
        /// Controle la validité de l'entité.
        /// </summary>
        /// <param name="sender">La source de l'évènement.</param>
        /// <param name="e">Les données de l'évènement.</param>
        private static void EnvoiChorusProUIViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<EnvoiChorusProUI, EnvoiChorusProUIView> e)
        {
            e.EntityView.CheckBusinessResult(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(e.EntityView.UpdatingEntity));
        }
        #endregion

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictif
        {
            get
            {
                return GetValue<System.Guid>(IdFictifProperty);
            }
            set
            {
                SetValue<System.Guid>(IdFictifProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Siret
        {
            get
            {
                return GetValue<string>(SiretProperty);
            }
            set
            {
                SetValue<string>(SiretProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ReferenceAcheteur
        {
            get
            {
                return GetValue<string>(ReferenceAcheteurProperty);
            }
            set
            {
                SetValue<string>(ReferenceAcheteurProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ReferenceCommande
        {
            get
            {
                return GetValue<string>(ReferenceCommandeProperty);
            }
            set
            {
                SetValue<string>(ReferenceCommandeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid TiersId
        {
            get
            {
                return GetValue<System.Guid>(TiersIdProperty);
            }
            set
            {
                SetValue<System.Guid>(TiersIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeDocument
        {
            get
            {
                return GetValue<string>(TypeDocumentProperty);
            }
            set
            {
                SetValue<string>(TypeDocumentProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NumeroDocument
        {
            get
            {
                return GetValue<string>(NumeroDocumentProperty);
            }
            set
            {
                SetValue<string>(NumeroDocumentProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDocumentDefinitif
        {
            get
            {
                return GetValue<System.Nullable<bool>>(EstDocumentDefinitifProperty);
            }
            set
            {
                SetValue<System.Nullable<bool>>(EstDocumentDefinitifProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeEntrepriseFacturante
        {
            get
            {
                return GetValue<string>(CodeEntrepriseFacturanteProperty);
            }
            set
            {
                SetValue<string>(CodeEntrepriseFacturanteProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeClient
        {
            get
            {
                return GetValue<string>(CodeClientProperty);
            }
            set
            {
                SetValue<string>(CodeClientProperty, value);
            }
        }
    }
#pragma warning restore 1591
}
