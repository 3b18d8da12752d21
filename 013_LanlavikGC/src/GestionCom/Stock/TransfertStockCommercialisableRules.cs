/*
 * Holds stateless business rules for transfers of saleable stock, built on lots, products, article
 * families and VinAlc settings. Some of these come from a data provider and some from lists passed
 * in by the caller. Validating a transfer detail asks EstLotDestinationObligatoire whether a
 * destination lot is needed; that method reaches the VinAlc through the product and its family.
 * Other methods compare a transfer date with reference dates that LotRules derives from a lot's
 * DtTirage, either to pick a switch type or to decide whether the transfer counts in compta
 * matière. VentilerTansfertStockCommercialisableParDateDeBasculement splits one transfer into
 * several, one per reference date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Common;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe statique qui contient les règles métier concernant les transferts des stocks commercialisables.
    /// </summary>
    public static class TransfertStockCommercialisableRules
    {
        /// <summary>
        /// Valider un TransfertStockCommercialisableDetail avant l'enregistrement.
        /// </summary>
        /// <param name="detail">Détail du transfert</param>
        /// <param name="dateTransfert">Date du transfert auquel le détail est rattaché</param>
        /// <param name="dataProvider">Ensemble des fonctions de chargement de données</param>
        /// <returns>Résultat des contrôles</returns>
        public static BusinessResult ValiderTransfertStockCommercialisableDetail(TransfertStockCommercialisableDetail detail, DateTime dateTransfert, ITransfertStockCommercialisableDataProvider dataProvider)
        {
            BusinessResult result = new BusinessResult();

            // Any lookup error from the product, family, VinAlc or lot chain is merged into this
            // result, so a failed lookup makes the whole validation fail.
            BusinessResult<Boolean> resultLotDestinationObligatoire = EstLotDestinationObligatoire(dateTransfert, detail.ProduitId, detail.LotTirageOrigineId, dataProvider);
            result.Merge(resultLotDestinationObligatoire);

            // The destination lot is checked only when the lookup succeeded and reported it as
            // required; on a lookup error, the lookup errors are the only errors returned.
            if(result.IsSuccess && resultLotDestinationObligatoire.Value)
            {
                if (GuidHelper.IsNullOrEmpty(detail.LotCommercialisableDestinationId))
                {
                    result.AddError(() => detail.LotCommercialisableDestinationId, BusinessErrorKindsGestionCom.TransfertStockCommercialisable.LotCommercialisableObligatoire, BusinessErrorResGestionCom.TransfertStockCommercialisable.LotCommercialisableObligatoire);
                }
            }

            return result;
        }

        /// <summary>
        /// Determier si le renseignement d'un lot de destination est obligatoire.
        /// Le lot de destination est obligatoire si le vin/alc correspomdant au produit n'a pas la notion de millésime, ou si la date de transfert est supérieure ou égale à la date de début de commercialisation du lot d'origine.
        /// </summary>
        /// <param name="dateTransfert">Date de transfert</param>
        /// <param name="produitId">Id du produit concerné dans le transfert</param>
        /// <param name="lotOrigineId">Id du lot d'origine concerné dans le transfert</param>
        /// <param name="dataProvider">Fournisseurs d'accès aux données</param>
        /// <returns>Résultat des contrôles. En cas de succès, la valeur retournée correspond à la nécéssité de renseigner un lot de destination </returns>
        public static BusinessResult<Boolean> EstLotDestinationObligatoire(DateTime dateTransfert, Guid produitId, Guid lotOrigineId, ITransfertStockCommercialisableDataProvider dataProvider)
        {
            Requires.NotNull(dataProvider, "dataProvider");
            BusinessResult<Boolean> result = new BusinessResult<Boolean>();
            // False is the answer for every case the checks below do not reach: no VinAlc found,
            // an empty origin lot id, a lot that is not found, or a lot without DtTirage.
            result.Value = false;

            // The VinAlc is reached through the chain product, then article family, then VinAlc; a
            // missing link yields a null Value.
            BusinessResult<VinAlc> vinAlcResult = RenvoyerVinAlcProduitSelectionne(produitId, dataProvider);
            result.Merge(vinAlcResult);
            if (result.IsSuccess && vinAlcResult.Value != null)
            {
                // Without vintage handling, a destination lot is required whatever the dates or
                // the origin lot.
                if (!vinAlcResult.Value.Millesime)
                {
                    result.Value = true;
                    return result;
                }
                else
                {
                    if (!GuidHelper.IsNullOrEmpty(lotOrigineId))
                    {
                        BusinessResult<Lot> lotResult = dataProvider.DonnerLot(lotOrigineId);
                        result.Merge(lotResult);
                        if (result.IsSuccess && lotResult.Value != null)
                        {
                            if(lotResult.Value.DtTirage.HasValue)
                            {
                            // Vintage case: the lot's saleable reference date is built from
                            // DtTirage plus the VinAlc's NbMoisAvantCommercialisation, and the lot
                            // is required once the transfer date reaches it. For example, with a
                            // reference date R, a transfer dated R or later gives true, and one
                            // before R gives false.
                            result.Value = DateHelper.IsGreaterThanOrEqualTo(dateTransfert, LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(lotResult.Value.DtTirage.Value, vinAlcResult.Value.NbMoisAvantCommercialisation));                              
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Initialiser un TransfertStockCommercialisableDetail.
        /// </summary>
        /// <param name="detail">Détail du transfert de stock commercialisable à intialiser</param>
        public static void InitialiserTransfertStockCommercialisableDetail(TransfertStockCommercialisableDetail detail)
        {
            Requires.NotNull(detail, "detail");
            detail.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Picks the switch type. A VinAlc without vintage gives Commercialisation. A vintage
        /// VinAlc gives ComptaMatiere when the transfer date is on or after the lot's saleable
        /// reference date, and CommercialisationAvantComptaMatiere when it is before. None is
        /// returned only for a vintage VinAlc whose lot has no DtTirage.
        /// </summary>
        public static TypeBasculementEnum DeterminerTypeBasculement(VinAlc vinAlc, DateTime dateTransfert, Lot lotDeTirage)
        {
            Requires.NotNull(vinAlc, "vinAlc");
            Requires.NotNull(lotDeTirage, "lotDeTirage");
            TypeBasculementEnum typeBasculement = TypeBasculementEnum.None;

            if (vinAlc.Millesime)
            {
                if (lotDeTirage.DtTirage.HasValue)
                {
                    DateTime DtReferenceCommercialisable = LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(lotDeTirage.DtTirage.Value, vinAlc.NbMoisAvantCommercialisation);
                    if (DateHelper.IsGreaterThanOrEqualTo(dateTransfert, DtReferenceCommercialisable)) //comptamat
                    {
                        typeBasculement = TypeBasculementEnum.ComptaMatiere;
                    }
                    else
                    {
                        typeBasculement = TypeBasculementEnum.CommercialisationAvantComptaMatiere;
                    }
                }
            }
            else
            {
                typeBasculement = TypeBasculementEnum.Commercialisation;
            }

            return typeBasculement;
        }

        /// <summary>
        /// Initialiser un TransfertStockCommercialisable.
        /// </summary>
        /// <param name="transfert">Le TransfertStockCommercialisable à intialiser</param>
        /// <param name="dt">La date du transfert</param>
        public static void InitialiserTransfertStockCommercialisable(TransfertStockCommercialisable transfert, DateTime dt)
        {
            Requires.NotNull(transfert, "transfert");
            transfert.Id = Guid.NewGuid();
            transfert.Dt = dt;
            // DtSysteme records the local clock at initialisation, while Dt holds the business
            // date passed in; the two can differ.
            transfert.DtSysteme = System.DateTime.Now;
        }

        /// <summary>
        /// Permet de renvoyer le parametre Vin-Alc associé au produit sélectionné.
        /// </summary>
        /// <param name="produitId">Identifiant du produit</param>
        /// <param name="dataProvider">Fournisseurs d'accès aux données</param>
        /// <returns>Résultat des contrôles</returns>
        public static BusinessResult<VinAlc> RenvoyerVinAlcProduitSelectionne(Guid produitId, ITransfertStockCommercialisableDataProvider dataProvider)
        {
            Requires.NotNull(dataProvider, "dataProvider");
            BusinessResult<VinAlc> result = new BusinessResult<VinAlc>();
            result.Value = null ;

            // Each step merges its result and then checks IsSuccess before going deeper, so the
            // first failing lookup stops the chain and leaves Value null.
            BusinessResult<Produit> produitResult = dataProvider.DonnerProduit(produitId);
            result.Merge(produitResult);
            if (result.IsSuccess && produitResult.Value != null)
            {
                // A product without a family is not an error; it only leaves Value null.
                if (produitResult.Value.FamPdtId.HasValue)
                {
                    BusinessResult<FamArt> famArtResult = dataProvider.DonnerFamilleArticle(produitResult.Value.FamPdtId.Value);
                    result.Merge(famArtResult);
                    if (result.IsSuccess && famArtResult.Value != null)
                    {
                        BusinessResult<VinAlc> vinAlcResult = dataProvider.DonnerVinAlc(famArtResult.Value.VinAlcId);
                        result.Merge(vinAlcResult);
                        // The VinAlc is returned as provided, including a null Value when the
                        // provider found nothing without reporting an error.
                        if (result.IsSuccess)
                        {
                            result.Value = vinAlcResult.Value;
                            return result;
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Computes the date under which a detail is grouped when a transfer is split. When the
        /// VinAlc saleable date falls after the original transfer date, the compta matière
        /// reference date is used; otherwise the VinAlc saleable date is used. For example, with
        /// original date T and VinAlc date V later than T, the compta matière date wins; when V is
        /// on or before T, V is kept.
        /// </summary>
        private static DateTime CalculerDtReferenceTransfert(DateTime dtTranfertOrigine, TransfertStockCommercialisableDetail transfertStockCommercialisableDetail, List<Lot> listeLot, List<Produit> listProduit, List<FamArt> listeFamArt, List<VinAlc> listVinAlc)
        {
            Requires.NotNull(transfertStockCommercialisableDetail, "transfertStockCommercialisableDetail");
            Requires.NotNull(listeLot, "listeLot");
            Requires.NotNull(listProduit, "listProduit");
            Requires.NotNull(listeFamArt, "listeFamArt");
            Requires.NotNull(listVinAlc, "listVinAlc");

            // First throws InvalidOperationException when nothing matches, so each detail's lot,
            // product, family and VinAlc must be present in the lists. The lot must also have a
            // DtTirage, because its Value is read directly below.
            Lot lot = listeLot.First(l => l.Id.Equals(transfertStockCommercialisableDetail.LotTirageOrigineId));
            Produit produit = listProduit.First(l => l.Id.Equals(transfertStockCommercialisableDetail.ProduitId));
            FamArt famArt = listeFamArt.First(l => l.Id.Equals(produit.FamPdtId));
            VinAlc vinAlc = listVinAlc.First(l => l.Id.Equals(famArt.VinAlcId));

            DateTime dtReferenceTransfertComptaMat = LotRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(lot.DtTirage.Value);
            DateTime dtReferenceComercialisableVinAlc = LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(lot.DtTirage.Value, vinAlc.NbMoisAvantCommercialisation);

            DateTime DtReferenceTransfert;
            if (DateHelper.IsGreaterThan(dtReferenceComercialisableVinAlc, dtTranfertOrigine))
            {
                DtReferenceTransfert = dtReferenceTransfertComptaMat;
            }
            else
            {
                DtReferenceTransfert = dtReferenceComercialisableVinAlc;
            }

            return DtReferenceTransfert;
        }

        public static BusinessResult<List<TransfertStockCommercialisable>> VentilerTansfertStockCommercialisableParDateDeBasculement(TransfertStockCommercialisable transfertStockCommercialisable, List<Lot> listeLot, List<Produit> listProduit, List<FamArt> listeFamArt, List<VinAlc> listVinAlc)
        {
            BusinessResult<List<TransfertStockCommercialisable>> result = new BusinessResult<List<TransfertStockCommercialisable>>();
            result.Value = new List<TransfertStockCommercialisable>();
            Requires.NotNull(transfertStockCommercialisable, "transfertStockCommercialisable");

            // Details are grouped by reference date. For example, details whose reference dates
            // are A, B and A produce two groups: A with two details and B with one.
            Dictionary<DateTime, List<TransfertStockCommercialisableDetail>> transfertStockCommercialisables = new Dictionary<DateTime, List<TransfertStockCommercialisableDetail>>();

            foreach (TransfertStockCommercialisableDetail transfertStockCommercialisableDetail in transfertStockCommercialisable.ListeTransfertStockCommercialisableDetail)
            {
                DateTime dtReferenceTransfert = CalculerDtReferenceTransfert(transfertStockCommercialisable.Dt, transfertStockCommercialisableDetail, listeLot, listProduit, listeFamArt, listVinAlc);
                List<TransfertStockCommercialisableDetail> listeDetail;

                if (transfertStockCommercialisables.TryGetValue(dtReferenceTransfert, out listeDetail))
                {
                    listeDetail.Add(transfertStockCommercialisableDetail);
                }
                else
                {
                    listeDetail = new List<TransfertStockCommercialisableDetail>();
                    listeDetail.Add(transfertStockCommercialisableDetail);
                    transfertStockCommercialisables.Add(dtReferenceTransfert, listeDetail);
                }
            }

            if (result.IsSuccess)
            {
                List<TransfertStockCommercialisable> listeTransfertStockCommercialisable = new List<TransfertStockCommercialisable>();
                // Each group becomes a new transfer with a fresh Id, the group's reference date as
                // Dt, and the group's details in their original order.
                foreach (DateTime dt in transfertStockCommercialisables.Keys)
                {
                    TransfertStockCommercialisable transfertVentile = new TransfertStockCommercialisable();
                    InitialiserTransfertStockCommercialisable(transfertVentile, dt);
                    foreach (TransfertStockCommercialisableDetail detail in transfertStockCommercialisables[dt])
                    {
                        transfertVentile.ListeTransfertStockCommercialisableDetail.Add(detail);
                    }
                    listeTransfertStockCommercialisable.Add(transfertVentile);
                }
                // Dictionary key order is not guaranteed, so the split transfers are sorted by
                // date before they are returned. An empty detail list returns an empty list.
                result.Value.AddRange(listeTransfertStockCommercialisable.OrderBy(t => t.Dt));
            }
            return result;
        }

        public static bool EstTransfertInscritEnComptaMatiere(Lot lot, bool estReenregistrementTransfertSuiteInventaire, DateTime dateTransfert, DateTime? dateInventaire)
        {
            Requires.NotNull(lot, "lot");
            // lot.DtTirage must have a value here; its reference date is the compta matière one
            // and does not depend on the VinAlc.
            DateTime dtReferenceInscriptionEnCompta = LotRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(lot.DtTirage.Value);
            // First case: the lot is not yet flagged as registered in compta matière (flag not
            // true), and the transfer date is on or after the reference date, with the boundary
            // date included.
            bool estInscrit = lot.EstInscritComptaMatCommercialisation != true && (dateTransfert.CompareTo(dtReferenceInscriptionEnCompta) >= 0);
            if (!estInscrit)
            {
                // Second case, for re-recording after an inventory: the inventory must fall
                // strictly before the reference date, and the reference date on or before the
                // transfer date, which is itself after the inventory. For example, an inventory on
                // 1 March, a reference date of 15 March and a transfer on 31 March give true. The
                // && short-circuit means dateInventaire is read only when the re-recording flag is
                // true, and it must then have a value.
                estInscrit = estReenregistrementTransfertSuiteInventaire
                    && DateTime.Compare(dateInventaire.Value, dateTransfert) < 0
                    && dtReferenceInscriptionEnCompta.CompareTo(dateInventaire.Value) > 0
                    && (!(dtReferenceInscriptionEnCompta.CompareTo(dateTransfert) > 0));
            }
            return estInscrit;
        }
    }
}
