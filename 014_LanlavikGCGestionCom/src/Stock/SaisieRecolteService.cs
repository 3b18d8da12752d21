using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Description;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Implémentation du service SaisieRecolte
    /// </summary>
    public class SaisieRecolteService : ServiceBase, ISaisieRecolteService
    {
        #region Membres

        /// <summary>
        /// RecolteService
        /// </summary> 
        private RecolteService _serviceRecolte = new RecolteService();

        #endregion Membres

        #region Public

        /// <summary>
        /// Chargement des données d'une récolte d'après son identifiant.
        /// </summary>
        /// <param name="Id">Identifiant de la récolte</param>
        /// <param name="businessResult">Résultat d'affaire résultant des opérations de chargement (succès ou échec)</param>
        /// <returns>Entité récolte recherchée</returns>
        public Recolte ChargerRecolteParId(Guid Id, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            BusinessResult businessResultCurrent;
            Recolte recolte = _serviceRecolte.ChargerRecolteParId(Id, out businessResultCurrent);
            businessResult.Merge(businessResultCurrent);
            return recolte;
        }

        /// <summary>
        /// Supprimer une récolte d'après son Id
        /// </summary>
        /// <param name="Id">Identifiant de la récolte</param>
        /// <param name="businessResult">Résultat d'affaire résultant des opérations de chargement (succès ou échec)</param>
        public void SupprimerRecolteParId(Guid Id, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            BusinessResult businessResultCurrent;
            _serviceRecolte.SupprimerRecolteParId(Id, out businessResultCurrent);
            businessResult.Merge(businessResultCurrent);
        }

        /// <summary>
        /// Sauve la recolte donnée
        /// </summary>
        /// <param name="RecolteASauver">Récolte à sauver</param>
        /// <param name="exoComptaNegociant">Exercice comptable</param>
        /// <param name="NrPiece">Numéro de pièce</param>
        /// <param name="businessResult">Résultat d'affaire résultant des opérations de chargement (succès ou échec)</param>
        public void SauverRecolte(Recolte RecolteASauver, ExoComptaMat exoComptaNegociant, out int NrPiece, out BusinessResult businessResult)
        {
            Requires.NotNull(RecolteASauver, "RecolteASauver");

            // This runs before the existence check, so it applies to both creation and
            // modification. It changes the caller's details in place, so each call on the same
            // object divides again. For example, 250 entered per litre becomes 2.5 per centilitre.
            if (RecolteASauver.UniteVol == StockCst.UnitesVolEnum.Centilitre)
            {
                //L'IHM gère le prix au litre donc en centilitre il faut diviser par 100
                foreach (RecolteDetail rds in RecolteASauver.Details)
                    rds.PrixUnitaire /= 100;
            }

            // Both out parameters must be assigned before any return. NrPiece stays 0 if the save
            // is skipped or fails.
            NrPiece = 0;
            businessResult = new BusinessResult();

            // création
            if (!RecolteDAL.ExisterRecolte(RecolteASauver.Id, businessResult))
            {
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(Lanlavik.GC.GestionCom.Stock.SaisieRecolteService)))
                {
                    // Manipulations are saved inside the same session as the harvest and before
                    // it, so they are committed only when the whole save succeeds.
                    ActionAvantEnregistrement(RecolteASauver, businessResult);

                    if (!businessResult.HasViolations())
                    {
                        BusinessResult businessResultCurrent;
                        _serviceRecolte.SauverRecolte(RecolteASauver, exoComptaNegociant, out NrPiece, out businessResultCurrent);
                        businessResult.Merge(businessResultCurrent);
                    }
                    // Complete is called only when no error was merged. That covers errors from
                    // the manipulations, from the save, and from the existence check made before
                    // the session opened.
                    if (businessResult.IsSuccess)
                        session.Complete();
                }
            }

            // modification
            else
            {
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(Lanlavik.GC.GestionCom.Stock.SaisieRecolteService)))
                {
                    // This is the same sequence as for creation: manipulations first, then the
                    // modification, all in one session.
                    ActionAvantEnregistrement(RecolteASauver, businessResult);

                    if (!businessResult.HasViolations())
                    {
                        businessResult.Merge(_serviceRecolte.ModifierRecolte(RecolteASauver, exoComptaNegociant));
                        // On modification the document number is read back from the entity itself.
                        // It is not returned by the service call.
                        NrPiece = RecolteASauver.NrPiece;
                    }
                    if (businessResult.IsSuccess)
                        session.Complete();
                }
            }
        }

        /// <summary>
        /// Action avant enregistrement des modification de la saisie de récoltes.
        /// </summary>
        /// <param name="recolteAModifier">Récolte dont les détails sont à enregistrer dans les manipulations.</param>
        /// <param name="businessResult">objet de Resultat d'affaire</param>
        private static void ActionAvantEnregistrement(Recolte recolteAModifier, BusinessResult businessResult)
        {
            // If an error is already present, no manipulation is written.
            if (businessResult.IsSuccess)
            {
                // Parcours des détails de la récolte
                foreach (RecolteDetail detailRecolte in recolteAModifier.Details)
                {
                    // Recherche les manipulations de vin/alcool
                    if (businessResult.IsSuccess && detailRecolte.Manipulations.Any())
                        businessResult.Merge(ManipulationDAL.SauverManipulationsVinAlc(detailRecolte.VinAlcId, recolteAModifier.MillesimeId,
                            detailRecolte.Manipulations));
                }
            }
        }

        /// <summary>
        /// Initialisation des paramètres de la saisie de récolte.
        /// </summary>
        /// <param name="ExisteVinAlcDifferentVDT">if set to <c>true</c> [existe vin alc different VDT].</param>
        /// <param name="ExisteVinAlcMillesime">if set to <c>true</c> [existe vin alc millesime].</param>
        /// <param name="ManipulationListe">Liste des manipulations pouvant être appliquées.</param>
        /// <param name="businessResult">objet de Resultat d'affaire</param>
        public void InitialiserParametres(out bool ExisteVinAlcDifferentVDT, out bool ExisteVinAlcMillesime, out List<Manipulation> ManipulationListe,
            out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            BusinessResult localBusinessResult;
            // The same result variable is reused for each call. It is merged right after each one,
            // so no error is lost.
            ExisteVinAlcDifferentVDT = new VinAlcService().ExisterDiffVinAlcQualiteAlc(ParametreCst.QualitesAlcCode.VDT, out localBusinessResult);
            businessResult.Merge(localBusinessResult);
            ExisteVinAlcMillesime = new VinAlcService().ExisterVinAlcMillesime(out localBusinessResult);
            businessResult.Merge(localBusinessResult);

            BusinessResult<List<Manipulation>> fResultList = new ManipulationService().ChargerManipulationListe();
            // Value is read before the merge, so the list is returned even when loading reported
            // an error.
            ManipulationListe = fResultList.Value;
            businessResult.Merge(fResultList);
        }

        /// <summary>
        /// Initialise la saisie des récoltes des tirés de fin de VCI.
        /// </summary>
        /// <param name="depotId"> Identifiant du dépôt </param>
        /// <param name="societeId">Identifiant de la Société</param>
        /// <param name="dtRecolte"> date de la récolte </param>
        /// <param name="campagneEnCours"> Campagne en cours </param>
        /// <param name="campagnePrecedente"> Campagne précédente </param>
        /// <param name="dtDebutCampagne"> Date de debut de campagne </param>
        /// <param name="unite">Unité de vol</param>
        /// <returns> Recolte avec les Détail renseignés </returns>
        private static BusinessResult<Recolte> InitialiserSaisieRecolteVCI(Guid depotId, Guid societeId, DateTime dtRecolte,
            Campagne campagneEnCours, Campagne campagnePrecedente, DateTime? dtDebutCampagne, StockCst.UnitesVolEnum unite)
        {
            BusinessResult<Recolte> ret = new BusinessResult<Recolte>();

            BusinessResult busResult;
            //Récupération de la famille d'article VCI
            List<FamArt> listFamArt = new FamArtService().ChargerListe(out busResult);
            ret.Merge(busResult);
            if (!ret.IsSuccess)
                return ret;
            // Only article families flagged as VCI are passed to the stock query. If there are
            // none, the harvest is returned without details.
            List<Guid> familleArticleVCI = listFamArt.Where(f => f.EstFamilleVCI).Select(f => f.Id).ToList();

            // S'il y a au moins un VCI dans le stock
            if (!familleArticleVCI.IsNullOrEmpty())
            {
                // The vintage is the year before the current season. It is taken from the previous
                // season's start year, or failing that from the current season's start year minus
                // one, or from the computed start date minus one. For example, a season starting
                // in 2024 gives vintage 2023. If none of the three is available, the year stays 0
                // and is looked up as the code "0".
                int millesimeAnnee = 0;
                if (campagnePrecedente != null)
                {
                    // C'est une récolte de la campagne en cours donc il faut prendre le millésime de l'année de la campagne précédente. 
                    millesimeAnnee = campagnePrecedente.DtDebut.Year;
                }
                else if (campagneEnCours != null)
                {
                    millesimeAnnee = campagneEnCours.DtDebut.Year - 1;
                }
                else if (dtDebutCampagne.HasValue)
                {
                    millesimeAnnee = dtDebutCampagne.Value.Year - 1;
                }

                // Mise à jour du champ millesime avec la valeur du millusime de la date de DtDebutCampagne
                List<Millesime> lstMillsimes = new MillesimeService().ChargerMillesime(out busResult);
                ret.Merge(busResult);
                if (!ret.IsSuccess)
                    return ret;

                // Vintage codes are compared as invariant-culture year strings, ignoring case.
                // When no code matches, no VCI detail is produced and the result stays successful.
                Millesime millesime = lstMillsimes.Find(m => string.Equals(m.Code, millesimeAnnee.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase));

                if (millesime != null)
                {
                    BusinessResult<List<Stock>> resultlst = CalculStockServices.DonnerStockFinVCI(societeId, depotId, dtRecolte, familleArticleVCI, millesime.Id);
                    ret.Merge(resultlst);

                    // An empty stock list leaves Value null, so the caller keeps its own blank
                    // harvest.
                    if (resultlst.Value.Count > 0)
                    {
                        //Initialisation de la récolte
                        ret.Value = new Recolte {UniteVol = unite};

                        //Ajout d'un détail de récolte pour chaque VCI trouvé
                        foreach (Stock stk in resultlst.Value)
                        {
                            ret.Value.Details.Add(new RecolteDetail
                            {
                                ProduitId = stk.ProduitId,
                                //La mise à jour des valeurs saisies sont à l'hectolitre.
                                VolVCIARepartir = stk.Volume*(ret.Value.UniteVol == StockCst.UnitesVolEnum.Litre ? 1 : (decimal) 0.01),
                                LotVCIARepartir = stk.LotId
                            });
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Initialiser une saisie récolte à la date passée en paramètre.
        /// </summary>
        /// <param name="depotId">dépôt ou on saisie la récolte</param>
        /// <param name="societeId">Identifiant de la Société</param>
        /// <param name="dtRecolte">date de la récolte</param>
        /// <param name="uniteSaisie">Unité à utiliser pour la saisie des volumes</param>
        /// <returns>objet de Resultat d'affaire contenant la récolte initialisée</returns>
        public BusinessResult<Recolte> InitialiserSaisieRecolte(Guid depotId, Guid societeId, DateTime dtRecolte, StockCst.UnitesVolEnum? uniteSaisie)
        {
            BusinessResult<Recolte> ret = new BusinessResult<Recolte>();
            // A blank harvest is always returned, even on the early exits below. From here on it
            // already carries the unit chosen for entry.
            ret.Value = new Recolte();

            DateTime? dtDebutCampagne = null;

            BusinessResult<StockCst.UnitesVolEnum> fResult = RecupereUniteRecolte(uniteSaisie);
            ret.Merge(fResult);
            if (!ret.IsSuccess)
                return ret;

            ret.Value.UniteVol = fResult.Value;

            #region Recherche de la campagne en cours

            Campagne campagnePrecedente;

            // Vérification que le dépôt de la récolte existe
            BusinessResult businessResult;
            Depot depotCommercial = new DepotService().ChargerParId(depotId, out businessResult);

            ret.Merge(businessResult);
            // A missing depot ends the search without adding a violation. The caller receives the
            // blank harvest with its unit.
            if (!ret.IsSuccess || depotCommercial == null)
                return ret;

            // Vérification que le dépôt de la récolte est associé au négociant
            DepotSociete depotSociete = new DepotService().ChargerDepotSociete(depotId, societeId, out businessResult);

            ret.Merge(businessResult);
            // A depot that is not linked to this company, or has no tax entity, also ends the
            // search silently.
            if (!ret.IsSuccess || depotSociete == null || depotSociete.EntrFiscId.IsNullOrEmpty())
                return ret;
            // Si la date de récolte appartient à une campagne déjà enregistrée on découpe la campagne entre la date de début de campagne et la date de la récolte.
            CampagneService campagneService = new CampagneService();
            // If the harvest date already falls inside a recorded season, that season is used.
            // Otherwise its bounds are computed from the tax entity's settings.
            Campagne campagneRetourVCI = campagneService.ChercherCampagne(depotSociete.EntrFiscId.Value, dtRecolte, out businessResult);

            ret.Merge(businessResult);
            if (!ret.IsSuccess)
                return ret;

            if (campagneRetourVCI == null)
            {
                // La date de la récolte n'est pas dans une campagne déjà existante alors on cherche la campagne en cours d'après la date de récolte.
                EntrFisc enrtfiscNego = new EntrFiscService().ChargerEntrFiscParId(depotSociete.EntrFiscId.Value, out businessResult);

                ret.Merge(businessResult);
                if (!ret.IsSuccess || enrtfiscNego == null)
                    return ret;

                ExoComptaMat exoComptaNegociant = null;

                // When the stock accounting follows the financial year, the season bounds depend
                // on the company's financial year.
                if (DRMRules.ComptaMatSurExoCompta(enrtfiscNego.PeriodiciteCampagne))
                {
                    // C'est un chai lié à la compta.
                    // Recherche de l'exercice comptable contenant la date de récolte décalée d'un an.
                    ExternalContextV1 context = new ExternalContextV1();
                    // The current service context is copied so that the external financial-year
                    // service runs with the same caller context.
                    ServiceContext.Current.CopyToExternalContext(context);

                    SimpleBusinessResultV2<List<ExerciceV1>> fResultlist = ServiceProvider.Instance.GetService<IExerciceServiceV1>().
                        ChargerListeExercice(context, societeId, false);
                    // Violations from the external service are converted into a generic common
                    // error.
                    if (fResultlist.Violations.Count > 0)
                    {
                        BusinessResult<List<ExerciceV1>> bResult = BusinessResultHelper.CreateFrom(fResultlist, BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique);
                        ret.Merge(bResult);
                    }
                    if (!ret.IsSuccess)
                        return ret;

                    // The financial year searched is the one containing the harvest date one year
                    // earlier, bounds included. For example, a harvest on 15/09/2024 looks for the
                    // year that contains 15/09/2023.
                    DateTime dtRecoltePrecedente = dtRecolte.AddYears(-1);
                    ExerciceV1 rexo = fResultlist.Value.Find(e => (e.DtDeb.CompareTo(dtRecoltePrecedente) <= 0) && (e.DtFin.CompareTo(dtRecoltePrecedente) >= 0));
                    // With no matching financial year, the harvest is returned without VCI details
                    // and without an error.
                    if (rexo == null)
                        return ret;

                    exoComptaNegociant = new ExoComptaMat {DtDebut = rexo.DtDeb, DtFin = rexo.DtFin};
                }

                DateTime dtDebutCampagneEnCours;
                DateTime dtFinCampagne;

                // Récupère la date de début et de fin de la campagne en cours de la récolte
                DRMRules.PeriodeCampagne(enrtfiscNego.PeriodiciteCampagne, dtRecolte, exoComptaNegociant, enrtfiscNego.MoisDebutCampagne,
                    out dtDebutCampagneEnCours, out dtFinCampagne);

                dtDebutCampagne = dtDebutCampagneEnCours;

                // Récupère la campagne ouverte la veille de dtDebutCampagne
                campagnePrecedente = campagneService.ChercherCampagne(depotSociete.EntrFiscId.Value, dtDebutCampagneEnCours.AddDays(-1), out businessResult);

                ret.Merge(businessResult);
            }
            else
            {
                // chercher la campagne ouverte la veille du début de la campagne
                campagnePrecedente = campagneService.ChercherCampagne(depotSociete.EntrFiscId.Value, campagneRetourVCI.DtDebut.AddDays(-1), out businessResult);

                ret.Merge(businessResult);
            }

            if (!ret.IsSuccess)
                return ret;

            #endregion

            // Recherche des détails VCI à renseigner
            BusinessResult<Recolte> fVCIResult =
                InitialiserSaisieRecolteVCI(depotId, societeId, dtRecolte, campagneRetourVCI, campagnePrecedente, dtDebutCampagne,
                    ret.Value.UniteVol);
            ret.Merge(fVCIResult);

            // The VCI result replaces the blank harvest only when it found stock. It was built
            // with the same unit.
            if (fVCIResult.Value != null)
                ret.Value = fVCIResult.Value;

            return ret;
        }

        /// <summary>
        /// Actualiser le volume en cave des mutages.
        /// </summary>
        /// <param name="vinAlcId">Identifiant du VinAlc.</param>
        /// <param name="depotId">Identifiant du dépôt de la récolte.</param>
        /// <param name="societeId">Identifiant de la Société liée à la récolte.</param>
        /// <param name="dt">Date de la récolte.</param>
        /// <param name="volEnCaveIssuMutage">Volume à utiliser</param>
        /// <returns>objet de Resultat d'affaire</returns>
        public BusinessResult ActualiserVolEnCaveMutage(Guid vinAlcId, Guid depotId, Guid societeId, DateTime dt, out decimal? volEnCaveIssuMutage)
        {
            BusinessResult ret = new BusinessResult();

            volEnCaveIssuMutage = null;

            // The season is looked up from the depot's tax entity and the given date. If there is
            // no link or no season, the result is successful and the volume stays null.
            BusinessResult<Campagne> fCampagne = ChargerDepotSocieteEtCampagne(depotId, societeId, dt);
            ret.Merge(fCampagne);

            if (ret.IsSuccess && fCampagne.Value != null)
            {
                DateTime dtDebut = fCampagne.Value.DtDebut;
                // The fortified volume is counted from the start of the season that contains the
                // date.
                BusinessResult<decimal?> fMutage = MutageService.DonnerVolumeMutageSurCampagnePourFamille(vinAlcId, depotId, societeId, dtDebut);
                ret.Merge(fMutage);

                if (ret.IsSuccess)
                {
                    // The volume is set only when every step succeeded. Otherwise it stays null.
                    volEnCaveIssuMutage = fMutage.Value;
                }
            }

            return ret;
        }

        private static BusinessResult<Campagne> ChargerDepotSocieteEtCampagne(Guid depotId, Guid societeId, DateTime dateRecolte)
        {
            BusinessResult<Campagne> fResult = new BusinessResult<Campagne>();
            BusinessResult fBusinessResult;
            DepotSociete depotSociete = new DepotService().ChargerDepotSociete(depotId, societeId, out fBusinessResult);
            fResult.Merge(fBusinessResult);
            // The depot must be linked to the company and have a tax entity. Otherwise Value stays
            // null without an error.
            if (fResult.IsSuccess && depotSociete != null && !depotSociete.EntrFiscId.IsNullOrEmpty())
            {
                // Récupération des informations du chai pour déterminer la campagne de la récolte
                Campagne campagneRetourMutage = new CampagneService().ChercherCampagne(depotSociete.EntrFiscId.Value, dateRecolte, out fBusinessResult);
                fResult.Merge(fBusinessResult);
                fResult.Value = campagneRetourMutage;
            }
            return fResult;
        }

        private static BusinessResult<StockCst.UnitesVolEnum> RecupereUniteRecolte(StockCst.UnitesVolEnum? uniteSaisie)
        {
            BusinessResult<StockCst.UnitesVolEnum> fResult = new BusinessResult<StockCst.UnitesVolEnum>();

            BusinessResult fBusinessResult;
            // The last harvest's unit is always looked up, even when a unit is supplied, so an
            // error from that lookup still fails the result.
            fResult.Value = new RecolteService().DerniereRecolteUniteVol(out fBusinessResult);
            fResult.Merge(fBusinessResult);

            if (uniteSaisie != null)
            {
                // A unit given by the caller takes precedence over the unit of the last harvest.
                fResult.Value = uniteSaisie.Value;
            }

            return fResult;
        }
        #endregion
    }
}
