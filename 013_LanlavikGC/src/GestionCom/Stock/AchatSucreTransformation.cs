/*
 * Builds the stock movement and the material-accounting movement for a sugar purchase.
 * VersMvtStock creates a single entry detail from the purchase and passes the movement to
 * MvtStockRules.Controler, which reports into the caller's result. It links to an accounting
 * movement only through the mvtComptaMatId it is given. VersMvtComptaMat creates a header and,
 * unless the vat is autonomous, adds a detention-register detail and then a sugar-register detail,
 * both built by CreerMvtComptaMatParRegistreId, before MvtComptaMatRules.Controler checks the
 * whole movement. Both methods read product, lot and fiscal context from the same data provider.
 */
using Lanlavik.Data;
using System;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Declarations;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;

using Lanlavik.GC.GestionCom.Transformation;

namespace Lanlavik.GC.GestionCom.Stock
{
    using CO = Lanlavik.GC.ComptaMat;
	/// <summary>
	/// Transformation d'un achat de sucre en mouvement de stock
	/// </summary>
	public class AchatSucreTransformation : MvtMetierTransformationBase
	{
        /// <summary>
        /// transformation entite en stock
        /// </summary>
        /// <param name="mvtStockARenvoyer">objet reprenant le mouvement de stock crée.</param>
        /// <param name="mvtComptaMatId">L'id du MvtComptaMat associé.</param>
        /// <param name="entiteATransformer">ttt en cours</param>
        /// <param name="fournisseurDonnees">fournisseur de données</param>
        /// <param name="businessResult">businessresult</param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer, Guid mvtComptaMatId, AchatSucre entiteATransformer, FournisseurAchatSucreMvtComptaMat fournisseurDonnees, BusinessResult businessResult)
        {
            Requires.NotNull(entiteATransformer, "entiteATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            mvtStockARenvoyer = new MvtStock();

            // Runs before the specific assignments below, so those assignments take precedence
            // over any common value the base sets.
            MvtMetierTransformationBase.VersMvtStock(mvtStockARenvoyer, entiteATransformer);

            // On défini le nature comme le contient l'entité à transformer.
            mvtStockARenvoyer.MvtStockNatureId = entiteATransformer.MvtStockNatureId;
            // Only the link is stored here; this method creates no accounting movement.
            mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId;


            // A sugar purchase holds one product, so the stock movement gets exactly one detail;
            // the decimal quantity is converted to the detail's double.
            MvtStockDetail detailMvtStock = new MvtStockDetail()
            {
                DepotId = entiteATransformer.DepotId,
                SocieteId = entiteATransformer.SocieteId,
                EmplacementId = entiteATransformer.EmplacementId,
                ProduitId = entiteATransformer.ProduitId,
                LotId = entiteATransformer.LotId,
                Dt = entiteATransformer.Dt,
                DtSysteme = entiteATransformer.DtSysteme,
                Quantite = (double)entiteATransformer.Quantite
            };

            // The supplier is copied only when set; otherwise the detail keeps its default.
            if (!entiteATransformer.FournisseurId.IsNullOrEmpty())
            {
                detailMvtStock.FournisseurTiersId = entiteATransformer.FournisseurId;
            }

            // The product's stock unit decides both UniteStockId and whether a volume is recorded.
            var produit = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitId);
            detailMvtStock.UniteStockId = produit.UniteStockId;
            detailMvtStock.Centilisation = 1;

            // Volume is filled only for volume-managed products: a purchase of 25 in that unit
            // gives Quantite 25 and Volume 25, while any other unit leaves Volume unset.
            if (string.Equals(produit.UniteStockId, StockCst.UniteStockCode.Volume, StringComparison.Ordinal))
            {
                detailMvtStock.Volume = (decimal)entiteATransformer.Quantite;
            }

            // Always an entry, under suspended duties with no fiscal lodging state, whatever the
            // movement nature.
            detailMvtStock.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            detailMvtStock.DetentionDroitId = CO.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
            detailMvtStock.EtatFiscalLogeId = CO.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;

            // The detail is added before the rules run; MvtStockRules.Controler records its
            // findings in the caller's businessResult instead of returning them.
            mvtStockARenvoyer.MvtStockDetail.Add(detailMvtStock);

            // On transforme en mouvement de stock.
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }

