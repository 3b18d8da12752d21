using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Progiciel.Data.Treatment;
using CommonCst = Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Règles de gestion associées à la purge d'historique.
    /// </summary>
    public static class PurgeHistoriqueRules
    {
        #region Champs privés

        /// <summary>
        /// id spécifique attribué à l'élément affichant "Aucun exercice".
        /// </summary>
        private static readonly Guid _aucunExerciceId = Guid.NewGuid();

        /// <summary>
        /// id spécifique attribué à l'élément affichant "Pas de suppression".
        /// </summary>
        private static readonly Guid _pasDeSuppressionId = Guid.NewGuid();

        #endregion

        #region Propriétés

        /// <summary>
        /// Retourner l'identifiant attribué aucun exercice.
        /// </summary>
        public static Guid AucunExerciceId
        {
            get { return _aucunExerciceId; }
        }

        /// <summary>
        /// Retourner l'identifiant attribué pas de suppression.
        /// </summary>
        public static Guid PasDeSuppressionId
        {
            get { return _pasDeSuppressionId; }
        }

        /// <summary>
        /// Retourner le nombre d'années à garder.
        /// </summary>
        public static int NbrAnneesAGarderParDefaut
        {
            get;
        } = 10;

        /// <summary>
        /// Retourner la liste des concepts dont les sous-concepts de mouvements de stock doivent être purgés (purge move par move).
        /// </summary>
        public static ReadOnlyCollection<string> ListeSousConceptPurgeMvtStock
        {
            get;
        } = new ReadOnlyCollection<string>(new List<string>() { CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenInventaire, CommonCst.GCTreatmentReportInformation.PurgeMvtStockGenMvtStock, CommonCst.GCTreatmentReportInformation.PurgeMvtStockSauvInventaire });

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Retourner si l'identifiant donné correspond à un identifiant réel d'un exercice.
        /// </summary>
        /// <param name="exerciceId">Identifiant de l'exercice.</param>
        /// <returns>True si l'identifiant donné correspond à un identifiant réel d'un exercice, sinon False.</returns>
        public static bool EstIdentifiantExerciceReel(Guid exerciceId)
        {
            return !GuidHelper.IsEqual(AucunExerciceId, exerciceId) && !GuidHelper.IsEqual(PasDeSuppressionId, exerciceId);
        }

        /// <summary>
        /// Retourner le chemin du dossier de sauvegarde des fichiers lors de la purge à partir du répertoire support donné.
        /// </summary>
        /// <param name="applicationPath">Chemin du répertoire support dans lequel se trouve les exécutables.</param>
        /// <returns>Chemin du dossier de sauvegarde.</returns>
        public static string LireCheminDossierSauvegarde(string applicationPath)
        {
            return Path.GetFullPath(Path.Combine(applicationPath, "SAVPurge"));
        }

        /// <summary>
        /// Lire l'exercice à supprimer par défaut des exercices d'une entreprise.
        /// </summary>
        /// <param name="listeExercices">Liste des exercices de toutes les entreprises.</param>
        /// <param name="entrepriseId">Identifiant de l'entreprise.</param>
        /// <param name="cuverieActive">True si la cuverie est activée, False sinon.</param>
        /// <param name="dateActivationCuverie">Date d'activation de la cuverie.</param>
        /// <returns>Exercice à supprimer par défaut d'une entreprise.</returns>
        public static ExoComptaSocie LireExerciceSupprimableEntrepriseParDefaut(List<ExoComptaSocie> listeExercices, Guid entrepriseId, bool cuverieActive = false, DateTime? dateActivationCuverie = null)
        {
            // The list is never empty: it always ends with one sentinel entry, so First() and the
            // index reads below cannot throw.
            var listeChoixExercices = LireListeChoixExercicesSupprimablesEntreprise(listeExercices, entrepriseId, cuverieActive, dateActivationCuverie);

            if (listeChoixExercices.Count > NbrAnneesAGarderParDefaut)
            {
                // With more than 10 choices the list holds real years sorted newest first plus the
                // sentinel, so index 9 is the tenth most recent closed year; with 12 real years
                // and the sentinel (13 entries) the tenth year is returned and the nine more
                // recent ones are kept.
                return listeChoixExercices.ElementAt(NbrAnneesAGarderParDefaut - 1);
            }
            else if (listeChoixExercices.Count > 2)
            {
                // Count - 1 is the sentinel, so Count - 2 is the oldest real closed year; with 5
                // real years and the sentinel (6 entries) index 4 is returned.
                return listeChoixExercices.ElementAt(listeChoixExercices.Count - 2);
            }
            else
            {
                // With one or two entries, this is either the sentinel alone or the single real
                // year, which is offered as the default.
                return listeChoixExercices.First();
            }
        }

        /// <summary>
        /// Lire la liste des choix des exercices à supprimer d'une entreprise.
        /// </summary>
        /// <param name="listeExercices">Liste des exercices de toutes les entreprises.</param>
        /// <param name="entrepriseId">Identifiant de l'entreprise.</param>
        /// <param name="cuverieActive">True si la cuverie est activée, False sinon.</param>
        /// <param name="dateActivationCuverie">Date d'activation de la cuverie.</param>
        /// <returns>Liste des exercices à supprimer d'une entreprise.</returns>
        public static List<ExoComptaSocie> LireListeChoixExercicesSupprimablesEntreprise(List<ExoComptaSocie> listeExercices, Guid entrepriseId, bool cuverieActive = false, DateTime? dateActivationCuverie = null)
        {
            var listeChoixExercices = new List<ExoComptaSocie>();
            var listeExercicesSociete = new List<ExoComptaSocie>();

            listeExercicesSociete.AddRange(listeExercices.Where((e) => Object.Equals(e.SocieteId, entrepriseId)));

            if (listeExercicesSociete.Any())
            {
                if (cuverieActive)
                {
                    // When the cuverie is active, dateActivationCuverie must have a value or Value
                    // throws; only years starting in a calendar year strictly before the
                    // activation year qualify, so an exercise starting in the activation year
                    // itself is never proposed.
                    listeChoixExercices.AddRange(listeExercicesSociete.Where((e) => { return e.Cloture && e.DtDebut.Year < dateActivationCuverie.Value.Year; }).OrderByDescending((e) => e.DtDebut));
                }
                else
                {
                    // Only closed exercises can be deleted; sorting by start date descending puts
                    // the most recent first, which the default selection relies on.
                    listeChoixExercices.AddRange(listeExercicesSociete.Where((e) => { return e.Cloture; }).OrderByDescending((e) => e.DtDebut));
                }

                if (listeChoixExercices.Any())
                {
                    // The "no deletion" choice is appended last, after all real years, so index
                    // arithmetic on the real years stays valid.
                    listeChoixExercices.Add(new ExoComptaSocie() { Id = PasDeSuppressionId });
                }
                else
                {
                    // The company has exercises but none is eligible, so only the "no exercise"
                    // choice is offered.
                    listeChoixExercices.Add(new ExoComptaSocie() { Id = AucunExerciceId });
                }
            }
            else
            {
                // An unknown company, or an empty input list, yields the single "no exercise"
                // choice rather than an empty list.
                listeChoixExercices.Add(new ExoComptaSocie() { Id = AucunExerciceId });
            }

            return listeChoixExercices;
        }

        /// <summary>
        /// Retourner la quantité théorique constatée à partir de la liste des mouvements de stock détails donnée (via l'inventaire détail donnée).
        /// </summary>
        /// <param name="detail">Inventaire détail à partir du quel les vérifications sont faites.</param>
        /// <param name="listeMvtStockDetailAIgnorer">Liste de différents mouvements de stock détails à ignorer pour calculer la quantité théorique constatée.</param>
        /// <param name="paramStock">Paramètre des stocks lié à l'inventaire.</param>
        /// <param name="produit">Produit lié à l'inventaire détail.</param>
        /// <param name="donnerFamArtPourId">Délégué utilisé pour remonter un <see cref="FamArt"/> pour un identifiant donné.</param>
        /// <param name="donnerVinAlcPourId">Délégué utilisé pour remonter un <see cref="VinAlc"/> pour un identifiant donné.</param>
        /// <param name="estCondiLoge">True si le conditionnement est logé, False sinon.</param>
        /// <param name="depotGestionEmplacement">True si le depot ou l'inventaire détail est gérée par emplacement, False sinon.</param>
        /// <returns>La quantité théorique constatée à partir de la liste des mouvements de stock détails donnée.</returns>
        public static BusinessResult<double> DonnerQuantiteConstateTheoriquePourListeMvtStockDetail(InventaireDetail detail, List<MvtStockDetail> listeMvtStockDetailAIgnorer, ParamStock paramStock, Produit produit, Func<Guid, BusinessResult<FamArt>> donnerFamArtPourId, Func<Guid, BusinessResult<VinAlc>> donnerVinAlcPourId, bool estCondiLoge, bool depotGestionEmplacement)
        {
            BusinessResult<double> quantiteSolde = new BusinessResult<double>();
            quantiteSolde.Value = 0;

            // With no movements to ignore, the result stays 0 and succeeds.
            if (listeMvtStockDetailAIgnorer.IsNotNullOrEmpty())
            {
                foreach (var mvtStockDetail in listeMvtStockDetailAIgnorer)
                {
                    BusinessResult<bool> estCompatible = EstMvtStockDetailCompatibleAvecInventaireDetail(detail, mvtStockDetail, paramStock, produit, donnerFamArtPourId, donnerVinAlcPourId, estCondiLoge, depotGestionEmplacement);
                    // Errors from every compatibility check accumulate, even after the first
                    // failure, so the caller sees them all.
                    quantiteSolde.Merge(estCompatible);

                    // Once any check has failed, no further quantities are subtracted; the value
                    // then reflects only movements processed before the failure.
                    if (quantiteSolde.IsSuccess && estCompatible.Value)
                    {
                        // Each compatible movement is subtracted, so the result is the negative
                        // sum of the ignored quantities: two matching movements of 12 and 3 give
                        // -15.
                        quantiteSolde.Value -= mvtStockDetail.Quantite;
                    }
                }
            }

            return quantiteSolde;
        }

        /// <summary>
        /// Retourner la sous-étape en cours d'une étape de la purge, c'est-à-dire la première sous-étape à l'état initial.
        /// </summary>
        /// <param name="etape">Etape de la situation de la purge.</param>
        /// <returns>La sous-étape en cours, sinon null.</returns>
        public static EtapePurgeDetail DonnerSousEtapeEnCours(EtapePurge etape)
        {
            if (etape == null)
            {
                return null;
            }

            var listeSousEtape = etape.ListeSousEtape;

            if (listeSousEtape == null)
            {
                return null;
            }

            // Sub-steps are read in list order, so the first one still in the initial state counts
            // as current; when all have started or finished, null is returned.
            return (from x in listeSousEtape where x.Etat == TreatmentState.NotStarted select x).FirstOrDefault();
        }

        /// <summary>
        /// Retourner si on a effectuée un changement de sous-concept.
        /// </summary>
        /// <param name="etapeEnCours">Etape de la situation de la purge à l'instant T.</param>
        /// <param name="etapeAvancement">Etape de la situation de la purge.</param>
        /// <returns>True s'il y a eu un passage à une sous-étape suivante, sinon false.</returns>
        public static bool EstChangementSousEtape(EtapePurge etapeEnCours, EtapePurge etapeAvancement)
        {
            var estChangementSousEtape = false;

            // Steps of different concepts are never compared, so a change of concept is never
            // reported here.
            if (etapeEnCours != null && etapeAvancement != null && etapeAvancement.Concept == etapeEnCours.Concept)
            {
                EtapePurgeDetail sousEtapeEnCours = DonnerSousEtapeEnCours(etapeEnCours);
                EtapePurgeDetail sousEtapeAvance = DonnerSousEtapeEnCours(etapeAvancement);

                // Sub-concept names are compared without regard to case; moving from no current
                // sub-step to one also counts as a change.
                if (sousEtapeAvance != null && (sousEtapeEnCours == null || !string.Equals(sousEtapeEnCours.SousConcept, sousEtapeAvance.SousConcept, StringComparison.OrdinalIgnoreCase)))
                {
                    estChangementSousEtape = true;
                }
                else if (sousEtapeAvance == null && sousEtapeEnCours != null)
                {
                    // All sub-steps of the advanced step have left the initial state while the
                    // current one still had one pending, which also counts as a change.
                    estChangementSousEtape = true;
                }
            }

            return estChangementSousEtape;
        }

        /// <summary>
        /// Retourner le pas de progression à appliquer à la suite d'un avancement de la purge.
        /// </summary>
        /// <param name="etapeEnCours">Etape de la situation de la purge à l'instant T.</param>
        /// <param name="etapeAvancement">Etape de la situation de la purge.</param>
        /// <returns>Le pas de progression à appliquer.</returns>
        public static int DonnerPasProgression(EtapePurge etapeEnCours, EtapePurge etapeAvancement)
        {
            var pas = 0;

            if (etapeEnCours != null && etapeAvancement != null && etapeAvancement.Concept == etapeEnCours.Concept)
            {
                EtapePurgeDetail sousEtapeEnCours = DonnerSousEtapeEnCours(etapeEnCours);
                EtapePurgeDetail sousEtapeAvance = DonnerSousEtapeEnCours(etapeAvancement);

                // Within the same sub-step, progress is measured in processed elements of that
                // sub-step.
                if (sousEtapeEnCours != null && sousEtapeAvance != null && string.Equals(sousEtapeEnCours.SousConcept, sousEtapeAvance.SousConcept, StringComparison.OrdinalIgnoreCase))
                {
                    // For example, 120 processed before and 150 after gives a step of 30.
                    pas = sousEtapeAvance.NombreElementTraite - sousEtapeEnCours.NombreElementTraite;
                }
                else
                {
                    // Across a change of sub-step, or when either has none, progress falls back to
                    // the step's total deleted records, which can differ in unit from the sub-step
                    // count.
                    pas = etapeAvancement.NombreEnregistrementSupprimes - etapeEnCours.NombreEnregistrementSupprimes;
                }
            }

            return pas;
        }

        /// <summary>
        /// Retourner le message du commentaire d'inventaire pour une purge d'historique de mouvement de stocks.
        /// </summary>
        /// <param name="codeDepot">Code du dépot.</param>
        /// <param name="typeArticle">Type d'article pour lequel on souhaite formaté le message (on a éliminé les achats et les cuvées avant d'appeler la fonction dans la fenêtre de saisie de la purge).</param>
        /// <param name="detentionDroitId">Identifiant de la détention en droit.</param>
        /// <returns>Le message pour le commentaire d'inventaire.</returns>
        public static string DonnerCommentaireInventaire(string codeDepot, StockCst.StockTypeArticleEnum typeArticle, string detentionDroitId)
        {
            string typeArticleLibelle = string.Empty;
            // Any other article type leaves the label empty, which the formatted message then
            // shows as blank.
            if (typeArticle == StockCst.StockTypeArticleEnum.VinAlc)
            {
                typeArticleLibelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.VinsEtAlcools");
            }
            else if (typeArticle == StockCst.StockTypeArticleEnum.NonVinAlc)
            {
                typeArticleLibelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.AutresArticles");
            }

            StringBuilder detailTypeArticle = new StringBuilder(ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.CommentaireInventaire", codeDepot, typeArticleLibelle));

            // The duty status is only appended for wines and spirits; an unrecognised code appends
            // empty parentheses.
            if (typeArticle == StockCst.StockTypeArticleEnum.VinAlc)
            {
                string detentionDroitLibelle = string.Empty;

                if (string.Equals(detentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    detentionDroitLibelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.Suspendu");
                }
                else if (string.Equals(detentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    detentionDroitLibelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.Acquitte");
                }

                detailTypeArticle.Append(" (" + detentionDroitLibelle + ")");
            }

            return detailTypeArticle.ToString();
        }

        /// <summary>
        /// Formater le libellé d'un exercice donné (en mettant le libellé cloture s'il s'agit d'un "fictif"), en y ajoutant une mention si les données de l'exercice ont déjà été supprimées.
        /// </summary>
        /// <param name="exoComptaSocie">Le model source.</param>
        /// <param name="listeExercicesPurgesOK">Liste des exercices purgés.</param>
        /// <returns>Le libellé correctement formaté.</returns>        
        public static string FormaterLibelleExercice(ExoComptaSocie exoComptaSocie, List<ExoComptaSocie> listeExercicesPurgesOK)
        {
            string libelle = string.Empty;

            if (exoComptaSocie != null)
            {
                // The two sentinel ids get fixed labels instead of a date, since their other
                // fields are unset.
                if (GuidHelper.IsEqual(exoComptaSocie.Id, AucunExerciceId))
                {
                    libelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.AucunExercice");
                }
                else if (GuidHelper.IsEqual(exoComptaSocie.Id, PasDeSuppressionId))
                {
                    libelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.PasDeSuppression");
                }
                else
                {
                    libelle = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.LibelleDate");
                    libelle = string.Format(CultureInfo.CurrentCulture, libelle, exoComptaSocie.DtFin.ToString("d", CultureInfo.CurrentCulture));

                    // An exercise is marked as already deleted when a purged exercise of the same
                    // company ends on the same day or later, as the purge removes everything up to
                    // that end date.
                    if (listeExercicesPurgesOK.Any((x) => GuidHelper.IsEqual(exoComptaSocie.SocieteId, x.SocieteId) && DateHelper.IsLessThanOrEqualTo(exoComptaSocie.DtFin, x.DtFin, DateComparisonType.Day)))
                    {
                        libelle = libelle + " " + ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.DonneesDejaSupprime");
                    }
                }
            }

            return libelle;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Retourner si le mouvement de stock détail donné est compatible avec l'inventaire détail donné.
        /// </summary>
        /// <param name="detail">Inventaire détail à partir du quel les vérifications sont faites.</param>
        /// <param name="mvtStockDetail">Mouvement de stock détail à vérifier.</param>
        /// <param name="paramStock">Paramètre des stocks lié à l'inventaire.</param>
        /// <param name="produit">Produit lié à l'inventaire détail.</param>
        /// <param name="donnerFamArtPourId">Délégué utilisé pour remonter un <see cref="FamArt"/> pour un identifiant donné.</param>
        /// <param name="donnerVinAlcPourId">Délégué utilisé pour remonter un <see cref="VinAlc"/> pour un identifiant donné.</param>
        /// <param name="estCondiLoge">True si le conditionnement est logé, False sinon.</param>
        /// <param name="depotGestionEmplacement">True si le depot ou l'inventaire détail est gérée par emplacement, False sinon.</param>
        /// <returns>True si le mouvement de stock détail est compatible, sinon False.</returns>
        private static BusinessResult<bool> EstMvtStockDetailCompatibleAvecInventaireDetail(InventaireDetail detail, MvtStockDetail mvtStockDetail, ParamStock paramStock, Produit produit, Func<Guid, BusinessResult<FamArt>> donnerFamArtPourId, Func<Guid, BusinessResult<VinAlc>> donnerVinAlcPourId, bool estCondiLoge, bool depotGestionEmplacement)
        {
            Requires.NotNull(detail, "detail");
            Requires.NotNull(mvtStockDetail, "mvtStockDetail");
            Requires.NotNull(paramStock, "paramStock");
            Requires.NotNull(produit, "produit");

            BusinessResult<bool> estCompatible = new BusinessResult<bool>();
            // Company, depot, product, stock unit and duty status must all match; the fiscal
            // lodging state is compared only when physical stock is kept by tax status.
            estCompatible.Value = GuidHelper.IsEqual(detail.SocieteId, mvtStockDetail.SocieteId)
                && GuidHelper.IsEqual(detail.DepotId, mvtStockDetail.DepotId)
                && GuidHelper.IsEqual(detail.ProduitId, mvtStockDetail.ProduitId)
                && string.Equals(detail.UniteStockId, mvtStockDetail.UniteStockId, StringComparison.OrdinalIgnoreCase)
                && string.Equals(detail.DetentionDroitId, mvtStockDetail.DetentionDroitId, StringComparison.OrdinalIgnoreCase)
                && (!paramStock.StockPhyBtParFisca || string.Equals(detail.EtatFiscalLogeId, mvtStockDetail.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase));

            // Bulk wine and spirit products use their own rules, which replace the lot check
            // below; the bulk result overwrites the value while keeping the merged errors.
            if (estCompatible.Value && string.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, produit.TypeProduitId, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult<bool> estVracCompatible = EstMvtStockDetailVracCompatibleAvecInventaireDetail(detail, mvtStockDetail, paramStock, produit, donnerFamArtPourId, donnerVinAlcPourId, estCondiLoge);
                estCompatible.Merge(estVracCompatible);
                estCompatible.Value = estVracCompatible.Value;
            }
            else
            {
                estCompatible.Value = estCompatible.Value && (!produit.GestionStockLot || GuidHelper.IsEqual(detail.LotId, mvtStockDetail.LotId));
            }

            // Location is compared only when both the depot and the product manage locations.
            if (estCompatible.Value && depotGestionEmplacement && produit.GestionEmplacement)
            {
                estCompatible.Value = GuidHelper.IsEqual(detail.EmplacementId, mvtStockDetail.EmplacementId);
            }

            return estCompatible;
        }

        /// <summary>
        /// Retourner si le mouvement de stock détail donné est compatible avec l'inventaire détail donné pour un produit vin et alcool en vrac.
        /// </summary>
        /// <param name="detail">Inventaire détail à partir du quel les vérifications sont faites.</param>
        /// <param name="mvtStockDetail">Mouvement de stock détail à vérifier.</param>
        /// <param name="paramStock">Paramètre des stocks lié à l'inventaire.</param>
        /// <param name="produit">Produit lié à l'inventaire détail.</param>
        /// <param name="donnerFamArtPourId">Délégué utilisé pour remonter un <see cref="FamArt"/> pour un identifiant donné.</param>
        /// <param name="donnerVinAlcPourId">Délégué utilisé pour remonter un <see cref="VinAlc"/> pour un identifiant donné.</param>
        /// <param name="estCondiLoge">True si le conditionnement est logé, False sinon.</param>
        /// <returns>True si le mouvement de stock détail est compatible, sinon False.</returns>
        private static BusinessResult<bool> EstMvtStockDetailVracCompatibleAvecInventaireDetail(InventaireDetail detail, MvtStockDetail mvtStockDetail, ParamStock paramStock, Produit produit, Func<Guid, BusinessResult<FamArt>> donnerFamArtPourId, Func<Guid, BusinessResult<VinAlc>> donnerVinAlcPourId, bool estCondiLoge)
        {
            BusinessResult<bool> estCompatible = new BusinessResult<bool>();
            // FamPdtId must have a value for bulk products or Value throws.
            BusinessResult<FamArt> famArt = donnerFamArtPourId(produit.FamPdtId.Value);
            estCompatible.Merge(famArt);

            // If the family or wine record is missing or its lookup fails, the result keeps its
            // default value, so the movement is treated as incompatible.
            if (estCompatible.IsSuccess && famArt.Value != null)
            {
                BusinessResult<VinAlc> vinAlc = donnerVinAlcPourId(famArt.Value.VinAlcId);
                estCompatible.Merge(vinAlc);

                if (estCompatible.IsSuccess && vinAlc.Value != null)
                {
                    // Vintage and cuvée are compared only when the wine record or family keeps
                    // stock by them.
                    estCompatible.Value = GuidHelper.IsEqual(detail.CondiProduitId, mvtStockDetail.CondiId)
                        && (!vinAlc.Value.Millesime || GuidHelper.IsEqual(detail.MillesimeId, mvtStockDetail.MillesimeId))
                        && (!famArt.Value.StockDetailCuvee || GuidHelper.IsEqual(detail.CuveeId, mvtStockDetail.CuveeId));

                    // The alcohol degree must match exactly only when draw-off is managed by
                    // family, the packaging is lodged and the product is concerned by pure
                    // alcohol.
                    if (estCompatible.Value && ParamStockRules.EstGestionTireBoucheSurFamille(paramStock) && estCondiLoge && VinAlcRules.EstConcerneParAlcoolPur(vinAlc.Value.TypeVinAlcId, vinAlc.Value.QualiteAlcId, vinAlc.Value.DematLibelleFiscal))
                    {
                        estCompatible.Value = detail.DegreInventaire == mvtStockDetail.Degre;
                    }

                    if (estCompatible.Value)
                    {
                        // Volume movements use the bulk lot setting, while other units use the
                        // draw-off lot setting, to decide whether lots must match.
                        if (string.Equals(StockCst.UniteStockCode.Volume, mvtStockDetail.UniteStockId, StringComparison.OrdinalIgnoreCase))
                        {
                            estCompatible.Value = !famArt.Value.StockDetailLotVrac || GuidHelper.IsEqual(detail.LotId, mvtStockDetail.LotId);
                        }
                        else
                        {
                            estCompatible.Value = !famArt.Value.StockDetailTireBouche || GuidHelper.IsEqual(detail.LotId, mvtStockDetail.LotId);
                        }
                    }
                }
            }

            return estCompatible;
        }

        #endregion
    }
}
