using System;
using System.Windows.Controls;
using System.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using System.Windows;
using Lanlavik.GC.Common.Windows;
using Lanlavik.CFGIP.General;
using Lanlavik.GC.Common.Client;
using Lanlavik.ServiceModel;
using Lanlavik;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common.Windows.Data.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieRepresentantsFiscaux
{
    /// <summary>
    /// Vue de l'entité <see cref="RepresentantFiscal"/>
    /// </summary>
    public class RepresentantFiscalView : EntityViewBase<RepresentantFiscal>
    {
        /// <summary>
        /// Inhiber l'apparition dans la liste d'autocompletion (mais il peut tout de même être modifié / supprimer)
        /// </summary>
        public static readonly ViewValueProperty<RepresentantFiscalView, bool> InvisibleProperty = new ViewValueProperty<RepresentantFiscalView, bool>("Invisible", false);

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public RepresentantFiscalView()
            : base()
        {
            CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_TIERS_TAILLE;
            CodeProperty.CharacterCasing = CharacterCasing.Upper;
            CodeProperty.FilterChar = CommonCst.CARACTERES_AUTORISES_CODE_TIERS;

            NrAcciseProperty.MaxLength = CommonCst.TailleDonnees.NR_ACCISE_TAILLE;

            RepresentantFiscalViewInstance.Initialized += RepresentantFiscalViewInstance_Initialized;

            RepresentantFiscalViewInstance.Validating += RepresentantFiscalViewInstance_Validating;


        }

        /// <summary>
        /// Déclenché à la validation de l'entité.
        /// </summary>
        /// <param name="sender">Object à l'origne de l'evenement.</param>
        /// <param name="e">Classe contenant toutes les données relatives à l'événement.</param>
        private void RepresentantFiscalViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<RepresentantFiscal, RepresentantFiscalView> e)
        {
            // récupération du code de codification utilisé
            BusinessResult<ParamGenTiers> result = e.EntityView.Module.InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
            if (this.CheckBusinessResult(result) && result.Value != null)
            {
                this.CheckBusinessResult(TiersRules.ValiderCode(this.UpdatingEntity, result.Value.TypeCodification));

                this.CheckBusinessResult(EntrepriseRules.Valider(e.EntityView.UpdatingEntity, false));
            }
        }

        /// <summary>
        /// Déclenché à l'initialisation de l'instance principal.
        /// </summary>
        /// <param name="sender">Object à l'origne de l'evenement.</param>
        /// <param name="e">Classe contenant toutes les données relatives à l'événement.</param>
        private void RepresentantFiscalViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<RepresentantFiscal, RepresentantFiscalView> e)
        {
            if (this.Visibilite.HasValue)
            {
                this.Invisible = !this.Visibilite.Value;
            }
        }


        /// <summary>
        /// Inhiber l'apparition dans la liste d'autocompletion (mais il peut tout de même être modifié / supprimer)
        /// </summary>
        public bool Invisible
        {
            get { return GetValue(InvisibleProperty); }
            set { SetValue(InvisibleProperty, value); }
        }

        /// <summary>
        /// Concaténation du nom et prénom 
        /// </summary>
        [DependOn("Entreprise.Description.Denomination")]
        [DependOn("Entreprise.Description.Nom")]
        [DependOn("Entreprise.Description.Prenom")]
        public string NomPrenom
        {
            get
            {
                if (this.Entreprise != null &&
                    this.Entreprise.Description != null &&
                    this.Entreprise.Description.UpdatingEntity != null)
                {
                    return EntrepriseDescriptionRules.DonnerNomPrenom(this.Entreprise.Description.UpdatingEntity);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Accesseur d'instance de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RepresentantFiscal, RepresentantFiscalView> RepresentantFiscalViewInstance = new EntityInstanceProperty<RepresentantFiscal, RepresentantFiscalView>();

        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.String> CodeProperty = new EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.String>("Code");
        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.Guid> IdProperty = new EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.Guid>("Id");
        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.Nullable<System.Boolean>> InutilisableProperty = new EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.Nullable<System.Boolean>>("Inutilisable");
        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.String> NrAcciseProperty = new EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.String>("NrAccise");
        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.Nullable<System.Boolean>> VisibiliteProperty = new EntityValueProperty<RepresentantFiscal, RepresentantFiscalView, System.Nullable<System.Boolean>>("Visibilite");
        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RepresentantFiscal, RepresentantFiscalView, Entreprise, EntrepriseView> EntrepriseProperty = new EntityReferenceProperty<RepresentantFiscal, RepresentantFiscalView, Entreprise, EntrepriseView>("Entreprise");
        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RepresentantFiscal, RepresentantFiscalView, RolesTiers, RolesTiersView> GestionRolesTiersProperty = new EntityReferenceProperty<RepresentantFiscal, RepresentantFiscalView, RolesTiers, RolesTiersView>("GestionRolesTiers");
        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<RepresentantFiscal, RepresentantFiscalView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty = new EntityListProperty<RepresentantFiscal, RepresentantFiscalView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");
        /// <summary>
        /// Accesseur de donnée de l'entité Representant fiscal.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<RepresentantFiscal, RepresentantFiscalView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty = new EntityListProperty<RepresentantFiscal, RepresentantFiscalView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get
            {
                return this.GetValue(CodeProperty);
            }
            set
            {
                this.SetValue(CodeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> Inutilisable
        {
            get
            {
                return this.GetValue(InutilisableProperty);
            }
            set
            {
                this.SetValue(InutilisableProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrAccise
        {
            get
            {
                return this.GetValue(NrAcciseProperty);
            }
            set
            {
                this.SetValue(NrAcciseProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> Visibilite
        {
            get
            {
                return this.GetValue(VisibiliteProperty);
            }
            set
            {
                this.SetValue(VisibiliteProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public EntrepriseView Entreprise
        {
            get
            {
                return this.GetValue(EntrepriseProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public RolesTiersView GestionRolesTiers
        {
            get
            {
                return this.GetValue(GestionRolesTiersProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<Lanlavik.GC.Common.TelephoneView> Telephones
        {
            get
            {
                return this.GetValue(TelephonesProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<Lanlavik.GC.Common.EmailView> Emails
        {
            get
            {
                return this.GetValue(EmailsProperty);
            }
        }
    }
}
