/*
 * Prepares and validates cuverie movements before they are saved. Initialiser sets up a new
 * movement with the depot and company, the working date, two cleared product ids and a new id.
 * ControlerMvtCuvee runs every check into one BusinessResult instead of stopping at the first
 * failure, and merges in the results of two private helpers. One helper compares the volumes of
 * the two conditionnements; the other turns the closure state of the date into warnings. Null
 * arguments go to URequires.NotNull, while business rule breaks come back as errors or warnings in
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using URequires = Lanlavik.Requires;

using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using CmnBusErrKind = Lanlavik.GC.Common.BusinessErrorKindsCommon;
using CptMatBusErrKind = Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat;
using CmnBusErrKey = Lanlavik.GC.Common.BusinessErrorResCommon;
using CptMatBusErrKey = Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat;
using GcBusErrKind = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using GcBusErrKey = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;

namespace Lanlavik.GC.GestionCom.Stock
{
    using IW = Lanlavik;
    /// <summary>
    /// Règles pour la gestion des mouvements de cuverie.
    /// </summary>
    public static class MvtCuveeRules
    {
        /// <summary>
        /// Initialise le mouvement de cuverie
        /// </summary>
        /// <param name="mvtCuvee">Mouvement de cuverie</param>
        /// <param name="depotSociete">Depot Societe</param>
        /// <param name="dateTravail">Date Travail</param>
        public static void Initialiser(MvtCuvee mvtCuvee, DepotSociete depotSociete, DateTime dateTravail)
        {
            URequires.NotNull(mvtCuvee, "mvtCuvee");

            // Depot and company are copied only when a depotSociete is given and its EntrFiscId is
            // set; otherwise the SocieteId and DepotId already on the movement are kept.
            if (depotSociete != null && !IW.GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
            {
                mvtCuvee.SocieteId = depotSociete.SocieteId;
                mvtCuvee.DepotId = depotSociete.DepotId;
            }

            mvtCuvee.Dt = dateTravail;

            // Clearing both product ids means the product-pair checks in ControlerMvtCuvee, which
            // need both ids set, stay skipped until both products are chosen. ProduitUtilise and
            // ProduitObtenu must already exist, because a null sub-object would throw here.
            mvtCuvee.ProduitUtilise.Id = Guid.Empty;
            mvtCuvee.ProduitObtenu.Id = Guid.Empty;

            // A new id is drawn on each call, so initialising the same movement twice gives it a
            // different identity.
            mvtCuvee.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Contrôle les mouvements saisis
        /// </summary>
        /// <param name="mvtCuvee">Mouvement de cuverie</param>
        /// <param name="listeConditionnement">liste des conditionnement</param>
        /// <param name="estProduitUtiliseVrac">est produit utilise vrac</param>
        /// <param name="depotGestionEmplacement">depot gere par emplacement</param>
        /// <param name="produitUtiliseGestEmp">produit utilise gere par emplacement</param>
        /// <param name="produitObtenuGestEmp">produit obtenu gere par emplacements</param>
        /// <param name="situationDt">situation Dt</param>
        /// <returns>
        /// The <see cref="IW.Data.BusinessResult" />.
        /// </returns>
        public static IW.Data.BusinessResult ControlerMvtCuvee(MvtCuvee mvtCuvee, List<Produits.Conditionnement> listeConditionnement, bool estProduitUtiliseVrac, bool depotGestionEmplacement, bool produitUtiliseGestEmp, bool produitObtenuGestEmp, ParametreCst.SituationDt situationDt)
        {
            // The result is created before the argument checks, and every following check adds to
            // it, so depot, company, quantity, location and vintage errors can all be reported
            // together.
            IW.Data.BusinessResult businessResult = new IW.Data.BusinessResult();

            URequires.NotNull(mvtCuvee, "mvtCuvee");
            URequires.NotNull(listeConditionnement, "listeConditionnement");

            if (IW.GuidHelper.IsNullOrEmpty(mvtCuvee.DepotId))
            {
                businessResult.AddError(() => mvtCuvee.DepotId, GcBusErrKind.Depot.DepotObligatoire, GcBusErrKey.Depot.DepotObligatoire);
            }

            if (IW.GuidHelper.IsNullOrEmpty(mvtCuvee.SocieteId))
            {
                businessResult.AddError(() => mvtCuvee.SocieteId, CmnBusErrKind.Societe.SocieteObligatoire, CmnBusErrKey.Societe.SocieteObligatoire);
            }

            // The same-product, quantity and conditionnement checks run only when both product ids
            // are set. If either id is empty, none of these errors is raised.
            if (!IW.GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitObtenu.Id) && !IW.GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitUtilise.Id))
            {
                // The error needs both the product and the cuvée to match. Moving product P from
                // cuvée A to product P in cuvée B passes.
                if (IW.GuidHelper.IsEqual(mvtCuvee.ProduitUtilise.Id, mvtCuvee.ProduitObtenu.Id) && IW.GuidHelper.IsEqual(mvtCuvee.ProduitUtilise.CuveeId, mvtCuvee.ProduitObtenu.CuveeId))
                {
                    businessResult.AddError(GcBusErrKind.MvtCuvee.CoupleVinCuveeIdentique, GcBusErrKey.MvtCuvee.CoupleVinAlcIdentique);
                }

                // The bulk flag decides which quantity must be positive: Volume for bulk,
                // QteBouteilles otherwise. The other field is not checked, so a bulk movement with
                // Volume 0 and QteBouteilles 12 still fails.
                if (estProduitUtiliseVrac)
                {
                    if (mvtCuvee.Volume <= 0)
                    {
                        businessResult.AddError(() => mvtCuvee.Volume, GcBusErrKind.MvtCuvee.VolInferieurZero, GcBusErrKey.MvtCuvee.VolInferieurZero);
                    }
                }
                else if (mvtCuvee.QteBouteilles <= 0)
                {
                    businessResult.AddError(() => mvtCuvee.QteBouteilles, GcBusErrKind.MvtCuvee.QteBouteillesInferieureZero, GcBusErrKey.MvtCuvee.QteBouteillesInferieureZero);
                }

                businessResult.Merge(ControlerConditionnement(mvtCuvee, listeConditionnement));
            }

            // A location is required only when the depot is managed by location and that side's
            // product is too. Each side is checked on its own and reports an error on its own
            // field.
            if (depotGestionEmplacement)
            {
                if (produitUtiliseGestEmp && IW.GuidHelper.IsNullOrEmpty(mvtCuvee.EmplacementUtiliseId))
                {
                    businessResult.AddError(() => mvtCuvee.EmplacementUtiliseId, GcBusErrKind.Emplacement.EmplacementObligatoire, GcBusErrKey.Emplacement.EmplacementObligatoire);
                }

                if (produitObtenuGestEmp && IW.GuidHelper.IsNullOrEmpty(mvtCuvee.EmplacementObtenuId))
                {
                    businessResult.AddError(() => mvtCuvee.EmplacementObtenuId, GcBusErrKind.Emplacement.EmplacementObligatoire, GcBusErrKey.Emplacement.EmplacementObligatoire);
                }
            }

            // The vintage check sits outside the product block, so it runs whatever product ids
            // are set. Any mismatch is attached to ProduitUtilise.MillesimeId.
            if (!IW.GuidHelper.IsEqual(mvtCuvee.ProduitObtenu.MillesimeId, mvtCuvee.ProduitUtilise.MillesimeId))
            {
                businessResult.AddError(() => mvtCuvee.ProduitUtilise.MillesimeId, GcBusErrKind.MvtCuvee.MillesimesDifferents, GcBusErrKey.MvtCuvee.MillesimeDifferents);
            }

            // The closure state of the date only ever adds warnings, so a movement dated in a
            // closed month or campaign can still pass without errors.
            businessResult.Merge(ControlerClotureMoisCampagne(mvtCuvee, situationDt));

            return businessResult;
        }

        /// <summary>
        /// The controler cloture mois campagne.
        /// </summary>
        /// <param name="mvtCuvee">The mvt cuvee.</param>
        /// <param name="situationDt">The situation dt.</param>
        /// <returns>
        /// The <see cref="IW.Data.BusinessResult"/>.
        /// </returns>
        private static IW.Data.BusinessResult ControlerClotureMoisCampagne(MvtCuvee mvtCuvee, ParametreCst.SituationDt situationDt)
        {
            IW.Data.BusinessResult businessResult = new IW.Data.BusinessResult();

            // Three SituationDt values each map to their own warning, carrying the movement date
            // formatted with ToShortDateString in the current culture. Any other value adds
            // nothing.
            if (situationDt == ParametreCst.SituationDt.CampagneCloture)
            {
                businessResult.AddWarning(() => mvtCuvee.Dt, CptMatBusErrKind.Campagne.CampagneCloturee, CptMatBusErrKey.Campagne.CampagneCloturee, mvtCuvee.Dt.ToShortDateString());
            }
            else if (situationDt == ParametreCst.SituationDt.MoisCloture)
            {
                businessResult.AddWarning(() => mvtCuvee.Dt, CptMatBusErrKind.Campagne.MoisCloture, CptMatBusErrKey.Campagne.MoisCloture, mvtCuvee.Dt.ToShortDateString());
            }
            else if (situationDt == ParametreCst.SituationDt.HorsCampagne)
            {
                businessResult.AddWarning(() => mvtCuvee.Dt, CptMatBusErrKind.Campagne.HorsCampagne, CptMatBusErrKey.Campagne.HorsCampagne, mvtCuvee.Dt.ToShortDateString());
            }

            return businessResult;
        }

        /// <summary>
        /// Contrôle les conditionnements utilisé et obtenu
        /// </summary>
        /// <param name="mvtCuvee">Mouvement de cuverie</param>
        /// <param name="listeConditionnement">liste des conditionnement</param>
        /// <returns>
        /// The <see cref="IW.Data.BusinessResult" />.
        /// </returns>
        private static IW.Data.BusinessResult ControlerConditionnement(MvtCuvee mvtCuvee, List<Produits.Conditionnement> listeConditionnement)
        {
            IW.Data.BusinessResult businessResult = new IW.Data.BusinessResult();

            // The used conditionnement is looked up by CondiId in the supplied list. If it is
            // missing, or the obtained one is missing, the check passes without an error.
            Produits.Conditionnement conditionementUtilise = listeConditionnement.FirstOrDefault(condi => IW.GuidHelper.IsEqual(condi.Id, mvtCuvee.ProduitUtilise.CondiId));

            if (conditionementUtilise != null)
            {
                decimal volumeUtilise = conditionementUtilise.Volume;

                Produits.Conditionnement conditionementObtenu = listeConditionnement.FirstOrDefault(condi => IW.GuidHelper.IsEqual(condi.Id, mvtCuvee.ProduitObtenu.CondiId));

                if (conditionementObtenu != null)
                {
                    decimal volumeObtenu = conditionementObtenu.Volume;

                    // This is an exact decimal comparison. 0.75 and 0.750 count as equal because
                    // decimal equality ignores scale, while 0.75 against 1.5 raises
                    // CentilisationsDifferentes.
                    if (volumeUtilise != volumeObtenu)
                    {
                        businessResult.AddError(GcBusErrKind.MvtCuvee.CentilisationsDifferentes, GcBusErrKey.MvtCuvee.CentilisationsDifferentes);
                    }
                }
            }

            return businessResult;
        }
    }
}