		/// <summary>
		/// Transformation d'une entite en mouvement de compta mat
		/// </summary>
		/// <param name="entiteATransformer">ttt en cours</param>
		/// <param name="fournisseurDonnees">fournisseur de données</param>
		/// <param name="estCuveAutonome">si vrai, indique que la cuvée est autonome et qu'aucun mvt de Cmat n'est généré</param>
		/// <returns>le businessresult avec le mvt</returns>
		public static BusinessResult<CO.Declarations.MvtComptaMat> VersMvtComptaMat(AchatSucre entiteATransformer, FournisseurAchatSucreMvtComptaMat fournisseurDonnees, bool estCuveAutonome)
		{
			Requires.NotNull(entiteATransformer, "entiteATransformer");
			Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

			CO.Declarations.MvtComptaMat mvtComptaMatARenvoyer = new CO.Declarations.MvtComptaMat();
			BusinessResult<CO.Declarations.MvtComptaMat> businessResultRenvoye = new BusinessResult<CO.Declarations.MvtComptaMat>();

			// A new Id is generated on each call, so two calls for the same purchase produce two
			// distinct movements.
			mvtComptaMatARenvoyer.Id = Guid.NewGuid();
			mvtComptaMatARenvoyer.DtReference = entiteATransformer.Dt;
			// The piece reference is built by ConcatenerTitreMvt from the provider's reference,
			// the title type and the document number.
			mvtComptaMatARenvoyer.PieceReference = Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatRules.ConcatenerTitreMvt(fournisseurDonnees.PieceReference, entiteATransformer.TypeTitreMvtId, entiteATransformer.NrDaaDsa);
			// The header takes the supplier even when it is empty, unlike the stock detail, which
			// skips an empty supplier.
			mvtComptaMatARenvoyer.TiersId = entiteATransformer.FournisseurId;

            // For an autonomous vat nothing is generated: the header is returned with no details,
            // and the accounting rules are not run.
            if (!estCuveAutonome)
            {
                // The detention-register detail is built first, and the sugar-register detail is
                // built only after it has been added.
                BusinessResult<MvtComptaMatDetail> mvtComptaMatDetailRegistreDetention = CreerMvtComptaMatParRegistreId(ParametreCst.Registre.RegistreDetention.GetDataValue(), entiteATransformer, fournisseurDonnees);
                if (businessResultRenvoye.IsSuccess && mvtComptaMatDetailRegistreDetention.Value != null)
                {
                    // Merging happens before the next check, so an error from the detention
                    // detail, such as an unhandled additional product type, prevents the sugar
                    // detail from being created.
                    businessResultRenvoye.Merge(mvtComptaMatDetailRegistreDetention);
                    mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailRegistreDetention.Value);
                    BusinessResult<MvtComptaMatDetail> mvtComptaMatDetailRegistreSucre = CreerMvtComptaMatParRegistreId(ParametreCst.Registre.RegistreSucre.GetDataValue(), entiteATransformer, fournisseurDonnees);
                    // Tests the combined result after the detention merge; the sugar detail's own
                    // errors are merged together with the detail.
                    if (businessResultRenvoye.IsSuccess && mvtComptaMatDetailRegistreSucre.Value != null)
                    {
                        businessResultRenvoye.Merge(mvtComptaMatDetailRegistreSucre);
                        mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailRegistreSucre.Value);
                    }
                }

