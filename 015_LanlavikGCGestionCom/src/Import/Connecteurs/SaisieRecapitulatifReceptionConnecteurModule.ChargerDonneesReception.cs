// GC's own code (Lanlavik GC client), missing from the first commit, written from the reception summary's other pieces:
// what the three reception steps (ReceptionnerDonneesCSV, ReceptionnerDonneesPrestashop, ReceptionnerDonneesKarnott) load
// alike before they read the connector's data. The product correspondences feed the documents' conversion
// (ConvertirListeDocumentConnecteurEnListeDocument) and the articles still to map; the sales-unit correspondences come with the
// connector's reception correspondences (ChargerCorrespondancesReceptionParConnecteur); the third parties' annexes
// (_importTiersDonneesAnnexes) are what the third parties' conversion and EnregistrerDonneesAnnexesTiers read and save.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common.Import;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Tiers.Rules;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class SaisieRecapitulatifReceptionConnecteurModule
    {
        /// <summary>
        /// Moment où la réception a commencé : la date de dernière réception que ControlerEtEnregistrer garde au connecteur
        /// (la prochaine réception Karnott part d'elle).
        /// </summary>
        private DateTime _dtReception;

        /// <summary>
        /// Charge les correspondances du connecteur courant (produits, et celles de la réception : modes de règlement, pays,
        /// TVA, unités de vente, qu'elle rend) ; la première erreur arrête le chargement.
        /// </summary>
        private BusinessResult<CorrespondancesReceptionConnecteur> ChargerCorrespondancesConnecteur()
        {
            BusinessResult<CorrespondancesReceptionConnecteur> br = new BusinessResult<CorrespondancesReceptionConnecteur>();
            // Every reception step starts here.
            _dtReception = DateTime.Now;

            BusinessResult<List<CorrespondanceProduitConnecteur>> brProduits = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeCorrespondanceProduitConnecteurParConnecteur(_connecteurCourant.Id);
            br.Merge(brProduits);
            if (!br.IsSuccess)
            {
                return br;
            }
            _listeCorrespondanceProduitConnecteur = brProduits.Value ?? new List<CorrespondanceProduitConnecteur>();

            BusinessResult<CorrespondancesReceptionConnecteur> brReception = ServiceProviderHelper<IConnecteurService>.Instance.ChargerCorrespondancesReceptionParConnecteur(_connecteurCourant.Id);
            br.Merge(brReception);
            if (!br.IsSuccess)
            {
                return br;
            }
            br.Value = brReception.Value ?? new CorrespondancesReceptionConnecteur { ConnecteurId = _connecteurCourant.Id };
            _listeCorrespondancesUniteVente = br.Value.ListeCorrespondancesUniteVente ?? new List<CorrespondanceUniteVenteConnecteur>();

            return br;
        }

        /// <summary>
        /// Charge les données annexes des tiers (familles, titres, modes de règlement... et les zones libres des clients et des
        /// fournisseurs), que la réception des tiers lit et qu'EnregistrerDonneesAnnexesTiers sauve.
        /// </summary>
        private BusinessResult ChargerDonneesAnnexesTiers()
        {
            BusinessResult br = new BusinessResult();
            _importTiersDonneesAnnexes = new ImportTiersAnnexes();
            // A connector's third-party file holds customers and suppliers: the suppliers' free zones are loaded first, then
            // the customers' (the lists already filled are kept, so the second load only adds), which leaves the annexes typed
            // for customers, the kind every connector receives.
            br.Merge(ImportTiersUIRules.AlimentationImportTiersDonneesAnnexes(_importTiersDonneesAnnexes, this, TypeTiersEnum.Fournisseur));
            if (br.IsSuccess)
            {
                br.Merge(ImportTiersUIRules.AlimentationImportTiersDonneesAnnexes(_importTiersDonneesAnnexes, this, TypeTiersEnum.Client));
            }
            return br;
        }

        /// <summary>
        /// Garde, des articles reçus, ceux qui n'ont pas encore de correspondance produit pour ce connecteur (code et déclinaison
        /// externes, sans tenir compte de la casse) : ce sont eux que l'utilisateur associe à un produit avant la réception.
        /// </summary>
        private void AlimenterListeReceptionArticleConnecteur(IEnumerable<ReceptionArticleConnecteur> listeReceptionArticleConnecteur)
        {
            var listeSansCorrespondance = listeReceptionArticleConnecteur
                .Where(article => !_listeCorrespondanceProduitConnecteur.Any(corr =>
                    string.Equals(corr.CodeArticleExterne, article.CodeArticleExterne, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(corr.CodeDeclinaisonArticleExterne ?? string.Empty, article.CodeDeclinaisonArticleExterne ?? string.Empty, StringComparison.OrdinalIgnoreCase)))
                .Where(article => !ListeReceptionArticleConnecteur.Any(x =>
                    string.Equals(x.Entity.CodeArticleExterne, article.CodeArticleExterne, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(x.Entity.CodeDeclinaisonArticleExterne ?? string.Empty, article.CodeDeclinaisonArticleExterne ?? string.Empty, StringComparison.OrdinalIgnoreCase)))
                .ToList();

            if (listeSansCorrespondance.Any())
            {
                ListeReceptionArticleConnecteur.AddRangeEntity(listeSansCorrespondance);
            }
        }

        /// <summary>
        /// Ajoute les documents reçus : ceux en erreur vont à l'historique des erreurs et au rapport de synchronisation, les
        /// autres à la liste des documents à intégrer.
        /// </summary>
        private void AlimenterListeDocumentConnecteur(IEnumerable<BusinessResult<DocumentConnecteur>> listeBrDocument)
        {
            var listeDocumentValide = new List<DocumentConnecteur>();
            foreach (BusinessResult<DocumentConnecteur> brDocument in listeBrDocument.Where(x => x.Value != null))
            {
                if (brDocument.IsSuccess)
                {
                    listeDocumentValide.Add(brDocument.Value);
                    continue;
                }

                ListeHistoriqueErreurConnecteur.Add(HistoriqueConnecteurRules.CreerHistoriqueErreurConnecteur(_connecteurCourant,
                                                                                                              TypeDonneesSynchroConnecteurEnum.Document,
                                                                                                              new IdentifiantDocument { NumeroDoc = brDocument.Value.NumeroDocumentExterne, CodeClient = brDocument.Value.CodeClient },
                                                                                                              brDocument.GetAllViolationMessages()));

                RapportSynchroConnecteur rapportSynchro = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportDocument(brDocument.Value),
                                                                                                        brDocument.Value.NomFichier,
                                                                                                        true,
                                                                                                        TypeDonneesSynchroConnecteurEnum.Document,
                                                                                                        brDocument.Violations.Select(x => x.Message).ToList());
                ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportSynchro);
            }

            if (listeDocumentValide.Any())
            {
                ListeDocumentConnecteur.AddRangeEntity(listeDocumentValide);
            }
        }

        /// <summary>
        /// Ajoute les tiers reçus à la liste du récapitulatif, avec leurs homonymes en base.
        /// </summary>
        private BusinessResult AlimenterListeTiersConnecteur(List<TiersConnecteur> listeTiersConnecteur)
        {
            BusinessResult br = new BusinessResult();
            if (listeTiersConnecteur.Any())
            {
                // Third parties that look like ones already in the base are shown with their homonyms, so the user can update
                // the existing one (CodeTiersMaj) instead of creating another.
                BusinessResult<Dictionary<string, List<TiersHomonymeConnecteur>>> brHomonymes = ServiceProviderHelper<IConnecteurService>.Instance.RecupererHomonymiesTiersConnecteur(listeTiersConnecteur, _connecteurCourant.TypeConnecteur.GetValueOrDefault(), _connecteurCourant.Id);
                br.Merge(brHomonymes);
                if (!br.IsSuccess)
                {
                    return br;
                }
                if (brHomonymes.Value != null)
                {
                    foreach (TiersConnecteur tiersConnecteur in listeTiersConnecteur.Where(x => !string.IsNullOrEmpty(x.Code)))
                    {
                        List<TiersHomonymeConnecteur> homonymes;
                        if (brHomonymes.Value.TryGetValue(tiersConnecteur.Code, out homonymes) && homonymes != null)
                        {
                            tiersConnecteur.ListeHomonyme.AddRange(homonymes);
                        }
                    }
                }

                ListeTiersConnecteur.AddRangeEntity(listeTiersConnecteur);
            }

            return br;
        }

        /// <summary>
        /// Contrôle les documents reçus (tiers, correspondances des tiers, documents déjà intégrés) et les ajoute au
        /// récapitulatif avec les articles qu'ils nomment et qui n'ont pas encore de correspondance.
        /// </summary>
        private BusinessResult ControlerEtAlimenterListeDocumentConnecteur(List<BusinessResult<DocumentConnecteur>> listeBrDocument, List<ReceptionArticleConnecteur> listeReceptionArticle)
        {
            BusinessResult br = new BusinessResult();
            if (!listeBrDocument.Any())
            {
                return br;
            }

            // With no document read without error, there is no customer to look for: the documents go to the error
            // history and the reports.
            if (!listeBrDocument.Any(x => x.IsSuccess && x.Value != null))
            {
                AlimenterListeDocumentConnecteur(listeBrDocument);
                return br;
            }

            // The customers named by the documents (ordering and delivered), as the base knows them for this connector.
            List<string> listeCodeClient = listeBrDocument.Where(x => x.Value != null)
                                                          .SelectMany(x => new[] { x.Value.CodeClient, x.Value.CodeLiv })
                                                          .Where(x => !string.IsNullOrEmpty(x))
                                                          .Distinct(StringComparer.OrdinalIgnoreCase)
                                                          .ToList();

            BusinessResult<List<InfosClientDocumentConnecteur>> brClients = ServiceProviderHelper<IClientService>.Instance.ChargerListesInfosClientDocumentConnecteurParCode(listeCodeClient, _connecteurCourant.Id);
            br.Merge(brClients);
            if (!br.IsSuccess)
            {
                return br;
            }

            BusinessResult<List<CorrespondanceTiersConnecteur>> brCorrespondancesTiers = ServiceProviderHelper<IConnecteurService>.Instance.ChargerCorrespondancesTiersConnecteur(_connecteurCourant.Id, listeCodeClient);
            br.Merge(brCorrespondancesTiers);
            if (!br.IsSuccess)
            {
                return br;
            }
            _listeCorrespondanceTiersConnecteur = brCorrespondancesTiers.Value ?? new List<CorrespondanceTiersConnecteur>();

            ReceptionDonneesDocumentConnecteurRules.ControlerDocumentConnecteur(listeBrDocument, brClients.Value ?? new List<InfosClientDocumentConnecteur>(), _connecteurCourant, _dicoTiersConnecteur, _listeCorrespondanceTiersConnecteur);

            // Documents already integrated (number and customer code found in the reception history with a document) are
            // not received again.
            List<Tuple<string, string>> couples = listeBrDocument.Where(x => x.Value != null)
                                                                 .Select(x => Tuple.Create(x.Value.NumeroDocumentExterne, x.Value.CodeClient))
                                                                 .Distinct()
                                                                 .ToList();
            BusinessResult<List<DocumentConnecteur>> brNouveaux = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeNouveauxDocumentsAIntegrer(couples, _connecteurCourant.Id, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleConnecteurImportExport);
            br.Merge(brNouveaux);
            if (!br.IsSuccess)
            {
                return br;
            }

            List<BusinessResult<DocumentConnecteur>> listeBrDocumentAIntegrer = new List<BusinessResult<DocumentConnecteur>>();
            foreach (BusinessResult<DocumentConnecteur> brDocument in listeBrDocument.Where(x => x.Value != null))
            {
                bool estNouveau = brNouveaux.Value != null && brNouveaux.Value.Any(x => string.Equals(x.NumeroDocumentExterne, brDocument.Value.NumeroDocumentExterne, StringComparison.OrdinalIgnoreCase)
                                                                                      && string.Equals(x.CodeClient, brDocument.Value.CodeClient, StringComparison.OrdinalIgnoreCase));
                if (estNouveau)
                {
                    listeBrDocumentAIntegrer.Add(brDocument);
                }
                else
                {
                    RapportSynchroConnecteur rapportDejaIntegre = ConnecteurRules.CreerRapportSynchroConnecteur(ConnecteurRules.GenererIdentifiantRapportDocument(brDocument.Value),
                                                                                                                brDocument.Value.NomFichier,
                                                                                                                false,
                                                                                                                TypeDonneesSynchroConnecteurEnum.Document,
                                                                                                                new List<string> { ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Connecteur.DocumentDejaIntegre) });
                    ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(_dicoRapportsSynchroConnecteur, rapportDejaIntegre);
                }
            }

            AlimenterListeDocumentConnecteur(listeBrDocumentAIntegrer);
            AlimenterListeReceptionArticleConnecteur(listeReceptionArticle);

            return br;
        }
    }
}
