// GC's own code (Lanlavik GC client): the duplication steps of the settings duplication (SaisieDuplicationParametragesModule)
// that its DupliquerParametrage runs and no file held, written from it, the steps beside them (DupliquerTitres,
// DupliquerParametrageTiers, CompleterFamilleParDefaut), its generic copies (DupliquerEntite, DupliquerClientFournisseurs)
// and the operations that the contract IDuplicationParametragesService holds for them: each step loads from the source
// dossier (every entity, or those selected in the wizard), remaps the ids that the earlier steps' maps give, and has
// the hosted duplication service write them in the target dossier; each reports one line when its option is ticked.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    using RepresentantFiscal = Lanlavik.GC.GestionCom.Tiers.RepresentantFiscal;

    public partial class SaisieDuplicationParametragesModule
    {
        private const string CleRapport = "GestionCom.Utilitaires.SaisieDuplicationParametrages.";

        /// <summary>Adds the step's report line when its option is ticked, and hands its result back.</summary>
        private static BusinessResult Rapporter(bool estADupliquer, BusinessResult businessResult, List<MessageRapportErreurUI> listeMessages, string etape)
        {
            if (estADupliquer)
                listeMessages.Add(DonnerRapport(businessResult, CleRapport + etape, CleRapport + etape + "Erreur"));
            return businessResult;
        }

        /// <summary>
        /// The phone types, needed by every third party copied (its phones and its delivery addresses' phones): all of
        /// them, whenever third parties are copied; the map of their new ids is kept for the later steps.
        /// </summary>
        private BusinessResult DupliquerTypeTelephone(List<MessageRapportErreurUI> listeMessages)
        {
            BusinessResult businessResult = new BusinessResult();
            bool estADupliquer = CurrentItem.RecuperationTiers == true;
            if (estADupliquer)
            {
                BusinessResult businessResultChargement;
                List<TypeTelephone> listeTypesTelephone = ServiceProviderHelper<ITypeTelephoneService>.Instance.ChargerCodesLibelles(out businessResultChargement);
                businessResult.Merge(businessResultChargement);
                if (businessResult.IsSuccess && !listeTypesTelephone.IsNullOrEmpty())
                {
                    BusinessResult<Dictionary<Guid, Guid>> resultatDuplication = DupliquerAvecRetourCorrespondances(listeTypesTelephone, ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerTypeTelephones);
                    businessResult.Merge(resultatDuplication);
                    DictionnaireCorrespondanceTypeTel = resultatDuplication.Value;
                }
            }
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationTypeTelephone");
        }

        private BusinessResult DupliquerFoiresEtSalons(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationFoiresSalons == true;
            BusinessResult businessResult = DupliquerEntite<FoireSalon>(estADupliquer, CurrentItem.ListeFoiresSalons,
                ServiceProviderHelper<IFoiresSalonsService>.Instance.ChargerListeFoiresSalons,
                ServiceProviderHelper<IFoiresSalonsService>.Instance.ChargerListeFoireSalonParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerFoireSalon);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationFoiresSalons");
        }

        /// <summary>The collaborators' functions; the map of their new ids serves the collaborators' copy.</summary>
        private BusinessResult DupliquerFonctionsCollaborateur(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationFonctionsCollaborateurs == true;
            BusinessResult<Dictionary<Guid, Guid>> businessResult = DupliquerEntiteAvecRetourCorrespondances<FonctionCollaborateur>(estADupliquer, CurrentItem.ListeFonctionsCollaborateurs,
                ServiceProviderHelper<IFonctionCollaborateurService>.Instance.ChargerFonctionsCollaborateur,
                ServiceProviderHelper<IFonctionCollaborateurService>.Instance.ChargerListeFonctionsCollaborateurParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerFonctionsCollaborateur);
            DictionnaireCorrespondanceFonctionsColaborateurs = businessResult.Value;
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationFonctionsCollaborateur");
        }

        /// <summary>
        /// The third-party families, copied before the representatives and carriers they name by default exist in the
        /// target: those references are cleared and the family is noted incomplete (CompleterFamilleParDefaut saves it
        /// again once they are copied); the map of their new ids serves the general settings, customers and suppliers.
        /// </summary>
        private BusinessResult DupliquerFamillesIncomplètes(List<MessageRapportErreurUI> listeMessages)
        {
            BusinessResult<Dictionary<Guid, Guid>> businessResult = new BusinessResult<Dictionary<Guid, Guid>>();
            bool estADupliquer = CurrentItem.RecuperationFamillesTiers == true;
            if (estADupliquer)
            {
                BusinessResult<IEnumerable<FamilleTiers>> resultatChargement = ChargerListeFamilleTiers();
                businessResult.Merge(resultatChargement);
                if (businessResult.IsSuccess && !resultatChargement.Value.IsNullOrEmpty())
                {
                    List<FamilleTiers> listeFamilles = resultatChargement.Value.ToList();
                    DonnerCorrepondancesNouveauxId(listeFamilles);
                    foreach (FamilleTiers familleTiers in listeFamilles)
                    {
                        if (familleTiers.RepresentantId != null || familleTiers.TransporteurId != null)
                        {
                            familleTiers.RepresentantId = null;
                            familleTiers.TransporteurId = null;
                            if (!ListeFamilleTiersIcomplete.Contains(familleTiers.Id))
                                ListeFamilleTiersIcomplete.Add(familleTiers.Id);
                        }
                    }
                    BusinessResult<Dictionary<Guid, Guid>> resultatDuplication = DupliquerAvecRetourCorrespondances(listeFamilles, ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerFamillesTiers);
                    businessResult.Merge(resultatDuplication);
                    DictionnaireCorrespondanceFamilleTiers = resultatDuplication.Value;
                }
            }
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationFamillesTiers");
        }

        /// <summary>The commercial profiles; the map of their new ids serves the customers' and suppliers' CRM data.</summary>
        private BusinessResult DupliquerProfilsCommerciaux(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationProfilsCommerciaux == true;
            BusinessResult<Dictionary<Guid, Guid>> businessResult = DupliquerEntiteAvecRetourCorrespondances<ProfilCommercial>(estADupliquer, CurrentItem.ListeProfilsCommerciaux,
                ServiceProviderHelper<IProfilCommercialService>.Instance.ChargerListeProfilsCommerciaux,
                ServiceProviderHelper<IProfilCommercialService>.Instance.ChargerListeProfilsCommerciauxParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerProfilsCommerciaux);
            DictionnaireCorrespondanceProfilsCommerciaux = businessResult.Value;
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationProfilsCommerciaux");
        }

        private BusinessResult DupliquerVendeurs(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationVendeurs == true;
            BusinessResult businessResult = DupliquerEntite<Vendeur>(estADupliquer, CurrentItem.ListeVendeurs,
                ServiceProviderHelper<IVendeurService>.Instance.ChargerListeVendeurs,
                ServiceProviderHelper<IVendeurService>.Instance.ChargerListeVendeurParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerVendeurs);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationVendeurs");
        }

        private BusinessResult DupliquerRepresentants(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationRepresentants == true;
            BusinessResult businessResult = DupliquerEntite<Representant>(estADupliquer, CurrentItem.ListeRepresentants,
                ServiceProviderHelper<IRepresentantService>.Instance.ChargerRepresentantsSansFiltre,
                ServiceProviderHelper<IRepresentantService>.Instance.ChargerListeRepresentantsParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerRepresentants);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationRepresentants");
        }

        private BusinessResult DupliquerTransporteurs(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationTransporteurs == true;
            BusinessResult businessResult = DupliquerEntite<Transporteur>(estADupliquer, CurrentItem.ListeTransporteurs,
                ServiceProviderHelper<ITransporteurService>.Instance.ChargerListeTransporteursSansFiltre,
                ServiceProviderHelper<ITransporteurService>.Instance.ChargerListeTransporteurParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerTransporteurs);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationTransporteurs");
        }

        private BusinessResult DupliquerRepresentantsFiscaux(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationReprFiscaux == true;
            BusinessResult businessResult = DupliquerEntite<RepresentantFiscal>(estADupliquer, CurrentItem.ListeReprFisc,
                ServiceProviderHelper<IRepresentantFiscalService>.Instance.ChargerListeRepresentantsFiscaux,
                ServiceProviderHelper<IRepresentantFiscalService>.Instance.ChargerListeRepresentantsFiscauxParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerRepresentantsFiscaux);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationRepresentantsFiscaux");
        }

        private BusinessResult DupliquerCollaborateurs(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationCollaborateurs == true;
            BusinessResult businessResult = DupliquerEntite<CollaborateurGC>(estADupliquer, CurrentItem.ListeCollaborateurs,
                ServiceProviderHelper<ICollaborateurGCService>.Instance.ChargerCollaborateursGC,
                ServiceProviderHelper<ICollaborateurGCService>.Instance.ChargerListeCollaborateurGCParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerCollaborateurs);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationCollaborateurs");
        }

        private BusinessResult DupliquerBureauxDouanes(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationBureauxDouanes == true;
            BusinessResult businessResult = DupliquerEntite<BureauDouanes>(estADupliquer, CurrentItem.ListeBureauxDouanes,
                ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerBureauxDouanes,
                ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerListeBureauxDouanesParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerBureauxDouanes);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationBureauxDouanes");
        }

        private BusinessResult DupliquerDepots(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationDepots == true;
            BusinessResult businessResult = DupliquerEntite<Depot>(estADupliquer, CurrentItem.ListeDepots,
                ServiceProviderHelper<IDepotService>.Instance.ChargerListeDepotsSansFiltre,
                ServiceProviderHelper<IDepotService>.Instance.ChargerListeDepotParId,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerDepots);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationDepots");
        }

        /// <summary>First pass over the customers: created without their sponsor and works committee (cleared).</summary>
        private BusinessResult DupliquerClientsIncomplets(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationClients == true;
            BusinessResult businessResult = DupliquerClientFournisseurs<ClientSaisie>(estADupliquer, CurrentItem.ListeClients,
                ServiceProviderHelper<IClientService>.Instance.ChargerListeClientIdPourDuplication,
                ServiceProviderHelper<IClientService>.Instance.ChargerListeClientsPourDuplication,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerClientsIncomplets, true);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationClients");
        }

        /// <summary>Second pass over the customers, once all of them exist in the target: the rest of their data.</summary>
        private BusinessResult CompleterClients(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationClients == true;
            BusinessResult businessResult = DupliquerClientFournisseurs<ClientSaisie>(estADupliquer, CurrentItem.ListeClients,
                ServiceProviderHelper<IClientService>.Instance.ChargerListeClientIdPourDuplication,
                ServiceProviderHelper<IClientService>.Instance.ChargerListeClientsPourDuplication,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.CompleterClients, false);
            return Rapporter(estADupliquer, businessResult, listeMessages, "ComplementClients");
        }

        private BusinessResult DupliquerFournisseurs(List<MessageRapportErreurUI> listeMessages)
        {
            bool estADupliquer = CurrentItem.RecuperationFournisseurs == true;
            BusinessResult businessResult = DupliquerClientFournisseurs<FournisseurSaisie>(estADupliquer, CurrentItem.ListeFournisseurs,
                ServiceProviderHelper<IFournisseurService>.Instance.ChargerListeFournisseurIdPourDuplication,
                ServiceProviderHelper<IFournisseurService>.Instance.ChargerListeFournisseursPourDuplication,
                ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerFournisseurs, true);
            return Rapporter(estADupliquer, businessResult, listeMessages, "DuplicationFournisseurs");
        }
    }
}
