/*
 * Serves the data behind the shipment printouts. Each method creates a BusinessResult and passes
 * it, along with the shipment id, document or packing ids and requested print fields, to a
 * data-access class. It returns the DataTable or object that class produces. Only
 * ChargerAvisExpedition and ChargerBordereauExpedition run a rule check on the document list
 * first, returning null when it fails. ChargerInfosChampsUnique lets its data-access call supply
 * the result itself.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using static Lanlavik.GC.Common.RGIterationCst;
using Lanlavik.GC.GestionCom;
using System.Data;
using Lanlavik.GC.GestionCom.Dossiers;
using Lanlavik.GC.GestionCom.Matieres;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ImpressionExpeditionService : ServiceBase, IImpressionExpeditionService
    {
        #region Preparation Produit
        public DataTable ChargerPreparationProduit(
            Guid expeditionId,
             List<Guid> listeDocumentId,
            List<string> champsImpression,
            out BusinessResult br)
        {
            // The result is created here and filled by the DAL call, so callers read failures from
            // br rather than from the returned table.
            br = new BusinessResult();
            return ImpressionPreparationProduitDAL.ChargerPreparationProduit(
                expeditionId,
                listeDocumentId,
                champsImpression,
                br);
        }
        #endregion Preparation Produit

        #region Proposition Colisage
        public DataTable ChargerPropositionColisage(
            Guid expeditionId,
            List<Guid> ordreDocumentId,
            List<string> champsImpression,
            out BusinessResult br)
        {
            br = new BusinessResult();
            return ImpressionPropositionColisageDAL.ChargerPropositionColisage(
                expeditionId,
                ordreDocumentId,
                champsImpression,
                br);
        }
        #endregion Proposition Colisage

        #region Expedition

        #region ChargerInfosChampsUnique
        public ChampsUniquesExpedition ChargerInfosChampsUnique(Guid expeditionId, List<Guid> listeDocumentId,
                                                                               out BusinessResult br)
        {
            // Unlike the other loaders, br comes straight from the DAL's out parameter, so no
            // result is created in this method.
            return ImpressionExpeditionDAL.ChargerInfosChampsUnique(expeditionId, listeDocumentId, out br);
        }
        #endregion
        #endregion Expedition

        #region Avis Expedition
        public DataTable ChargerAvisExpedition(
            Guid expeditionId,
            List<Guid> listeDocumentId,
            List<string> champsImpression,
            out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult brControles = ExpeditionRules.ControlerListeDocumentVide(listeDocumentId);
            // The rule result is merged into br so its messages reach the caller; on failure null
            // is returned and the DAL is never queried.
            br.Merge(brControles);
            if (!br.IsSuccess) return null;

            return ImpressionBordereauExpeditionDAL.ChargerAvisExpedition(
                expeditionId,
                listeDocumentId,
                champsImpression,
                br);
        }
        #endregion Avis Expedition

        #region Bordereau Expedition
        public DataTable ChargerBordereauExpedition(
            Guid expeditionId,
            List<Guid> listeDocumentId,
            List<Guid> listeColisageId,
            List<string> champsImpression,
            out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult brControles = ExpeditionRules.ControlerListeDocumentVide(listeDocumentId);
            br.Merge(brControles);
            if (!br.IsSuccess) return null;

            // listeColisageId reaches the DAL unchecked; only listeDocumentId goes through the
            // rule above.
            return ImpressionBordereauExpeditionDAL.ChargerBordereauExpedition(
                expeditionId,
                listeDocumentId,
                listeColisageId,
                champsImpression,
                br);
        }
        #endregion Bordereau Expedition

        #region Recap Palette
        /// <summary>
        /// champsTri maps a field name to an RGOrdreTri and is passed through unchanged; this load
        /// takes only the shipment id and no document list.
        /// </summary>
        public DataTable ChargerRecapPalette(Guid expeditionId, List<string> champsImpression,
            Dictionary<string, RGOrdreTri> champsTri, out BusinessResult br)
        {
            br = new BusinessResult();
            return ImpressionRecapPaletteDAL.ChargerRecapPalette(expeditionId, champsImpression, champsTri, br);
        }
        #endregion Recap Palette
    }
}
