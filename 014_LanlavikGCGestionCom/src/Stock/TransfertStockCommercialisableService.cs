/*
 * Checks for and loads non-commercialisable stock limited to the VinAlc entries that carry RCA
 * volumes, and records transfers of that stock to commercialisable lots. The public Sauver asks
 * the rules to split a transfer by switchover date. The internal Sauver then saves each piece
 * inside one GCDataAccessSession: it reserves stock, builds a shared FournisseurAncetreMvtBase
 * data provider, writes a ComptaMat entry and a stock movement, registers lots in ComptaMat, saves
 * the transfer and applies the movement to stock. The post-inventory treatment deletes the
 * transfers the DAL returns for an inventory date, together with their movements and entries, and
 * then saves one merged transfer again as a re-registration. Every step merges its BusinessResult
 * into the caller's and returns at the first failure, so a session is completed only when all
 * steps succeeded.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	#region Using Directives
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Data;
	using System.Transactions;
	using System.Linq;
	using System.Text;
    using Lanlavik.Data;
	using System.Globalization;
	#endregion

	#region GC Using Directives
	using Lanlavik.GC.Common;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.ComptaMat.Declarations;
	using Lanlavik.GC.GestionCom.Commun;
	using Lanlavik.GC.GestionCom.Produits;
	using Lanlavik.GC.GestionCom.Produits.DAL;
	using Lanlavik.GC.GestionCom.Stock.DAL;
	using Lanlavik.GC.Common.Requetage;

	using Lanlavik.ServiceModel;
	#endregion

	/// <summary>
	/// Service associé à la classe TransfertStockCommercialisable.<br/>
	/// La couche service est la façade d'entrée dans Gamma pour les tiers.
	/// Leur rôle est double :<br/>
	/// 1 - Coordonnateur de la logique métier : elle coordonne la manière dont sont exécutées les règles
	///     métier.
	/// 2 - Superviseur de contexte : elle crée le contexte transactionnel pour que plusieurs classes
	///     métier et/ou partie métier et partie BDD travaillent dans une seule transaction au niveau BDD.
	/// 
	/// Dans la plupart des cas les classes Services se reposent sur la classe Règle associée
	/// pour exécuter les pré et post-conditions.
	/// 
	/// A priori pour Gamma, le DAL devrait être appelé uniquement depuis la couche service correspondante (et la couche BaseDAL).
	/// </summary>
	public class TransfertStockCommercialisableService : ServiceBase, ITransfertStockCommercialisableService
	{
        #region MAJ

        /// <summary>
        /// Vérifie s'il existe du stock non commercialisable
        /// </summary>
        /// <param name="dtReference">Date de référence (Date inventaire physique)</param>
        /// <returns></returns>
        public BusinessResult<bool> ExisteStockNonCommercialisableATransferer(DateTime dtReference)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();

            // False is the answer whenever the RCA VinAlc load fails or returns no entries,
            // because the early return below leaves this value untouched.
            resultat.Value = false;

            #region Récupération des VinAlc présentant des volumes RCA
            // The VinAlc entries with RCA volumes set the scope of the DAL check, and an empty
            // list ends the method without querying stock at all.
            BusinessResult<List<VinAlc>> returnValue = VinAlcService.ChargerListeVinAlcRCA();
            resultat.Merge(returnValue);
            // Because || short-circuits, Count is read only after a successful load, so a failed
            // load never reaches its Value.
            if (resultat.IsSuccess == false || returnValue.Value.Count == 0)
            {
                return resultat;
            }
            #endregion

            #region Vérification qu'il existe du stock
            // The DAL errors are merged first and its answer is then copied into Value, so the
            // caller gets both the messages and the boolean.
            BusinessResult<bool> verif = TransfertStockCommercialisableDAL.ExisteStockNonCommercialisableATransferer(returnValue.Value, dtReference);
            resultat.Merge(verif);
            resultat.Value = verif.Value;
            #endregion

            return resultat;
        }

        #endregion


        /// <summary>
        /// Uses the same RCA VinAlc gate as the existence check but returns the detailed
        /// BasculementStockCommercialisable data; when the gate stops early, Value is left unset.
        /// </summary>
        public BusinessResult<BasculementStockCommercialisable> DonnerStockNonCommercialisableATransferer(DateTime dtReference)
        {
            BusinessResult<BasculementStockCommercialisable> resultat = new BusinessResult<BasculementStockCommercialisable>();

            #region Récupération des VinAlc présentant des volumes RCA
            BusinessResult<List<VinAlc>> returnValue = VinAlcService.ChargerListeVinAlcRCA();
            resultat.Merge(returnValue);
            if (resultat.IsSuccess == false || returnValue.Value.Count == 0)
            {
                return resultat;
            }
            #endregion

            // The DAL receives the RCA VinAlc list and the reference date, and its value and
            // messages are passed through unchanged.
            BusinessResult<BasculementStockCommercialisable> verif = TransfertStockCommercialisableDAL.DonnerStockNonCommercialisableATransferer(returnValue.Value, dtReference);
            resultat.Merge(verif);
            resultat.Value = verif.Value;
            return resultat;
        }

        #region Méthodes privées

        /// <summary>
        /// Adds the id only when GuidHelper finds it neither null nor empty and it is not already
        /// in the list, so every list stays duplicate-free; for example, adding the same lot id
        /// twice leaves one entry.
        /// </summary>
        private static void AjouterId(Guid? id, List<Guid> listeId)
        {
            if (GuidHelper.IsNullOrEmpty(id) == false)
            {
                if (listeId.IndexOf(id.Value) == -1)
                {
                    listeId.Add(id.Value);
                }
            }
        }

		/// <summary>
		/// Fills, in place, the caller's id lists from the reserved stock lines and the transfer's
		/// detail lines: lots, products, packaging, depots and unique company/depot pairs. These
		/// are the ids whose data the provider preloads before saving.
		/// </summary>
		private static void SauverStockCommercialisableConstruireListeId(List<Stock> listeStock, TransfertStockCommercialisable transfertStockCommercialisable,
			List<Guid> listeLotId, List<Guid> listeProdutiId, List<Guid> listeCondiId, List<Guid> listeDepotId, List<DepotSociete> listeDepotSociete)
		{
            #region Stock
            foreach (Stock stock in listeStock)
            {
                AjouterId(stock.LotId.Value, listeLotId);
                AjouterId(stock.ProduitId, listeProdutiId);
                AjouterId(stock.CondiProduitId, listeCondiId);
                AjouterId(stock.DepotId, listeDepotId);
                // A pair is added only when no entry already has the same company and depot; for
                // example, two stock lines of company S in depot D give a single pair.
                if (listeDepotSociete.Exists(delegate(DepotSociete ds)
                {
                    return GuidHelper.IsEqual(ds.SocieteId, stock.SocieteId) && Equals(ds.DepotId, stock.DepotId);
                }) == false)
                {
                    DepotSociete depotSociete = new DepotSociete();
                    depotSociete.DepotId = stock.DepotId;
                    depotSociete.SocieteId = stock.SocieteId;
                    listeDepotSociete.Add(depotSociete);
                }
            }
            #endregion

            #region Mouvement Diverse
            // Detail lines add both their origin lot and their destination lot, plus their
            // product, so the provider holds both lots of each detail. Packaging and depot ids
            // come only from the stock lines.
            foreach (TransfertStockCommercialisableDetail detail in transfertStockCommercialisable.ListeTransfertStockCommercialisableDetail)
            {
                AjouterId(detail.LotTirageOrigineId, listeLotId);
                AjouterId(detail.LotCommercialisableDestinationId, listeLotId);
                AjouterId(detail.ProduitId, listeProdutiId);
            }
            #endregion
		}

		/// <summary>
		/// Builds the stock movement through the transformation, using the shared piece number and
		/// provider, then saves it through MvtStockService and records its id on the transfer. The
		/// built movement is returned so the caller can later apply its detail lines to stock.
		/// </summary>
		private static BusinessResult<MvtStock> SauverStockCommercialisableEcritureMvtStock(TransfertStockCommercialisable transfertStockCommercialisable, List<Stock> listeStock, int nrPiece, FournisseurAncetreMvtBase fournisseurDonnees)
		{
            BusinessResult<MvtStock> erreurMvtStock = TransfertStockCommercialisableTransformation.VersMvtStock(transfertStockCommercialisable, listeStock, nrPiece, fournisseurDonnees);

            if (erreurMvtStock.IsSuccess == false)
            {
                return erreurMvtStock;
            }

            // A successful transformation that yields no movement means no stock movement is
            // written, and MvtStockId is cleared so the saved transfer does not refer to one.
            if (erreurMvtStock.Value != null)
            {
                Guid identifiant;
                BusinessResult erreur;

                // SauverMvtStock reports through out parameters, so the error is merged before it
                // is tested.
                new MvtStockService().SauverMvtStock(erreurMvtStock.Value, out identifiant, out erreur);

                erreurMvtStock.Merge(erreur);
                if (erreurMvtStock.IsSuccess == false)
                {
                    return erreurMvtStock;
                }

                // The id is set here, before the caller saves the transfer, so the saved row
                // points to this movement.
                transfertStockCommercialisable.MvtStockId = identifiant;
            }
            else
            {
                transfertStockCommercialisable.MvtStockId = null;
            }

            return erreurMvtStock;
		}

		/// <summary>
		/// Applies the saved movement's detail lines to stock through StockDAL.AjouterExterne, then
		/// updates the movement's sync state by its id. Nothing happens for a null movement. The
		/// caller runs this only after the transfer row is saved.
		/// </summary>
		private static BusinessResult SauverStockCommercialisableStock(MvtStock mvtStock, FournisseurAncetreMvtBase fournisseurDonnees)
		{
			BusinessResult resultat = new BusinessResult();

			if (mvtStock != null)
			{
                // AjouterExterne writes its errors straight into resultat rather than returning a
                // result, which is why the test follows immediately.
                StockDAL.AjouterExterne(mvtStock.MvtStockDetail, resultat, fournisseurDonnees);
				if (resultat.IsSuccess == false)
				{
					return resultat;
				}

				resultat.Merge(MvtStockDAL.MAJEtatSynchroIdANSync(mvtStock.MvtStockId));
				if (resultat.IsSuccess == false)
				{
					return resultat;
				}
			}

			return resultat;
		}

		/// <summary>
		/// Builds the ComptaMat entry through the transformation, which also returns, through an
		/// out list, the lot ids to register in ComptaMat; these ids become the Value even when no
		/// entry object is produced. A produced entry is saved through AjouterEcriture and its id
		/// is stored as MvtComptaMatId, otherwise that field is cleared.
		/// </summary>
		private static BusinessResult<List<Guid>> SauverStockCommercialisableEcritureComptaMat(TransfertStockCommercialisable transfertStockCommercialisable,
            List<Stock> listeStock, FournisseurAncetreMvtBase fournisseurDonnees, bool estReenregistrementTransfertSuiteInventaire, DateTime? dateInventaire)
		{
            BusinessResult<List<Guid>> erreurMvtComptaMat = new BusinessResult<List<Guid>>();
            erreurMvtComptaMat.Value = new List<Guid>();

            List<Guid> listeLotIdComptaMat;
            BusinessResult<MvtComptaMat> returnValue = TransfertStockCommercialisableTransformation.VersMvtComptaMat(transfertStockCommercialisable, listeStock, fournisseurDonnees, estReenregistrementTransfertSuiteInventaire, dateInventaire, out listeLotIdComptaMat);
            erreurMvtComptaMat.Merge(returnValue);

            if (erreurMvtComptaMat.IsSuccess == false)
            {
                return erreurMvtComptaMat;
            }

            // The lot ids are added only after the transformation succeeded, and they are kept
            // whether or not an entry is written below.
            erreurMvtComptaMat.Value.AddRange(listeLotIdComptaMat);

            if (returnValue.Value != null)
            {
                Guid idMvtComptaMat;
                BusinessResult erreur;

                new MvtComptaMatService().AjouterEcriture(returnValue.Value, out idMvtComptaMat, out erreur);
                erreurMvtComptaMat.Merge(erreur);

                if (erreurMvtComptaMat.IsSuccess == false)
                {
                    return erreurMvtComptaMat;
                }

                // Set before the caller saves the transfer, so the saved row carries the ComptaMat
                // entry id.
                transfertStockCommercialisable.MvtComptaMatId = idMvtComptaMat;
            }
            else
            {
                transfertStockCommercialisable.MvtComptaMatId = null;
            }

            return erreurMvtComptaMat;
		}

		/// <summary>
		/// Registers the given lots in ComptaMat through LotService; an empty list skips the call
		/// and returns a plain success.
		/// </summary>
		private static BusinessResult SauverStockCommercialisableLotInscritComptaMat(List<Guid> listeLotId)
		{
			BusinessResult resultat = new BusinessResult();

			if (listeLotId.Count > 0)
			{
				resultat.Merge(LotService.InscrireLotComptaMatière(listeLotId));
				if (resultat.IsSuccess == false)
				{
					return resultat;
				}
			}

			return resultat;
		}

		/// <summary>
		/// Plain pass-through to the DAL; the caller runs it only after both movement ids have been
		/// set on the transfer.
		/// </summary>
		private static BusinessResult SauverTransfertStockCommercialisable(TransfertStockCommercialisable transfert)
        {
            return TransfertStockCommercialisableDAL.SauverTransfertStockCommercialisable(transfert);
        }

		/// <summary>
		/// Returns the distinct company/depot/date triples that ComptaMat data must be completed
		/// for. For each stock line whose lot is automatically commercialised and counts as
		/// registered in ComptaMat for this transfer, it uses the ComptaMat reference date derived
		/// from the lot's draw date (DtTirage). For example, two lines of the same lot in the same
		/// depot and company give one triple, while lots with different derived dates in that depot
		/// give one triple each.
		/// </summary>
		private static List<DepotSocieteDtMvtComptaMat> SauverRenseignerDepotSocieteComptaMat(List<Stock> listeEnregStock, DateTime dtTransfert,
            FournisseurAncetreMvtBase fournisseurDonnees, bool estReenregistrementTransfertSuiteInventaire, DateTime? dateInventaire)
		{
            List<DepotSocieteDtMvtComptaMat> listeDepotSocieteDt = new List<DepotSocieteDtMvtComptaMat>();

            foreach (Stock stock in listeEnregStock)
            {
                Lot lot = fournisseurDonnees.LotUtilise(stock.LotId);
                // Lines whose lot is missing from the provider, or whose lot is not of automatic
                // commercialisation type, contribute nothing.
                if (lot != null && lot.TypeCommercialisation == StockCst.TypeCommercialisation.Automatique)
                {
                    DateTime dateAnniversaire = LotRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(lot.DtTirage.Value);
                    // The rule test comes first in the &&, so the Exists scan runs only for lots
                    // that qualify.
                    if (TransfertStockCommercialisableRules.EstTransfertInscritEnComptaMatiere(lot, estReenregistrementTransfertSuiteInventaire, dtTransfert, dateInventaire)
                        && listeDepotSocieteDt.Exists(delegate(DepotSocieteDtMvtComptaMat ls)
                        {
                            return GuidHelper.IsEqual(ls.SocieteId, stock.SocieteId) && GuidHelper.IsEqual(ls.DepotId, stock.DepotId) && ls.DtMvtComptaMat.CompareTo(dateAnniversaire) == 0;
                        }) == false)
                    {
                        DepotSocieteDtMvtComptaMat depotSocieteDt = new DepotSocieteDtMvtComptaMat();
                        depotSocieteDt.SocieteId = stock.SocieteId;
                        depotSocieteDt.DepotId = stock.DepotId;
                        depotSocieteDt.DtMvtComptaMat = dateAnniversaire;
                        listeDepotSocieteDt.Add(depotSocieteDt);
                    }
                }
            }

            return listeDepotSocieteDt;
		}

        #endregion

        #region Overridable Methods

        /// <summary>
        /// Méthode de sauvegarde d'un TransfertStockCommercialisable.<br/>
        /// L'ensemble des éléments sont sauvegardés dans la transaction interne.<br/>
        /// TransfertStockCommercialisable.Id est rempli par le code pour la sauvegarde.<br/>
        /// TransfertStockCommercialisable.UserAndDate est mis à jour au retour de la sauvegarde.
        /// </summary>
        /// <param name="transfertStockCommercialisable">TransfertStockCommercialisable à sauvegarder</param>
        public BusinessResult<List<Guid>> Sauver(TransfertStockCommercialisable transfertStockCommercialisable)
        {
            // Value starts as an empty list, so callers always get a list; it gathers the lot ids
            // registered in ComptaMat across every piece of the split transfer.
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>>();
            resultat.Value = new List<Guid>();

            // Contrôles sur les paramètres.
            Requires.NotNull(transfertStockCommercialisable, "TransfertStockCommercialisable");

            // Lot and product ids are taken from the detail lines with duplicates removed, so each
            // lot and product is loaded once for the split rules.
            var listeLotId = transfertStockCommercialisable.ListeTransfertStockCommercialisableDetail.Select(d => d.LotTirageOrigineId).Distinct().ToList();
            var listeProduitId = transfertStockCommercialisable.ListeTransfertStockCommercialisableDetail.Select(d => d.ProduitId).Distinct().ToList();

            BusinessResult<List<Lot>> returnValueLot = new LotService().ChargerListeLotsParLotId(listeLotId);
            resultat.Merge(returnValueLot);

            if (resultat.IsSuccess == false)
            {
                return resultat;
            }

            List<Produit> listeProduit;
            List<FamArt> listeFamArt;
            List<VinAlc> listeVinAlc;
            BusinessResult erreur = new BusinessResult();
            // ChargerListesInfoProduit fills products, families and VinAlc through out parameters
            // and reports into erreur, which is merged before the test.
            ProduitDAL.ChargerListesInfoProduit(listeProduitId, out listeProduit, out listeFamArt, out listeVinAlc, erreur);
            resultat.Merge(erreur);

            if (resultat.IsSuccess == false)
            {
                return resultat;
            }

            if (resultat.IsSuccess)
            {
                // The rules split the single transfer into several transfers by switchover date,
                // using the loaded lots, products, families and VinAlc; each resulting transfer is
                // then saved separately.
                BusinessResult<List<TransfertStockCommercialisable>> returnValueTS =
                    TransfertStockCommercialisableRules.VentilerTansfertStockCommercialisableParDateDeBasculement(transfertStockCommercialisable, returnValueLot.Value, listeProduit, listeFamArt, listeVinAlc);
                resultat.Merge(returnValueTS);

                if (returnValueTS.IsSuccess)
                {
                    // Each piece goes through the internal Sauver as an ordinary transfer (no
                    // re-registration, no inventory date), and the loop stops at the first
                    // failure.
                    foreach (TransfertStockCommercialisable transfert in returnValueTS.Value)
                    {
                        BusinessResult<List<Guid>> res = Sauver(transfert, false, null);
                        resultat.Merge(res);
                        if (resultat.IsSuccess == false)
                        {
                            break;
                        }

                        // A piece's lot ids are appended only after its save succeeded, so the ids
                        // of a failing piece are never returned.
                        resultat.Value.AddRange(res.Value);
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Saves one transfer in a single session, in this order: reserve stock, build the provider
        /// (which also takes the piece number), choose the stock lines, write the ComptaMat entry,
        /// write the stock movement, register lots, save the transfer, then apply the movement to
        /// stock. When the flag is true, this is a re-registration after inventory: stock lines are
        /// filtered, quantities recalculated, and dateInventaire is passed to the rules. The method
        /// throws on a null transfer instead of returning an error.
        /// </summary>
        internal static BusinessResult<List<Guid>> Sauver(TransfertStockCommercialisable transfertStockCommercialisable, bool estReenregistrementTransfertSuiteInventaire, DateTime? dateInventaire)
        {
            BusinessResult<List<Guid>> resultat;

            // Contrôles sur les paramètres.
            if (transfertStockCommercialisable == null)
            {
                throw new ArgumentNullException("transfertStockCommercialisable");
            }

            resultat = new BusinessResult<List<Guid>> { Value = new List<Guid>() };

            // The session shares resultat; any early return below leaves the session without
            // Complete being called.
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ITransfertStockCommercialisableService)))
            {
                List<Stock> listeEnregStock;
                // Réserver les variables
                BusinessResult<List<Stock>> returnValueRes = ReserverStockNonCommercialisableATransferer(transfertStockCommercialisable.Dt, estReenregistrementTransfertSuiteInventaire);
                resultat.Merge(returnValueRes);

                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                listeEnregStock = returnValueRes.Value;

                // The provider must be built before anything is written: the transformations read
                // lots, products, depots and ComptaMat data from it, and building it sets NrPiece
                // on the transfer.
                BusinessResult<FournisseurAncetreMvtBase> returnValueFournisseurDonnees = RenseignerInfosFournisseur(transfertStockCommercialisable, listeEnregStock, estReenregistrementTransfertSuiteInventaire, dateInventaire);
                resultat.Merge(returnValueFournisseurDonnees);

                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                List<Stock> listeStockPourMvt = new List<Stock>();
                // For a re-registration, only lines of lots registered in ComptaMat at
                // commercialisation are used, with recalculated quantities and rewritten detail
                // quantities; otherwise every reserved line is used.
                if (estReenregistrementTransfertSuiteInventaire)
                {
                    BusinessResult<List<Stock>> returnValue = VerifierLignesStockPourReenregistrementInventaire(transfertStockCommercialisable, returnValueRes.Value, returnValueFournisseurDonnees.Value);
                    resultat.Merge(returnValue);
                    if (resultat.IsSuccess == false)
                    {
                        return resultat;
                    }
                    listeStockPourMvt.AddRange(returnValue.Value);
                }
                else
                {
                    listeStockPourMvt.AddRange(returnValueRes.Value);
                }

                // Sauvegarder la piece d'écriture comptamat pour les lots à inscrire comptamat
                BusinessResult<List<Guid>> retourListeLotEcritureComptaMat = SauverStockCommercialisableEcritureComptaMat(transfertStockCommercialisable, listeStockPourMvt, returnValueFournisseurDonnees.Value, estReenregistrementTransfertSuiteInventaire, dateInventaire);
                // The lot ids returned with the ComptaMat entry are kept for registration once the
                // stock movement has been written.
                resultat.Merge(retourListeLotEcritureComptaMat);
                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                // Sauvegarder la piece d'écriture stock pour les lots non à inscrire comptamat
                BusinessResult<MvtStock> mvtStock = SauverStockCommercialisableEcritureMvtStock(transfertStockCommercialisable, listeStockPourMvt, transfertStockCommercialisable.NrPiece, returnValueFournisseurDonnees.Value);
                // The movement object kept here is reused at the end to apply its lines to stock.
                resultat.Merge(mvtStock);
                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                // inscrire les lots concernés en comptamat
                resultat.Merge(SauverStockCommercialisableLotInscritComptaMat(retourListeLotEcritureComptaMat.Value));

                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                // The lot ids join the returned list only after their registration succeeded.
                resultat.Value.AddRange(retourListeLotEcritureComptaMat.Value);

                // Sauvegarder le stock commercialisable
                resultat.Merge(SauverTransfertStockCommercialisable(transfertStockCommercialisable));
                // The transfer row is saved after MvtComptaMatId and MvtStockId were set, so it
                // stores both links.
                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                // Stock is updated last, from the movement built earlier; a null movement is
                // handled inside the callee.
                resultat.Merge(SauverStockCommercialisableStock(mvtStock.Value, returnValueFournisseurDonnees.Value));

                if (resultat.IsSuccess == false)
                {
                    return resultat;
                }

                if (resultat.IsSuccess)
                {
                    // Reached only when every step above succeeded, so the whole save commits as
                    // one unit.
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// For a re-registration after inventory: keeps the stock lines whose lot is registered in
        /// ComptaMat at commercialisation, and recalculates the quantity of a line when the lot's
        /// commercialisation date (derived from its draw date and the VinAlc's
        /// NbMoisAvantCommercialisation) is after the transfer date. Each detail line's Quantite is
        /// then overwritten with the total QtPhysique of the kept lines matching its product and
        /// origin lot.
        /// </summary>
        private static BusinessResult<List<Stock>> VerifierLignesStockPourReenregistrementInventaire(TransfertStockCommercialisable transfertStockCommercialisable, List<Stock> listeStockNonCommercialisableATransferer, FournisseurAncetreMvtBase fournisseur)
        {
            BusinessResult<List<Stock>> returnValue = new BusinessResult<List<Stock>>()
            {
                Value = new List<Stock>()
            };

            ParamStock paramStock;
            BusinessResult erreur;
            // ParamStock is loaded once for every line; its error is merged, but the loop still
            // runs, and RecalculStockADate does nothing when paramStock is null.
            paramStock = new ParamStockService().ChargerParamStock(out erreur);
            returnValue.Merge(erreur);

            foreach (Stock stock in listeStockNonCommercialisableATransferer)
            {
                Lot lot = fournisseur.LotUtilise(stock.LotId);
                if (lot.EstInscritComptaMatCommercialisation)
                {
                    Produit produit = fournisseur.ProduitUtilise(stock.ProduitId);
                    FamArt famArt = fournisseur.FamArtUtilise(produit.FamPdtId);
                    VinAlc vinAlc = fournisseur.VinAlcUtilise(famArt.VinAlcId);

                    // Compare > 0 means strictly later, so a commercialisation date equal to the
                    // transfer date keeps the reserved quantity.
                    if (DateTime.Compare(LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(lot.DtTirage.Value, vinAlc.NbMoisAvantCommercialisation), transfertStockCommercialisable.Dt) > 0)
                    {
                        // The recalculation overwrites stock.QtPhysique in place, so the same
                        // Stock object added below carries the new quantity.
                        returnValue.Merge(RecalculStockADate(stock, paramStock, LotRules.DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(lot.DtTirage.Value), produit));
                    }
                    returnValue.Value.Add(stock);
                }
            }

            foreach (TransfertStockCommercialisableDetail detail in transfertStockCommercialisable.ListeTransfertStockCommercialisableDetail)
            {
                // The total restarts at 0 for each detail; for example, two kept lines for the
                // same product and lot with 120 and 30 give Quantite 150, and a detail with no
                // match gets 0.
                double stockATransferer = 0;
                foreach (Stock stock in returnValue.Value)
                {
                    if (Equals(detail.ProduitId, stock.ProduitId) && Equals(detail.LotTirageOrigineId, stock.LotId))
                    {
                        stockATransferer += stock.QtPhysique;
                    }
                }
                detail.Quantite = stockATransferer;
            }

            return returnValue;
        }

        /// <summary>
        /// Copies the stock line into an InventaireDetail dated at the ComptaMat commercialisation
        /// date, asks CalculStockServices for the end stock, and writes QtStockFin back into
        /// stock.QtPhysique. When paramStock is null, the line is left unchanged and a fresh
        /// success is returned.
        /// </summary>
        private static BusinessResult RecalculStockADate(Stock stock, ParamStock paramStock, DateTime dateCommercialisationComptaMat, Produit produit)
        {
            BusinessResult erreur = new BusinessResult();

            if (erreur.IsSuccess)
            {
                if (paramStock != null)
                {
                    InventaireDetail inventaireDetail = new InventaireDetail();
                    inventaireDetail.LotId = stock.LotId;
                    inventaireDetail.MillesimeId = stock.MillesimeId;
                    inventaireDetail.ProduitId = stock.ProduitId;
                    inventaireDetail.SocieteId = stock.SocieteId;
                    inventaireDetail.DepotId = stock.DepotId;
                    inventaireDetail.CuveeId = stock.CuveeId;
                    inventaireDetail.DetentionDroitId = stock.DetentionDroitId;
                    inventaireDetail.EtatFiscalLogeId = stock.EtatFiscalLogeId;
                    inventaireDetail.QtInventaire = stock.QtPhysique;
                    inventaireDetail.VolInventaire = (decimal?)stock.Volume;
                    inventaireDetail.CondiProduitId = stock.CondiProduitId;
                    inventaireDetail.UniteStockId = stock.UniteStockId;
                    inventaireDetail.EmplacementId = stock.EmplacementId;
                    inventaireDetail.Dt = dateCommercialisationComptaMat;

                    // For any product other than bulk wine/alcohol, the vintage, packaging and
                    // cuvée come from the product rather than from the stock line.
                    if (Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC) == false)
                    {
                        inventaireDetail.MillesimeId = produit.MillesimeId;
                        inventaireDetail.CondiProduitId = produit.CondiProduitId;
                        inventaireDetail.CuveeId = produit.CuveeId;
                    }

                    CalculStockServices calculStockServices = new CalculStockServices();
                    // The error returned by DonnerStockFin replaces the local one and becomes this
                    // method's result.
                    CalculStockResultat calculStockResultat = calculStockServices.DonnerStockFin(inventaireDetail, paramStock.StockPhyBtParFisca, out erreur);
                    stock.QtPhysique = calculStockResultat.QtStockFin;
                }
            }

            return erreur;
        }

        /// <summary>
        /// Reserves, through the DAL, the non-commercialisable stock to transfer at the given date,
        /// within the RCA VinAlc scope. A failed or empty VinAlc load returns with no stock list.
        /// </summary>
        private static BusinessResult<List<Stock>> ReserverStockNonCommercialisableATransferer(DateTime dt, bool estReenregistrementTransfertSuiteInventaire)
        {
            BusinessResult<List<Stock>> returnValue = new BusinessResult<List<Stock>>();

            #region Récupération des VinAlc présentant des volumes RCA
            BusinessResult<List<VinAlc>> returnValueVinAlc = VinAlcService.ChargerListeVinAlcRCA();
            if (returnValueVinAlc.IsSuccess == false || returnValueVinAlc.Value.Count == 0)
            {
                returnValue.Merge(returnValueVinAlc);
                return returnValue;
            }
            #endregion

            #region Réserver le stock à transférer
            // The DAL result replaces returnValue, and the VinAlc messages are merged afterwards
            // so they are not lost.
            returnValue = TransfertStockCommercialisableDAL.ReservertockNonCommercialisableATransferer(returnValueVinAlc.Value, dt, estReenregistrementTransfertSuiteInventaire);
            returnValue.Merge(returnValueVinAlc);
            #endregion

            return returnValue;
        }

        /// <summary>
        /// Takes the next piece number, collects the ids to preload, builds the provider through
        /// the BDD transformation with a ComptaMat reference built from that number, then completes
        /// the ComptaMat data for the company/depot/date triples of the reserved stock.
        /// </summary>
        private static BusinessResult<FournisseurAncetreMvtBase> RenseignerInfosFournisseur(TransfertStockCommercialisable transfertStockCommercialisable, List<Stock> listeStock, bool estReenregistrementTransfertSuiteInventaire, DateTime? dateInventaire)
        {
            BusinessResult<FournisseurAncetreMvtBase> resultat = new BusinessResult<FournisseurAncetreMvtBase>();

            resultat.Value = new FournisseurAncetreMvtBase();

            BusinessResult erreur;
            // The piece number is taken first and stored on the transfer, so the reference text
            // below and the stock movement written later share the same number.
            Int32 nrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(0, out erreur);
            resultat.Merge(erreur);

            if (resultat.IsSuccess == false)
            {
                return resultat;
            }

            transfertStockCommercialisable.NrPiece = nrPiece;

            #region Listes ID dont les donnees sont a préremplir avant la sauvegarde
            List<Guid> listeLotId = new List<Guid>();
            List<Guid> listeProduitId = new List<Guid>();
            List<Guid> listeCondiProduitId = new List<Guid>();
            List<Guid> listeDepotId = new List<Guid>();
            List<DepotSociete> listeDepotSociete = new List<DepotSociete>();

            SauverStockCommercialisableConstruireListeId(listeStock, transfertStockCommercialisable, listeLotId, listeProduitId, listeCondiProduitId, listeDepotId, listeDepotSociete);
            #endregion

            // The reference text comes from a resource format whose single argument is the piece
            // number, formatted with the current culture.
            string refpiece = string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceTransfertCommercialisable"), nrPiece);


            ExoComptaMat comptaMat = null;
            TransfertStockCommercialisableVersMvtComptaMatTransformationBDD transfo = new TransfertStockCommercialisableVersMvtComptaMatTransformationBDD();

            // AlimenterFournisseurDonnees reports its errors into resultat rather than returning
            // them, hence the test right after.
            FournisseurAncetreMvtBase fournisseurdonnees = transfo.AlimenterFournisseurDonnees(comptaMat, listeProduitId, listeLotId, listeCondiProduitId, listeDepotId, listeDepotSociete, refpiece, null,resultat);
            if (resultat.IsSuccess ==false)
            {
                return resultat;
            }

            // The provider is put into Value before completion, so it is returned even if
            // completing the ComptaMat data adds an error.
            resultat.Value = fournisseurdonnees;

            // The triples depend on lots from the provider just built, so they can only be
            // computed at this point.
            List<DepotSocieteDtMvtComptaMat> listeDepotSocieteDt = SauverRenseignerDepotSocieteComptaMat(listeStock, transfertStockCommercialisable.Dt, fournisseurdonnees, estReenregistrementTransfertSuiteInventaire, dateInventaire);
            transfo.CompleterDonneesComptaMat(fournisseurdonnees, listeDepotSocieteDt, out erreur);
            resultat.Merge(erreur);

            return resultat;
        }

        /// <summary>
        /// Merges the details of all given transfers into a deep copy of the latest-dated one and
        /// saves it as a re-registration at the inventory date. For example, transfers dated the
        /// 10th and the 20th with 3 and 2 details give one transfer with the header of the 20th and
        /// 5 details. A null or empty list does nothing.
        /// </summary>
        private static BusinessResult RecreerBasculementADate(List<TransfertStockCommercialisable> listeTransfert, DateTime dateInventaire)
        {
            BusinessResult retour = new BusinessResult();
            if (listeTransfert.IsNotNullOrEmpty())
            {
                // The deep copy lets the detail list be cleared and refilled without touching the
                // loaded transfers; after clearing, the latest transfer's own details are added
                // back in the loop like the others.
                TransfertStockCommercialisable transfertADate = CloneableManager.DeepCopy(listeTransfert.OrderByDescending(x => x.Dt).First());
                transfertADate.ListeTransfertStockCommercialisableDetail.Clear();
                foreach (TransfertStockCommercialisable transfert in listeTransfert)
                {
                    transfertADate.ListeTransfertStockCommercialisableDetail.AddRange(transfert.ListeTransfertStockCommercialisableDetail);
                }

                // The true flag makes Sauver filter stock lines to ComptaMat-registered lots and
                // recompute quantities.
                retour.Merge(Sauver(transfertADate, true, dateInventaire));
            }
            return retour;
        }
        #endregion

        #region Purge
        /// <summary>
        /// permet de supprimer le basculement stock auto lale et les ecritures associées (stock et compta-mat) situé post date inventaire
        /// </summary>
        /// <param name="dateInventaire"></param>
        /// <returns></returns>
        public static BusinessResult TraiterTransfertsStockCommercialiablePostInventaire(DateTime dateInventaire)
        {
            // Loading, deleting and recreating all run in one session, which completes only when
            // every step succeeds.
            BusinessResult returnResult = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(returnResult, typeof(TransfertStockCommercialisableService)))
            {
                // The DAL selects the transfers from the inventory date; the same sequence is used
                // both for deletion and for rebuilding.
                BusinessResult<IEnumerable<TransfertStockCommercialisable>> returnTransfert = TransfertStockCommercialisableDAL.ChargerListeTransfertStockCommercialiablePostDate(dateInventaire);
                returnResult.Merge(returnTransfert);
                if (returnResult.IsSuccess == false)
                {
                    return returnResult;
                }

                returnResult.Merge(SupprimerListeTransfertStockCommercialisable(returnTransfert.Value));
                if (returnResult.IsSuccess == false)
                {
                    return returnResult;
                }

                // The merged transfer is recreated only after the old transfers and their
                // movements have been deleted in the same session.
                returnResult.Merge(RecreerBasculementADate(returnTransfert.Value.ToList(), dateInventaire));

                if (returnResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return returnResult;
        }

        /// <summary>
        /// Deletes the transfer rows by id, then for each linked stock movement loads it and
        /// deletes it, then deletes each linked ComptaMat entry, and finally removes the external
        /// stock lines taken from the loaded movement details. This runs in its own session.
        /// </summary>
        private static BusinessResult SupprimerListeTransfertStockCommercialisable(IEnumerable<TransfertStockCommercialisable> listeTransfertsASupprimer)
        {
            BusinessResult returnResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(returnResult, typeof(MvtDiversService)))
            {
                List<Guid> listeIdTransfertsASupprimer = listeTransfertsASupprimer.Select(t => t.Id).ToList();
                returnResult.Merge(TransfertStockCommercialisableDAL.SupprimerListeTransfertStockCommercialisable(listeIdTransfertsASupprimer));

                if (returnResult.IsSuccess)
                {
                    // Only transfers that actually have a stock movement or a ComptaMat entry
                    // contribute ids to these lists.
                    List<Guid> listeStockIdTransfertsASupprimer = listeTransfertsASupprimer.Where(t => t.MvtStockId.HasValue).Select(t => t.MvtStockId.Value).ToList();
                    List<Guid> listeCompatMatIdTransfertsASupprimer = listeTransfertsASupprimer.Where(t => t.MvtComptaMatId.HasValue).Select(t => t.MvtComptaMatId.Value).ToList();

                    List<MvtStockDetail> listeStockASupprimerExterne = new List<MvtStockDetail>();
                    MvtStockService mvtStockService = new MvtStockService();
                    BusinessResult erreur;

                    foreach (Guid unMvtStockId in listeStockIdTransfertsASupprimer)
                    {
                        // The movement is loaded before it is deleted, so its detail lines are
                        // still available to undo their stock effect at the end.
                        MvtStock mouvement = mvtStockService.ChargerMvtStock(unMvtStockId, out erreur);
                        returnResult.Merge(erreur);
                        if (returnResult.IsSuccess == false)
                        {
                            return returnResult;
                        }

                        // A movement that cannot be found is still deleted by id but contributes
                        // no stock lines.
                        if (mouvement != null)
                        {
                            listeStockASupprimerExterne.AddRange(mouvement.MvtStockDetail);
                        }

                        mvtStockService.SupprimerParId(unMvtStockId, out erreur);
                        returnResult.Merge(erreur);
                        if (returnResult.IsSuccess == false)
                        {
                            return returnResult;
                        }
                    }

                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();

                    // The result of each ledger deletion is merged, so a failure here stops the
                    // session from completing.
                    foreach (Guid id in listeCompatMatIdTransfertsASupprimer)
                    {
                        mvtComptaMatService.Supprimer(id, out erreur, false);
                        returnResult.Merge(erreur);
                        if (returnResult.IsSuccess == false)
                        {
                            return returnResult;
                        }
                    }
                    // External stock lines are removed only after all movements and entries were
                    // deleted.
                    returnResult.Merge(StockService.SupprimerExterne(listeStockASupprimerExterne, null));
                }

                if (returnResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return returnResult;
        }
        #endregion

        #region Purge
        /// <summary>
        /// Deletes the detail rows and then the transfer rows up to dtSuppression, in one session.
        /// The result of the transfer-row purge replaces the merged one, so its count becomes the
        /// returned Value.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueTransfertStockCommercialisable(DateTime dtSuppression)
        {
            BusinessResult<int> erreur = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(erreur, typeof(TransfertStockCommercialisableService)))
            {
                // Detail rows go first, and the transfer rows are purged only if that step
                // succeeded.
                erreur.Merge(TransfertStockCommercialisableDAL.PurgerHistoriqueTransfertStockCommercialisableDetail(dtSuppression));

                if (erreur.IsSuccess)
                {
                    erreur = TransfertStockCommercialisableDAL.PurgerHistoriqueTransfertStockCommercialisable(dtSuppression);
                }

                if (erreur.IsSuccess)
                {
                    session.Complete();
                }
            }

            return erreur;
        }

        /// <summary>
        /// Reads from the DAL, without opening a session, the number of records for the same date
        /// the purge uses.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression)
        {
            return TransfertStockCommercialisableDAL.CompterNombreEnregistrement(dtSuppression);
        }
        #endregion
    }
}
