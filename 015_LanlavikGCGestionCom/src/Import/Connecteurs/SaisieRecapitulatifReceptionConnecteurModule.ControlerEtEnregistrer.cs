// GC's own code (Lanlavik GC client), missing from the first commit, written from its caller (the summary's form, on Ok when
// nothing was received and on Recevoir: the window closes when it returns true) and from the steps that the module's other
// pieces hold, chained in the order their own comments and data need:
// - VerifierSiTiersRecodifie (Karnott): a "No" to its question stops the documents' integration (InterrompreIntegrationDocument
//   puts each document in error, so its file stays);
// - EnregistrerCorrespondanceProduits first: the documents' conversion reads the product correspondences it adds;
// - the third parties received (DicoTiersConnecteur) become ClientSaisie/FournisseurSaisie through ConvertirTiersAImporterEnTiersSaisie,
//   those to update being loaded by InitialiserListeTiersAMettreAJour, with the connector's reception families
//   (ParamReceptionTiers); their annexes are saved first (EnregistrerDonneesAnnexesTiers: the families, carriers... they name
//   must exist), then EnregistrerTiers; EnregistrerCorrespondanceTiers next (the Karnott documents read the customers' correspondences);
// - the Karnott lines become documents (009's KarnottUIRules.ListeDocumentKarnottVersListeDocumentConnecteur), then
//   EnregistrerDonneesDocuments saves the documents;
// - RecuperationDesHistoriquesExistants, then the histories' save (IConnecteurService.SauverListeHistoriqueReceptionConnecteur,
//   SauverListeHistoriqueErreurConnecteur), the Karnott sessions left out (SauvegarderListeEquipmentSessionNonIntegre), the
//   files received without error renamed (RenommerFichierIntegreSansErreur, for a file connector).
// As the sending summary does once it has sent (DtDernierEnvoi), the connector keeps the date of this reception
// (EtatSynchro.DtDerniereReception, from which Karnott's next reception starts) and its state (errors to deal with or none),
// saved as the connector service itself saves a new synchronisation state (the Creation step: base row and state); the reports
// are shown in the synchronisation reports' window, as after a sending.
// Choices no file shows: a failure before anything is saved (the product correspondences) leaves the window open; once the
// saving has begun, its errors are shown and recorded in the histories and the window closes, so nothing is saved twice.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieRecapitulatifReceptionConnecteur;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieRecapitulatifReceptionConnecteurModule
    {
        /// <summary>
        /// Contrôle et enregistre ce qui a été reçu : correspondances, tiers, documents, historiques.
        /// </summary>
        /// <returns>true quand la fenêtre peut se fermer</returns>
        public bool ControlerEtEnregistrer()
        {
            // Nothing was received (the Ok button): nothing to save.
            if (_connecteurCourant == null || MessageAucuneDonneesAReceptionnerVisibilite == Visibility.Visible)
            {
                return true;
            }

            bool integrerDocuments = true;
            if (VerifierSiTiersRecodifie() == MessageBoxResult.No)
            {
                integrerDocuments = false;
                InterrompreIntegrationDocument();
            }

            BusinessResult br = new BusinessResult();

            br.Merge(EnregistrerCorrespondanceProduits());
            if (!CheckBusinessResult(br))
            {
                return false;
            }

            List<HistoriqueReceptionConnecteur> listeHistoriqueReception = new List<HistoriqueReceptionConnecteur>();

            // Les tiers reçus
            List<TiersConnecteur> listeTiersConnecteur = ListeTiersConnecteur.Select(x => x.Entity).ToList();
            if (DicoTiersConnecteur.Any() && listeTiersConnecteur.Any())
            {
                var brTiers = EnregistrerTiersRecus(listeTiersConnecteur);
                br.Merge(brTiers);
                if (brTiers.Value != null)
                {
                    listeHistoriqueReception.AddRange(brTiers.Value);
                }
            }

            br.Merge(EnregistrerCorrespondanceTiers());

            // Les documents reçus
            List<HistoriqueReceptionConnecteur> listeHistoriqueDocuments = new List<HistoriqueReceptionConnecteur>();
            if (integrerDocuments)
            {
                if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Karnott && ListeDocumentConnecteurKarnott.Any())
                {
                    CorrespondancesConnecteur correspondances = new CorrespondancesConnecteur();
                    correspondances.ListeCorrespondanceUV.AddRange(_listeCorrespondancesUniteVente ?? new List<CorrespondanceUniteVenteConnecteur>());
                    correspondances.ListeCorrespondanceProduit.AddRange(_listeCorrespondanceProduitConnecteur ?? new List<CorrespondanceProduitConnecteur>());
                    correspondances.ListeCorrespondanceClient.AddRange(_listeCorrespondanceTiersConnecteur ?? new List<CorrespondanceTiersConnecteur>());

                    BusinessResult<List<DocumentConnecteur>> brKarnott = KarnottUIRules.ListeDocumentKarnottVersListeDocumentConnecteur(ListeDocumentConnecteurKarnott.Select(x => x.Entity).ToList(),
                                                                                                                                     _listeReportEquipment ?? new List<Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott.ReportEquipment>(),
                                                                                                                                     correspondances, _connecteurCourant,
                                                                                                                                     _listeEquipmentSessionNonIntegre,
                                                                                                                                     ListeHistoriqueErreurConnecteur, _dicoRapportsSynchroConnecteur, this);
                    br.Merge(brKarnott);
                    if (brKarnott.IsSuccess && !brKarnott.Value.IsNullOrEmpty())
                    {
                        ListeDocumentConnecteur.AddRangeEntity(brKarnott.Value);
                    }
                }

                if (br.IsSuccess && ListeDocumentConnecteur.Any())
                {
                    BusinessResult<List<HistoriqueReceptionConnecteur>> brDocuments = EnregistrerDonneesDocuments();
                    br.Merge(brDocuments);
                    if (brDocuments.Value != null)
                    {
                        listeHistoriqueDocuments.AddRange(brDocuments.Value);
                    }
                }
            }
            listeHistoriqueReception.AddRange(listeHistoriqueDocuments);

            // Les historiques
            RecuperationDesHistoriquesExistants(listeHistoriqueDocuments);
            if (listeHistoriqueReception.Any())
            {
                br.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverListeHistoriqueReceptionConnecteur(listeHistoriqueReception));
            }
            if (ListeHistoriqueErreurConnecteur.Any())
            {
                br.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverListeHistoriqueErreurConnecteur(ListeHistoriqueErreurConnecteur));
            }

            if (_connecteurCourant.TypeConnecteur == TypeConnecteurEnum.Karnott && _listeEquipmentSessionNonIntegre != null)
            {
                br.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauvegarderListeEquipmentSessionNonIntegre(_listeEquipmentSessionNonIntegre, _connecteurCourant.Id));
            }

            if (_connecteurCourant.ModeCommunication == ModeCommunicationConnecteurEnum.Fichier)
            {
                RenommerFichierIntegreSansErreur();
            }

            // L'état de synchronisation du connecteur
            if (_connecteurCourant.EtatSynchro == null)
            {
                _connecteurCourant.EtatSynchro = new EtatSynchroConnecteur();
            }
            _connecteurCourant.EtatSynchro.DtDerniereReception = _dtReception;
            _connecteurCourant.EtatSynchro.AttenteReception = false;
            _connecteurCourant.EtatSynchro.TypeEtatSynchro = ListeHistoriqueErreurConnecteur.Any() || _dicoRapportsSynchroConnecteur.Values.Any(x => x.EstEnErreur)
                ? TypeEtatSynchroConnecteurEnum.ErreurATraiter
                : TypeEtatSynchroConnecteurEnum.Ok;
            br.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverConnecteur(_connecteurCourant,
                                                                                        EtapeCreationConnecteurEnum.Creation,
                                                                                        UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleConnecteurClient,
                                                                                        UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif));

            CheckBusinessResult(br);

            if (_dicoRapportsSynchroConnecteur.Any())
            {
                ListeRapportsSynchroConnecteurProxy.Instance.ShowDialog(_dicoRapportsSynchroConnecteur.Values.ToList(), DialogHostButton.None);
            }

            return true;
        }

        /// <summary>
        /// Convertit les tiers reçus en clients et fournisseurs (créés ou mis à jour) et les enregistre avec leurs données annexes ;
        /// un tiers qui ne se convertit pas va à l'historique des erreurs et au rapport de synchronisation.
        /// </summary>
        private BusinessResult<List<HistoriqueReceptionConnecteur>> EnregistrerTiersRecus(List<TiersConnecteur> listeTiersConnecteur)
        {
            BusinessResult<List<HistoriqueReceptionConnecteur>> br = new BusinessResult<List<HistoriqueReceptionConnecteur>>();
            br.Value = new List<HistoriqueReceptionConnecteur>();

            List<ClientSaisie> listeClientSaisieExistant;
            List<FournisseurSaisie> listeFournisseurSaisieExistant;
            br.Merge(InitialiserListeTiersAMettreAJour(listeTiersConnecteur, out listeClientSaisieExistant, out listeFournisseurSaisieExistant));
            if (!br.IsSuccess)
            {
                return br;
            }

            BusinessResult<FamilleTiers> brFamilleClient = DonnerFamille(_connecteurCourant.ParamReceptionTiers.FamilleClientId);
            br.Merge(brFamilleClient);
            FamilleTiers familleFournisseur = null;
            if (_connecteurCourant.ParamReceptionTiers.FamilleFournisseurId.HasValue)
            {
                BusinessResult<FamilleTiers> brFamilleFournisseur = DonnerFamille(_connecteurCourant.ParamReceptionTiers.FamilleFournisseurId.Value);
                br.Merge(brFamilleFournisseur);
                familleFournisseur = brFamilleFournisseur.Value;
            }
            if (!br.IsSuccess)
            {
                return br;
            }

            // The annexes that the third parties name are saved before them.
            br.Merge(EnregistrerDonneesAnnexesTiers());
            if (!br.IsSuccess)
            {
                return br;
            }

            List<ClientSaisie> listeClientSaisie = new List<ClientSaisie>();
            List<FournisseurSaisie> listeFournisseurSaisie = new List<FournisseurSaisie>();
            foreach (TiersConnecteur tiersConnecteur in listeTiersConnecteur.Where(x => !string.IsNullOrEmpty(x.Code)))
            {
                TiersAImporter tiersAImporter = DicoTiersConnecteur.Where(x => string.Equals(x.Key, tiersConnecteur.Code, StringComparison.OrdinalIgnoreCase)).Select(x => x.Value).FirstOrDefault();
                if (tiersAImporter == null)
                {
                    continue;
                }

                BusinessResult brConversion = ConvertirTiersAImporterEnTiersSaisie(tiersAImporter, tiersConnecteur, brFamilleClient.Value, familleFournisseur,
                                                                                  listeClientSaisieExistant, listeFournisseurSaisieExistant,
                                                                                  listeClientSaisie, listeFournisseurSaisie);
                if (!brConversion.IsSuccess)
                {
                    TypeDonneesSynchroConnecteurEnum typeDonnees = tiersConnecteur.TypeTiers == TypeTiersEnum.Client ? TypeDonneesSynchroConnecteurEnum.Clients : TypeDonneesSynchroConnecteurEnum.Fournisseurs;
                    ListeHistoriqueErreurConnecteur.Add(HistoriqueConnecteurRules.CreerHistoriqueErreurConnecteur(_connecteurCourant, typeDonnees, tiersConnecteur.Nom, tiersConnecteur.Prenom, brConversion.GetAllViolationMessages()));
                    RapportSynchroConnecteur rapportSynchro = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportTiers(tiersConnecteur),
                                                                                                            tiersConnecteur.NomFichier,
                                                                                                            true,
                                                                                                            typeDonnees,
                                                                                                            brConversion.Violations.Select(x => x.Message).ToList());
                    ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchro);
                }
            }

            BusinessResult<List<HistoriqueReceptionConnecteur>> brEnregistrement = EnregistrerTiers(listeClientSaisie, listeFournisseurSaisie, listeTiersConnecteur);
            br.Merge(brEnregistrement);
            if (brEnregistrement.Value != null)
            {
                br.Value.AddRange(brEnregistrement.Value);
            }

            return br;
        }
    }
}
