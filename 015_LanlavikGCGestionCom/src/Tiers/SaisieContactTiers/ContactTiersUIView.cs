using System;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Lookup;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.CommonManager;
using Lanlavik.GC.Common.CommonManager.EntityViews;
using Lanlavik.GC.Common.CommonManager.EntityViews.Parametres;
using Lanlavik.GC.Common.CommonManager.EntityViews.SaisieDocCommercial;
using Lanlavik.GC.Common.CommonManager.EntityViews.Sites;
using Lanlavik.GC.Common.CommonManager.ReadOnlyArticle;
using Lanlavik.GC.Common.Parametres;
using Lanlavik.GC.Common.Receptionnement;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat.Entities.Parametres.Balance;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Entities.Articles;
using Lanlavik.GC.GestionCom.Entities.SaisieDocCommercial;
using Lanlavik.GC.GestionCom.Entities.SaisieDocCommercial.ExportsGRC;
using Lanlavik.GC.GestionCom.Entities.SaisieDocCommercial.Services;
using Lanlavik.GC.GestionCom.Entities.Services;
using Lanlavik.GC.GestionCom.Entities.Tiers;
using Lanlavik.GC.GestionCom.Entities.Tiers.Services;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Lookup.Articles;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.GC.UIEntities.Articles;
using Lanlavik.GC.UIEntities.StatsSelections;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using System.Linq.Expressions;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieContactTiers
{
    /// <summary>
    ///	View class for an entity 'ContactTiersUI'.
    /// </summary>
    /// <remarks>
    ///	Do not modify this class manually, regenerate it with the "Lanlavik.Build.Core.CodeGeneration" tool.
    /// </remarks>
    public class ContactTiersUIView : Lanlavik.Windows.Data.EntityViewBase<ContactTiersUI>
    {
        static ContactTiersUIView()
        {
            EstInutilisableProperty.Changed += EstInutilisableProperty_Changed;
            ContactTiersUIViewInstance.SetDefaultValues += ContactTiersUIViewInstance_SetDefaultValues;
            ContactTiersUIViewInstance.Initialized += ContactTiersUIViewInstance_Initialized;
            ContactTiersUIViewInstance.Validating += ContactTiersUIViewInstance_Validating;
            TitreLookupModuleGC.LookupEvents[PersonnePhysiqueDescriptionView.TitreProperty].Initialize += ContactTiersUIView_Initialize;

            PersonnePhysiqueDescriptionView.NomUsageProperty.MaxLength = CommonCst.TailleDonnees.NOM_CONTACT_TAILLE;
            PersonnePhysiqueView.PrenomProperty.MaxLength = CommonCst.TailleDonnees.PRENOM_TIERS_TAILLE;
            AdresseView.LibelleAdresseProperty.MaxLength = CommonCst.TailleDonnees.ADRESSE_TAILLE;
            AdresseView.ComplementProperty.MaxLength = CommonCst.TailleDonnees.COMPLEMENT_ADRESSE_TAILLE;
            CoordonneesViewRules.EtablirTailleChamps();

            ContactTiersGCView.IdentifiantMessInstProperty.MaxLength = CommonCst.TailleDonnees.EMAIL_CFGIP_TAILLE;
        }

        /// <summary>
        /// Contructor base
        /// </summary>
        public ContactTiersUIView ()
        {
        }

        /// <summary>
        /// Validating du contact
        /// </summary>
        private static void ContactTiersUIViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ContactTiersUI, ContactTiersUIView> e)
        {
            var contact = e.EntityView.Entity;
            if (StringHelperGc.IsNullOrEmptyWithTrim(e.EntityView.UpdatingEntity.ContactTiers.ContactTiersCFGIP.Contact.Description.NomUsage))
            {
                e.BusinessResult.AddError(() => contact.ContactTiers.ContactTiersCFGIP.Contact.Description.NomUsage, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Tiers.NomObligatoire);
            }
        }

        /// <summary>
        /// Set nouvelle instance des valeurs par défaut
        /// </summary>
        private static void ContactTiersUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ContactTiersUI, ContactTiersUIView> e)
        {
            e.NewEntity.ContactTiers = new ContactTiersGC();
        }

        /// <summary>
        /// Gère l'initialisation de la lookup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ContactTiersUIView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<TitreLookupParam> e)
        {
            e.Params.AfficherSaisieTitre = true;
        }

        /// <summary>
        /// Instance du service CFGIP
        /// </summary>
        public ParametresTiersBusinessDataProvider ParametresTiersBusinessDataProvider
        {
            get { return this.Module.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Instance changed
        /// </summary>
        private static void ContactTiersUIViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<ContactTiersUI, ContactTiersUIView>
                                                            e)
        {
            e.EntityView.EstInutilisable = !e.EntityView.ContactTiers.ContactTiersCFGIP.Actif.HasValue ||
                                           !e.EntityView.ContactTiers.ContactTiersCFGIP.Actif.Value;
        }


        /// <summary>
        ///  Retourne la concatenation du prénom et du nom du contact
        /// </summary>
        [Lanlavik.Data.DependOn("ContactTiers.ContactTiersCFGIP.Contact.Description.NomUsage")]
        [Lanlavik.Data.DependOn("ContactTiers.ContactTiersCFGIP.Contact.Prenom")]
        public string PrenomNom
        {
            get
            {
                if (this.ContactTiers.ContactTiersCFGIP != null && this.ContactTiers.ContactTiersCFGIP.Contact != null)
                {
                    return ((!Lanlavik.StringHelper.IsNullOrEmpty(this.ContactTiers.ContactTiersCFGIP.Contact.Prenom))
                                      ? this.ContactTiers.ContactTiersCFGIP.Contact.Prenom + " "
                                      : string.Empty)
                                     + this.ContactTiers.ContactTiersCFGIP.Contact.Description.NomUsage;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Retourne le libellé de la fonction du contact
        /// </summary>
        [Lanlavik.Data.DependOn("ContactTiers.ContactTiersCFGIP.FonctionInterlocuteurId")]
        public string LibelleFonction
        {
            get
            {
                string libelle = "";
                if (this.ContactTiers.ContactTiersCFGIP != null && !Lanlavik.GuidHelper.IsNullOrEmpty(this.ContactTiers.ContactTiersCFGIP.FonctionInterlocuteurId))
                {
                    Guid idAChercher = this.ContactTiers.ContactTiersCFGIP.FonctionInterlocuteurId.Value;
                    FonctionInterlocuteur fct = ServiceProviderHelper<IFonctionInterlocuteurService>.Instance.ChargerCodeLibelleParId(idAChercher, out var bires);
                    if (CheckBusinessResult(bires) && fct != null)
                    {
                        libelle = fct.Libelle;
                    }
                }
                return libelle;
            }
        }

        public static RightType DroitSaisieDecentralisee
        {
            get { return RightType.Authorized; }
        }

        public static NavigatorButtons BoutonsNavigateurContacts
        {
            get
            {
                if (!Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                {
                    return NavigatorButtons.AddButtonVisible;
                }

                return NavigatorButtons.Default;
            }
        }

        /// <summary>
        /// Retourne si le contact est inutilisable ou non
        /// </summary>
        public bool EstInutilisable
        {
            get
            {
                return this.GetValue<bool>(EstInutilisableProperty);
            }

            set
            {
                this.SetValue<bool>(EstInutilisableProperty, value);
            }
        }

        public static readonly Windows.Data.Internal.ViewBase<ContactTiersUI>.ViewValueProperty<ContactTiersUIView, bool> EstInutilisableProperty = new Windows.Data.Internal.ViewBase<ContactTiersUI>.ViewValueProperty<ContactTiersUIView, bool>("EstInutilisable");

        private static void EstInutilisableProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ContactTiersUI, ContactTiersUIView, bool> e)
        {
            e.EntityView.ContactTiers.ContactTiersCFGIP.BeginEdit();
            e.EntityView.ContactTiers.ContactTiersCFGIP.Actif = !e.CurrentValue;
        }

        /// <summary>
        /// Retourne si on peut modifier le champ "Identifiant" et le bouton d'accès aux identifiants de messagerie instantanée
        /// </summary>
        [Lanlavik.Data.DependOn("ContactTiers.TypeMessInstId")]
        public RightType AccesIdentifiant
        {
            get
            {
                if (Lanlavik.GuidHelper.IsNullOrEmpty(this.ContactTiers.TypeMessInstId))
                {
                    return RightType.Denied;
                }
                else
                {
                    return RightType.Authorized;
                }
            }
        }

        /// <summary>
        /// ContactTiers
        /// </summary>		
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ContactTiersGCView ContactTiers
        {
            get
            {
                return this.GetValue<ContactTiersGCView>(ContactTiersProperty);
            }
        }

        /// <summary>
        /// IdFictifOutils
        /// </summary>		
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get
            {
                return this.GetValue<System.Guid>(IdFictifOutilsProperty);
            }
            set
            {
                this.SetValue<System.Guid>(IdFictifOutilsProperty, value);
            }
        }

        /// <summary>
        /// Static view instance for view 'ContactTiersUI'.
        /// </summary>	
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ContactTiersUI, ContactTiersUIView> ContactTiersUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ContactTiersUI, ContactTiersUIView>();

        /// <summary>
        /// Input property 'ContactTiers' for view 'ContactTiersUI'.
        /// </summary>	
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ContactTiersUI, ContactTiersUIView, ContactTiersGC, ContactTiersGCView> ContactTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ContactTiersUI, ContactTiersUIView, ContactTiersGC, ContactTiersGCView>("ContactTiers");

        /// <summary>
        /// Input property 'IdFictifOutils' for view 'ContactTiersUI'.
        /// </summary>	
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersUI, ContactTiersUIView, System.Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ContactTiersUI, ContactTiersUIView, System.Guid>("IdFictifOutils");
    }
}
