using System.Reflection;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Regroup;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Runtime;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.LookupKinds;

namespace Lanlavik.GC.GestionCom
{

    /// <summary>
    /// Runs for the assembly at initialization and registers the GestionCom domain initializer,
    /// the rights extension and the lookup kinds whose modules the assembly holds.
    /// </summary>
    internal sealed class InitializerGestionComAttribute : InitializerAttribute
    {
        public override void Initialize(Assembly assembly)
        {
            InitDomaineApplicatifManager.Register(new InitDomaineApplicatifGestionCom());
            DroitsExtensionsManager.Register(new DroitsExtensionRegistreDeCave());
            EnregistrerLookups();
        }

        /// <summary>
        /// Chaque type de lookup ouvert par son identifiant : le module de lookup qu'il ouvre (celui
        /// dont ses appelants suivent les évènements), avec l'écran tactile de la caisse quand il en a un.
        /// Un type « TPV » ou « Modale » est le même module, présenté comme son appelant le demande.
        /// </summary>
        private static void EnregistrerLookups()
        {
            // Caisse (TPV)
            LookupHelper.Register("GC.GestionCom.SiteCaisseTPVReseauTPV", LookupKindModule.Lookup<TPV.Lookup.SiteCaisseTPVLookupModule>(() => new TPV.Lookup.SiteCaisseTPVLookupControl()));
            LookupHelper.Register("GC.GestionCom.SiteTPVReseauAConfigurerModale", LookupKindModule.Lookup<TPV.Lookup.SiteTPVReseauLookupModule>());
            LookupHelper.Register("GC.GestionCom.VendeurTPV", LookupKindModule.Lookup<TPV.Lookup.VendeurLookupModule>(() => new TPV.Lookup.VendeurLookupControl()));
            LookupHelper.Register("GC.GestionCom.ActionCommercialeTPV", LookupKindModule.Lookup<GRC.Lookup.ActionCommercialeLookupModule>(() => new TPV.Lookup.ActionCommercialeLookupControl()));
            LookupHelper.Register("GC.GestionCom.ListeDocumentTPV", LookupKindModule.Lookup<TPV.Lookup.ListeDocumentLookupModule>());
            LookupHelper.Register(LookupKind.ListeDocumentAttenteTPV, LookupKindModule.Lookup<TPV.Lookup.ListeDocumentAttenteLookupModule>(() => new TPV.Lookup.ListeDocumentAttenteLookupControl()));
            LookupHelper.Register(LookupKind.ListeClientTPV, LookupKindModule.Lookup<Tiers.Lookup.ListeClientLookupModule>(() => new TPV.Lookup.ListeClientLookupControl()));
            LookupHelper.Register("GC.GestionCom.CommunesTPV", LookupKindModule.Lookup<TPV.CommuneLookupModule>(() => new TPV.Lookup.CommuneLookupControl()));
            LookupHelper.Register("GC.GestionCom.CategorieMvtEspeceTPV", LookupKindModule.Lookup<TPV.Lookup.CategorieMvtEspeceTPVLookupModule>(() => new TPV.Lookup.CategorieMvtEspeceTPVLookupControl()));

            // Comptabilité (aussi demandés par le natif)
            LookupHelper.Register("GC.GestionCom.Tva", LookupKindModule.Lookup<Compta.Lookup.TVA.TvaLookupModule>());
            LookupHelper.Register("GC.GestionCom.TauxTva", LookupKindModule.Lookup<Compta.Lookup.TVA.TauxTvaLookupModule>());
            LookupHelper.Register("GC.GestionCom.Compte", LookupKindModule.Lookup<Compta.Lookup.Compte.CompteLookupModule>());
            LookupHelper.Register("GC.GestionCom.Journal", LookupKindModule.Lookup<Compta.Lookup.Journal.JournalLookupModule>());
            LookupHelper.Register("GC.GestionCom.ActiviteAnalytique", LookupKindModule.Lookup<Compta.Lookup.ActiviteAnalytique.ActiviteAnalytiqueLookupModule>());

            // Tiers, expéditions
            LookupHelper.Register("GC.GestionCom.ContactModale", LookupKindModule.Lookup<Tiers.Lookup.ContactLookupModule>());
            LookupHelper.Register("GC.GestionCom.TransporteurModale", LookupKindModule.Lookup<Tiers.Lookup.TransporteurLookupModule>());
            LookupHelper.Register("GC.GestionCom.ValeurZoneLibreListeListe", LookupKindModule.Lookup<Tiers.Lookup.ValeursZoneLibreListeLookupModule>());
            LookupHelper.Register("GC.GestionCom.ValeurZoneLibreMultiListe", LookupKindModule.Lookup<Tiers.Lookup.ValeursZoneLibreListeLookupModule>(multiSelection: true));
            LookupHelper.Register("GC.GestionCom.Expedition", LookupKindModule.Lookup<Expeditions.Lookup.ExpeditionLookupModule>());
        }
    }
}
