using Lanlavik.CFGIP.Bases.UI.UIEntities;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.GestionCom.GRC.UIRules;
using Lanlavik.GC.GestionCom.GRC.Views;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.GRC.SaisieRendezVousGRC
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    /// <summary>
    /// Entity's dynamic properties 
    /// </summary>
    public class RendezVousGRCView : EvenementGRCView<RendezVousGRC>
    {
        /// <summary>
        /// Entity view instance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RendezVousGRC, RendezVousGRCView> RendezVousGRCViewInstance = new EntityInstanceProperty<RendezVousGRC, RendezVousGRCView>();

        /// <summary>
        /// Indique si « 1 » = RDV de rappel
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RendezVousGRC, RendezVousGRCView, System.Nullable<bool>> RappelProperty = new EntityValueProperty<RendezVousGRC, RendezVousGRCView, System.Nullable<bool>>("Rappel");

        /// <summary>
        /// Type du RDV : « 0 » = RDV avec un client/prospect existant
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RendezVousGRC, RendezVousGRCView, GRCTypeRDVEnum> TypeDeRdvProperty = new EntityValueProperty<RendezVousGRC, RendezVousGRCView, GRCTypeRDVEnum>("TypeDeRdv");

        /// <summary>
        /// les coordonnées du lieu du rendez-vous.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RendezVousGRC, RendezVousGRCView, Coordonnees, CoordonneesView> CoordonneesRDVProperty = new EntityReferenceProperty<RendezVousGRC, RendezVousGRCView, Coordonnees, CoordonneesView>("CoordonneesRDV");

        /// <summary>
        /// Représente l'Adresse à laquelle le RDV se déroulera.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RendezVousGRC, RendezVousGRCView, Adresse, AdresseView> AdresseRDVProperty = new EntityReferenceProperty<RendezVousGRC, RendezVousGRCView, Adresse, AdresseView>("AdresseRDV");

        /// <summary>
        /// Date de début
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RendezVousGRC, RendezVousGRCView, System.Nullable<DateTime>> DtDebutProperty = new EntityValueProperty<RendezVousGRC, RendezVousGRCView, System.Nullable<DateTime>>("DtDebut");

        /// <summary>
        /// Date de fin
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RendezVousGRC, RendezVousGRCView, System.Nullable<DateTime>> DtFinProperty = new EntityValueProperty<RendezVousGRC, RendezVousGRCView, System.Nullable<DateTime>>("DtFin");

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        static RendezVousGRCView()
        {
            RendezVousGRCViewInstance.SetDefaultValues += OnRendezVousGRCViewInstanceSetDefaultValues;
            LibelleProperty.MaxLength = TailleDonnees.LIBELLE_TAILLE;
            RendezVousGRCViewInstance.Validating += OnRendezVousGRCViewInstanceValidating;
            TypeDeRdvProperty.Changed += TypeDeRdvProperty_Changed;
        }

        private static void OnRendezVousGRCViewInstanceSetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RendezVousGRC, RendezVousGRCView> e)
        {
            e.NewEntity.Rappel = true;
        }

        private static void TypeDeRdvProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RendezVousGRC, RendezVousGRCView, GRCTypeRDVEnum> e)
        {
            if (e.CurrentValue != GRCTypeRDVEnum.RDV_AvecClientExistant)
                e.EntityView.Entity.AdresseRDV = new Adresse();
            // Cas où le RDV est de type RDV avec un client/prospect existant
            // Récupération de l'adresse du tiers
            else if (e.EntityView.ListeTiersId.Count == 1)
            {
                BusinessResult result = new BusinessResult();
                if (e.EntityView.TypeTiers == TypeTiersEnum.Client || e.EntityView.TypeTiers == TypeTiersEnum.Prospect)
                {
                    BusinessResult<Client> resultClient = e.EntityView.Module.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).DonnerElement(e.EntityView.ListeTiersId.First());
                    result.Merge(resultClient);
                    if (e.EntityView.CheckBusinessResult(result))
                    {
                        e.EntityView.Entity.AdresseRDV.Id = Guid.NewGuid();
                        e.EntityView.Entity.AdresseRDV.LibelleAdresse = resultClient.Value.AdrFact.Libelle;
                        e.EntityView.Entity.AdresseRDV.Pays = resultClient.Value.AdrFact.Pays;
                        e.EntityView.Entity.AdresseRDV.CodePostal = resultClient.Value.AdrFact.CodePostal;
                        e.EntityView.Entity.AdresseRDV.Commune = resultClient.Value.AdrFact.Ville;
                        e.EntityView.AdresseRDV.Refresh();
                    }
                }
                else
                {
                    BusinessResult<Fournisseur> resultFournisseur = e.EntityView.Module.InstanceFor<FournisseurUIService>(FournisseurUIService.DefaultDescription).DonnerElement(e.EntityView.ListeTiersId.First());
                    result.Merge(resultFournisseur);
                    if (e.EntityView.CheckBusinessResult(result))
                    {
                        e.EntityView.Entity.AdresseRDV.Id = Guid.NewGuid();
                        e.EntityView.Entity.AdresseRDV.LibelleAdresse = resultFournisseur.Value.AdresseLibelle;
                        e.EntityView.Entity.AdresseRDV.CodePostal = resultFournisseur.Value.CodePostal;
                        e.EntityView.Entity.AdresseRDV.Commune = resultFournisseur.Value.Ville;
                        e.EntityView.Entity.AdresseRDV.Pays = resultFournisseur.Value.PaysCodeIsoId;
                        e.EntityView.AdresseRDV.Refresh();
                    }
                }
            }

            e.EntityView.AdresseRDV.Refresh();
        }

        private static void OnRendezVousGRCViewInstanceValidating(object sender, EntityInstancePropertyValidatingEventArgs<RendezVousGRC, RendezVousGRCView> e)
        {
            // Controle de cohérence sur la date du rendez-vous GRC
            BusinessResult<bool> controleValidationRDV = GRCUIRules.ValidationRendezVoucGRC(e.EntityView);
            e.EntityView.CheckBusinessResult(controleValidationRDV);

            e.Handled = controleValidationRDV.Value;
        }

        /// <summary>
        /// Calcule et renvoie la visibilité de l'adresse
        /// </summary>
        /// <returns></returns>
        [DependOn("TypeDeRdv")]
        public Visibility VisibiliteAdresse => TypeDeRdv == GRCTypeRDVEnum.RDV_AvecClientExistant ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Indique si « 1 » = RDV de rappel
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Rappel
        {
            get { return GetValue<System.Nullable<bool>>(RappelProperty); }
            set { SetValue<System.Nullable<bool>>(RappelProperty, value); }
        }

        /// <summary>
        /// Type du RDV : « 0 » = RDV avec un client/prospect existant
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public GRCTypeRDVEnum TypeDeRdv
        {
            get { return GetValue<GRCTypeRDVEnum>(TypeDeRdvProperty); }
            set { SetValue<GRCTypeRDVEnum>(TypeDeRdvProperty, value); }
        }

        /// <summary>
        /// les coordonnées du lieu du rendez-vous.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CoordonneesView CoordonneesRDV
        {
            get { return GetValue<CoordonneesView>(CoordonneesRDVProperty); }
        }

        /// <summary>
        /// Représente l'Adresse à laquelle le RDV se déroulera.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public AdresseView AdresseRDV
        {
            get { return GetValue<AdresseView>(AdresseRDVProperty); }
        }

        /// <summary>
        /// Date de début
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<DateTime> DtDebut
        {
            get { return GetValue<System.Nullable<DateTime>>(DtDebutProperty); }
            set { SetValue<System.Nullable<DateTime>>(DtDebutProperty, value); }
        }

        /// <summary>
        /// Date de fin
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<DateTime> DtFin
        {
            get { return GetValue<System.Nullable<DateTime>>(DtFinProperty); }
            set { SetValue<System.Nullable<DateTime>>(DtFinProperty, value); }
        }
    }
}