                // Checks the assembled header and details against the campaign and
                // fiscal-warehouse settings, adding any errors to businessResultRenvoye.
                MvtComptaMatRules.Controler(mvtComptaMatARenvoyer, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), businessResultRenvoye);
            }

            // The movement is returned even when errors were recorded, so callers must test the
            // result's success and not only its Value.
            businessResultRenvoye.Value = mvtComptaMatARenvoyer;
			return businessResultRenvoye;
		}

		/// <summary>
		/// Mvt pour un registre quelconque
		/// </summary>
		/// <param name="registreId">registre concerné</param>
		/// <param name="entiteATransformer">achat</param>
		/// <param name="fournisseurDonnees">fournisseur de données</param>
		/// <returns>le mouvement de comptabilié matière crée</returns>
		private static BusinessResult<MvtComptaMatDetail> CreerMvtComptaMatParRegistreId(string registreId, AchatSucre entiteATransformer, FournisseurAchatSucreMvtComptaMat fournisseurDonnees)
		{
			// Value is set at creation, so callers always receive a detail, even when an error is
			// merged in below.
			BusinessResult<MvtComptaMatDetail> businessResultRenvoye = new BusinessResult<MvtComptaMatDetail>() { Value = new MvtComptaMatDetail() };

			businessResultRenvoye.Value.Id = Guid.NewGuid();
			businessResultRenvoye.Value.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
			businessResultRenvoye.Value.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
			businessResultRenvoye.Value.Dt = entiteATransformer.Dt;
			businessResultRenvoye.Value.RegistreId = registreId;
			businessResultRenvoye.Value.DetentionDroitId = CO.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
			businessResultRenvoye.Value.Centilisation = 1;
			businessResultRenvoye.Value.EtatFiscalLogeId = CO.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;
			// Each detail built here is a purchase of nature sugar under suspended duties with
			// centilisation 1; only RegistreId differs between the two calls.
			businessResultRenvoye.Value.TypeMvtId = ParametreCst.MvtComptaMatType.Achat.GetDataValue();
			businessResultRenvoye.Value.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.Sucre.GetDataValue();

			var produit = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitId);
            // A derived product carries its own derived-product Id; any other product is
            // classified through its additional-product type.
            if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
            {
                businessResultRenvoye.Value.ProduitDeriveId = produit.ProduitDeriveId;
            }
            else
            {
                // Levure and Bacteria map to their powder codes. Any other type adds
                // ErreurPdtAdditionnelNonGere and leaves ProduitDeriveId unset, which blocks the
                // sugar-register detail in VersMvtComptaMat.
                switch (fournisseurDonnees.PdtAdditionnelUtilise(produit.Id).TypePdtAdditionnel)
                {
                    case TypePdtAdditionnelEnum.Levure:
                        businessResultRenvoye.Value.ProduitDeriveId = ParametreCst.ProduitDerive.PoudreParLevure.GetDataValue();
                        break;
                    case TypePdtAdditionnelEnum.Bacteria:
                        businessResultRenvoye.Value.ProduitDeriveId = ParametreCst.ProduitDerive.PoudreParBacteria.GetDataValue();
                        break;
                    default:
                        businessResultRenvoye.Merge(MvtStockRules.ErreurPdtAdditionnelNonGere());
                        break;
                }
            }

			// Quantity is converted to double, and Volume is taken from that double, so both hold
			// the purchased amount: 12.5 gives Quantite 12.5 and Volume 12.5.
			businessResultRenvoye.Value.Quantite = Convert.ToDouble(entiteATransformer.Quantite);
			businessResultRenvoye.Value.Volume = Convert.ToDecimal(businessResultRenvoye.Value.Quantite);

            // The lot number is copied only when the provider finds the lot; otherwise NrLot keeps
            // its default.
            var lot = fournisseurDonnees.LotUtilise(entiteATransformer.LotId);
            if (lot != null)
            {
                businessResultRenvoye.Value.NrLot = lot.NrLot;
            }
            // Always an entry, matching the direction of the stock detail built in VersMvtStock.
            businessResultRenvoye.Value.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
			// Container information is looked up only when a container is set on the purchase.
			if (!entiteATransformer.ContenantId.IsNullOrEmpty())
			{
				businessResultRenvoye.Value.InfoContenants = fournisseurDonnees.CodeContenantUtilise(entiteATransformer.ContenantId.Value);
			}
			businessResultRenvoye.Value.TypeTitreMvtId = entiteATransformer.TypeTitreMvtId;
            
			return businessResultRenvoye;
		}
    }
}
