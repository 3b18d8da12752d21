/*
 * Turns a stock inventory into a stock-accounting movement: each counted line becomes a movement
 * detail, and the movement is checked, saved and returned. Stock parameters and depot-company
 * links are loaded first, and the method stops early with a null result when they are missing or
 * invalid. Lines are merged by product into a shared dictionary: spirits are grouped by degree,
 * other products through a matching helper. A final pass sets each detail's direction from its
 * sign and adds complementary register entries. For a FinCampagne inventory it also closes earlier
 * declaration months and saves a summary; the out parameters get ids only when every step
 * succeeds.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Lanlavik;
	using Lanlavik.Data;
	using Lanlavik.GC.ComptaMat.Declarations;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.GestionCom.Produits;
	using Lanlavik.GC.GestionCom.Stock.DAL;
	using Lanlavik.ServiceModel;
	using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

	public partial class InventaireServices : ServiceBase, IInventaireServices
	{
        /// <summary>
        /// Générer les écritures comptamat correspondant à l'inventaire
        /// </summary>
        /// <param name="inventaire">Inventaire dont on veut les écritures</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données</param>
        /// <param name="contexte">Le contexte dans le quel on souhaite créer les écritures comptamat correspondantes à un inventaire</param>
        /// <param name="estContexteRCA">Est-ce le contexte RCA ?</param>
        /// <param name="br">Résultat avec erreur possible</param>
        private static MvtComptaMat GererEcrituresComptaMat(Inventaire inventaire, FournisseurInventaire fournisseurDonnees, ContexteSaisieEnum contexte, out bool estContexteRCA, out Guid? mvtComptaMatId, out Guid? inventaireFinCpgId, BusinessResult br)
		{
			// All out parameters are assigned before any early return, so callers always receive
			// defined values; estContexteRCA can later be switched by EstContexteChampagneRCA
			// through its ref argument.
			estContexteRCA = false;
			MvtComptaMat mvtCompta = null;
            // Suppression des références aux anciennes mouvements de cpt mat sur les lignes d'inventaire
            foreach (InventaireDetail detail in inventaire.Details)
            {
                // Every inventory line loses its previous link first, so a line skipped below ends
                // with no link rather than one to a movement that is not rebuilt.
                detail.MvtComptaMatDetailId = null;
            }
			// Receives the id of the saved movement from Sauver through its ref argument; it stays
			// empty when nothing is saved, which keeps mvtComptaMatId null.
			Guid guid = Guid.Empty;
			InventaireFinCpg inventaireFinCpg = null;
            mvtComptaMatId = null;
            inventaireFinCpgId = null;

			// These three dictionaries start empty and are filled together by
			// RenseignerDictionnaireDonneesComptaMat; the values of the first are later read as
			// excise-warehouse ids, and the second holds the validity of each depot's link to an
			// internal account, keyed by depot id.
			Dictionary<Guid, Guid> dicoMvtComptaDetail = new Dictionary<Guid, Guid>();
			Dictionary<Guid, bool> dicoValidLienDepotCompteInterne = new Dictionary<Guid, bool>();
			Dictionary<Guid, StatutDeclarantEnum> dicoStatutDeclarantEnum = new Dictionary<Guid, StatutDeclarantEnum>();
            
            ParamStockService svcParamStock = new ParamStockService();
            // A failed parameter load is merged into br, and the depot list is then never loaded.
            ParamStock pstock = svcParamStock.ChargerParamStock(out BusinessResult brParamStock);           
			br.Merge(brParamStock);

			List<DepotSociete> listeDepotsSocietes = null;
			if (br.IsSuccess)
			{
				DepotService depotService = new DepotService();
				listeDepotsSocietes = depotService.ChargerListeDepotsSocietes(out BusinessResult brDepSoc);
				br.Merge(brDepSoc);
			}
			// Returns null when an error has been recorded or when no depot-company link exists,
			// because no detail could be attached to an accounting.
			if (!br.IsSuccess || Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(listeDepotsSocietes))
			{
				return mvtCompta;
			}

            // D'abord on détermine tous les liens entre dépôts, sociétés et comptes internes
            // Avant de traiter toute une série de règles métier
            RenseignerDictionnaireDonneesComptaMat(inventaire, fournisseurDonnees, pstock, listeDepotsSocietes, dicoMvtComptaDetail, dicoValidLienDepotCompteInterne, dicoStatutDeclarantEnum, br);

            // Des liens valides
            if (!br.IsSuccess || !dicoValidLienDepotCompteInterne.ContainsValue(true))
            {
                return mvtCompta;
            }

            // Only a FinCampagne inventory entered in the Globale context checks the monthly
            // declarations of each excise warehouse before the movement is built.
            if (inventaire.TypeInventaireId == StockCst.TypeInventaireEnum.FinCampagne && contexte == ContexteSaisieEnum.Globale )
            {
                // Controle pour toutes les comptabilités matières dont on fait l'inventaire
                // la première DRM est-il saisie ou dématérialisée
                MvtComptaMatService svcMvtComptaMat = new MvtComptaMatService();
                DRMService drmService = new DRMService();
                BusinessResult brtt = null;
                BusinessResult brClot = null;
                // Distinct keeps one check per warehouse even when several entries share it.
                foreach (Guid idEntrFisc in dicoMvtComptaDetail.Select(k => k.Value).Distinct())
                {
                    DRM drm = drmService.ChargerDernier(idEntrFisc, out BusinessResult brDer);
                    br.Merge(brDer);
                    // The check runs only for a warehouse that has no declaration yet; one with a
                    // declaration is left as it is.
                    if (br.IsSuccess && drm == null)
                    {
                        DateTime? dtPrem = svcMvtComptaMat.PremiereDt(idEntrFisc, out brtt);
                        br.Merge(brtt);
                        if (br.IsSuccess)
                        {  
                            // A first movement dated on or before the inventory date, for example
                            // 2 August against an inventory of 31 August, records an error,
                            // because those months would be declared without a prior declaration.
                            // A later first movement, or none at all, lets the earlier months be
                            // closed instead.
                            if (dtPrem.HasValue && DateTime.Compare(dtPrem.Value, inventaire.Dt) <= 0)
                            {
                                // un mouvement qui précède l'inventaire
                                br.Violations.Add(
                                    BusinessErrorKindsGestionCom.Inventaire.InventaireFinCpgDRMNonCloture,
                                    BusinessViolationLevel.Error,
                                    BusinessErrorResGestionCom.Inventaire.InventaireFinCpgDRMNonCloture,                        
                                    inventaire.Dt.ToString("MMMM yyyy", Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language));
                            }
                            else
                            {
                                // On peut alors cloturer les mois antérieurs à l'inventaire...                      
                                DRM drmInit = new Lanlavik.GC.ComptaMat.Declarations.DRM();
                                drmInit.EntrFiscId      = idEntrFisc;
                                // The month is normalised to its first day, so an inventory dated
                                // 15 August declares the month starting 1 August.
                                drmInit.MoisDeclaration = new DateTime(inventaire.Dt.Year, inventaire.Dt.Month, 1);
                                drmInit.DtDeclaration   = inventaire.Dt;

                                // The ref result starts null and is filled by the call; merging it
                                // makes a closure failure stop the rest of the method.
                                drmService.CloturerMoisAnciens(drmInit, inventaire.Dt, fournisseurDonnees.ExoComptaSocieNegociant, true, ref brClot);
                                br.Merge(brClot);
                            }
                        }
                    }
                }
            }

			Dictionary<Guid, Campagne> dicoMvtComptaCampagne = new Dictionary<Guid, Campagne>();
            Dictionary<Guid, List<MvtComptaMatDetail>> dicoProdCpt = new Dictionary<Guid, List<MvtComptaMatDetail>>();

            // The header carries the inventory date and a piece reference built from a resource
            // format and the inventory number; it is returned even if later steps fail.
            mvtCompta = new MvtComptaMat
            {
                DtReference = inventaire.Dt,
                PieceReference = string.Format(CultureInfo.InvariantCulture,
                ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceInventaire"),
                inventaire.NrPiece),
                ObservationsDRMDemat = inventaire.Observations,
            };
            Emballage emballage;
            EntrFisc entrFisc = null;
            // Collects the ids of the details created by the degree regularisation below, which
            // are passed to Controler.
            var lstInfosLievesCreees = new List<Guid>();
            foreach (InventaireDetail detail in inventaire.Details)
            {
                // The packaging is read before the br check so that the conversions below can take
                // its units per case, or zero when there is none.
                emballage = fournisseurDonnees.EmballageUtilise(detail.EmbalProduitId);
                // Once br holds an error, every remaining line is skipped; a line is also skipped
                // when it is not taken into account or its depot link is invalid. The indexer
                // requires each such line's depot to be a key of the validity dictionary.
                if (br.IsSuccess && detail.EstPriseEnCompte && dicoValidLienDepotCompteInterne[detail.DepotId])
                {
                    BusinessResult<bool> brContexteChampagneRCA = EstContexteChampagneRCA(fournisseurDonnees, ref estContexteRCA, detail);
                    br.Merge(brContexteChampagneRCA);

                    if (br.IsSuccess)
                    {

						// A null result means the line produces no movement and is left unlinked.
						var mvtComptaDetail = InventaireDetailVersMvtComptaMatDetail(inventaire.TypeArtInventaireId, inventaire.TypeInventaireId, detail, dicoMvtComptaDetail, dicoMvtComptaCampagne, fournisseurDonnees, brContexteChampagneRCA.Value, br);

						if (mvtComptaDetail != null)
						{
							// Despite its name, this flag is true only for a ClotureCampagne
							// inventory, and it is what the capsule exclusions and the matching
							// helper receive.
							var finDeCampagne = (inventaire.TypeInventaireId == StockCst.TypeInventaireEnum.ClotureCampagne);
							// Counted minus theoretical: 120 counted against 120 expected gives 0,
							// which can trigger the capsule exclusions below.
							double similVolume = detail.QtInventaire - detail.QtTheorique;
                            // The excise warehouse is loaded from the line produced, and reused
                            // while later lines refer to the same warehouse.
                            if (entrFisc == null || entrFisc.Id != mvtComptaDetail.EntrFiscId)
                            {
                                BusinessResult<EntrFisc> brefi = ChargerEntrFiscParId(mvtComptaDetail.EntrFiscId);
                                br.Merge(brefi);
                                entrFisc = brefi.Value;
                            }
                            // Gives the capsule exit mode for this detail's capsule type under
                            // that warehouse's settings, or null when none applies.
                            ModePaieCapsEnum? paieCaps = EntrFiscRules.SortieCapsule(EnumHelper.GetValueOfEnum<TypeCapsuleEnum>(mvtComptaDetail.TypeCapsuleId), entrFisc);

							// 20/03/2019 : On permet de créer des mouvements de sorties de capsules à 0 par contre uniquement dans le cas suivant
							// 1) un inventaire de fin de campagne
							// 2) aucun écart entre stock inventorié et stock théorique 
							// 3) on fait des sorties de capsules par les comptes, il y a des stocks de capsules appo alors le seul moyen de sortir des capsules appo 'est d'enregistrer ces sorties comme étant des sorties de stocks physiques.
							if (finDeCampagne && similVolume == 0 && paieCaps != null && paieCaps == ModePaieCapsEnum.CompteCapsPhy && pstock.CapsStockPhyAppo)
							{
								continue;
							}

							// The same exclusion applies to the full physical capsule exit mode.
							if (finDeCampagne && similVolume == 0 && paieCaps != null && paieCaps == ModePaieCapsEnum.SortieCapsPhyAlPapcPlein && pstock.CapsStockPhyAppo)
							{
								continue;
							}

							bool estDegresAlcool = fournisseurDonnees.EstAlcoolFort(detail.VinAlcId);

                            // Spirits are managed by degree: lines of one product are merged by
                            // warehouse, spirit, vintage, bottle size, movement type and detention
                            // right, and also by fiscal storage state when StockPhyBtParFisca is
                            // set.
                            if (br.IsSuccess && estDegresAlcool)
                            {
                                // Gestion AF par degré
                                List<MvtComptaMatDetail> listMvtComptaMatDetailPresentProduitId;
                                MvtComptaMatDetail detailExistant;
                                // A product seen for the first time has no list in dicoProdCpt, so
                                // no existing detail can match.
                                if (!dicoProdCpt.TryGetValue(detail.ProduitId, out listMvtComptaMatDetailPresentProduitId))
                                {
                                    detailExistant = null;
                                }
                                else
                                {
                                    // Find returns the first matching detail, and the degree is
                                    // not part of the match; it is compared only after the match
                                    // is found.
                                    detailExistant = listMvtComptaMatDetailPresentProduitId.Find(mvt =>
                                {
                                    if (mvt.EntrFiscId.IsEqual(mvtComptaDetail.EntrFiscId) && mvt.VinAlcId.IsEqual(mvtComptaDetail.VinAlcId) && mvt.MillesimeId.IsEqual(mvtComptaDetail.MillesimeId))
                                    {
                                        if (mvt.Centilisation.Equals(mvtComptaDetail.Centilisation) && string.Equals(mvt.TypeMvtId, mvtComptaDetail.TypeMvtId, StringComparison.OrdinalIgnoreCase) && string.Equals(mvt.DetentionDroitId, mvtComptaDetail.DetentionDroitId, StringComparison.OrdinalIgnoreCase))
                                        {
                                            return ((!pstock.StockPhyBtParFisca) || string.Equals(mvt.EtatFiscalLogeId, mvtComptaDetail.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase));
                                        }
                                    }
                                    return false;
                                });
                                }

                                if (detailExistant == null)
                                {
                                    // The first detail for these criteria is written as an exit of
                                    // the counted volume, with a new id that the line is linked
                                    // to.
                                    var listeDetailsAEcrire = new List<MvtComptaMatDetail>();
                                    mvtComptaDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie);
                                    mvtComptaDetail.Quantite = StockRules.ConvVolumeVersQtStock(detail.VolInventaire.GetValueOrDefault(), StockCst.UniteStockCode.Quantite, detail.Centilisation.GetValueOrDefault(), null, emballage?.QtColis ?? 0, null, out BusinessResult brConvVolumeVersQtStock);
                                    mvtComptaDetail.Volume = detail.VolInventaire.Value;
                                    mvtComptaDetail.Degre = detail.DegreInventaire.Value;
                                    mvtComptaDetail.Id = Guid.NewGuid();
                                    listeDetailsAEcrire.Add(mvtComptaDetail);
                                    detail.MvtComptaMatDetailId = mvtComptaDetail.Id;


                                    // For each stock level returned per degree, a nonzero
                                    // accounting volume is regularised into movements per degree.
                                    // A degree already present in listeDetailsAEcrire accumulates
                                    // quantity and volume; a new degree gets a detail of its own,
                                    // built again from the same line and also recorded in
                                    // lstInfosLievesCreees.
                                    foreach (CalculStockResultat raz in CalculStockDAL.DonnerVolStockFinComptaMatParDegre(mvtComptaDetail, mvtComptaDetail.FinCampagne, pstock.StockPhyBtParFisca, br))
                                    {
                                        if (raz.VolStockFinComptaMat != 0)
                                        {
                                            foreach (MvtRegulAlcoolFort raza in VinAlcRules.RegulariserVolumeAP(raz.VolStockFinComptaMat.Value, raz.VolAlcPurStockFin.Value, (double)raz.Centilisation.Value, detail.DegreInventaire.Value))
                                            {
                                                MvtComptaMatDetail zz = listeDetailsAEcrire.Find(m => m.Degre == raza.Degre);

                                                if (zz == null)
                                                {
													MvtComptaMatDetail zzz = InventaireDetailVersMvtComptaMatDetail(inventaire.TypeArtInventaireId, inventaire.TypeInventaireId, detail, dicoMvtComptaDetail, dicoMvtComptaCampagne, fournisseurDonnees, brContexteChampagneRCA.Value, br);
                                                    zzz.Id = Guid.NewGuid();
                                                    zzz.MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie);
                                                    zzz.Quantite = raza.Quantite;
                                                    zzz.Volume = raza.Volume;
                                                    zzz.Degre = raza.Degre;
                                                    listeDetailsAEcrire.Add(zzz);
                                                    lstInfosLievesCreees.Add(zzz.Id);
                                                }
                                                else
                                                {
													zz.Quantite += raza.Quantite;
                                                    zz.Volume += raza.Volume;
                                                }
                                            }
                                        }
                                    }

                                    // The new details are stored under the product id, so that
                                    // later lines of the same product can match them.
                                    if (listMvtComptaMatDetailPresentProduitId == null)
                                    {
                                        listMvtComptaMatDetailPresentProduitId = new List<MvtComptaMatDetail>();
                                        listMvtComptaMatDetailPresentProduitId.AddRange(listeDetailsAEcrire);
                                        dicoProdCpt.Add(detail.ProduitId, listMvtComptaMatDetailPresentProduitId);
                                    }
                                    else
                                    {
                                        listMvtComptaMatDetailPresentProduitId.AddRange(listeDetailsAEcrire);

                                    }

                                }
                                else
                                {
                                    // With the same degree, the line's volume and converted
                                    // quantity are added to the existing detail, which the line is
                                    // then linked to. With a different degree, a new exit detail
                                    // is appended to the product's list.
                                    if (detailExistant.Degre == mvtComptaDetail.Degre)
                                    {
                                        detail.MvtComptaMatDetailId = detailExistant.Id;
                                        detailExistant.Volume = detailExistant.Volume + detail.VolInventaire.Value;
                                        detailExistant.Quantite = detailExistant.Quantite + StockRules.ConvVolumeVersQtStock(detail.VolInventaire.GetValueOrDefault(), StockCst.UniteStockCode.Quantite, detail.Centilisation.GetValueOrDefault(), null, emballage?.QtColis ?? 0, null, out BusinessResult brConvVolumeVersQtStock);
										br.Merge(brConvVolumeVersQtStock);
                                    }
                                    else
                                    {
                                        mvtComptaDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie);
                                        mvtComptaDetail.Quantite = StockRules.ConvVolumeVersQtStock(detail.VolInventaire.GetValueOrDefault(), StockCst.UniteStockCode.Quantite, detail.Centilisation.GetValueOrDefault(), null, emballage?.QtColis ?? 0, null, out BusinessResult brConvVolumeVersQtStock);
                                        mvtComptaDetail.Volume = detail.VolInventaire.Value;
                                        mvtComptaDetail.Degre = detail.DegreInventaire.Value;
                                        mvtComptaDetail.Id = Guid.NewGuid();
                                        listMvtComptaMatDetailPresentProduitId.Add(mvtComptaDetail);
										detail.MvtComptaMatDetailId = mvtComptaDetail.Id;
                                    }

                                }



                            }
                            else
                            {
                                /* Cette boucle est pour les produits sans degrés */
                                List<MvtComptaMatDetail> listMvtComptaMatDetailProdId4;
                                // For Champenoise and NonChampenoise types, candidates are
                                // gathered from every product's list by movement type, so lines of
                                // different products can share one detail; any other type searches
                                // only this product's list, which is null for a product not seen
                                // yet.
                                List<MvtComptaMatDetail> listMvtComptaMatDetailProdId = new List<MvtComptaMatDetail>();
                                dicoProdCpt.TryGetValue(detail.ProduitId, out listMvtComptaMatDetailProdId4);
                                MvtComptaMatDetail mouvementTrouve;
                                if ((string.Equals(mvtComptaDetail.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.Champenoise), StringComparison.OrdinalIgnoreCase)) || (string.Equals(mvtComptaDetail.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.NonChampenoise), StringComparison.OrdinalIgnoreCase)))
                                {

                                    foreach (List<MvtComptaMatDetail> dic in dicoProdCpt.Values)
                                    {
                                        listMvtComptaMatDetailProdId.AddRange(dic.FindAll(x => string.Equals(x.TypeMvtId, mvtComptaDetail.TypeMvtId, StringComparison.OrdinalIgnoreCase)));
                                    }
                                }
                                else
                                {
                                    listMvtComptaMatDetailProdId = listMvtComptaMatDetailProdId4;
                                }

                                // The helper receives the capsule mode, the gap and the closing
                                // flag so that it can pick an existing detail for this line, or
                                // return null.
                                mouvementTrouve = ExtraireMvtComptaMatDetailCorrespondant(listMvtComptaMatDetailProdId, mvtComptaDetail, pstock.StockPhyBtParFisca, finDeCampagne, paieCaps, pstock, similVolume, brContexteChampagneRCA.Value, br);

                                if (mouvementTrouve != null)
                                {
                                    
                                    // On a match the line points to the existing detail, and the
                                    // detail built for it is discarded.
                                    detail.MvtComptaMatDetailId = mouvementTrouve.Id;
                                }
                                else
                                {
                                    // With no match, the new detail gets its own id and is stored
                                    // under this product even when the candidates came from every
                                    // product.
                                    mvtComptaDetail.Id = Guid.NewGuid();
                                    detail.MvtComptaMatDetailId = mvtComptaDetail.Id;

                                    if (listMvtComptaMatDetailProdId4 == null)
                                    {
                                        listMvtComptaMatDetailProdId4 = new List<MvtComptaMatDetail>();
                                        listMvtComptaMatDetailProdId4.Add(mvtComptaDetail);
                                        dicoProdCpt.Add(detail.ProduitId, listMvtComptaMatDetailProdId4);
                                    }
                                    else
                                    {
                                        listMvtComptaMatDetailProdId4.Add(mvtComptaDetail);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The final pass runs only when every line was handled without error; any recorded
            // error skips building, checking and saving.
            if (br.IsSuccess)
            {
                ParametreCst.ProduitDerive produitDeriveEnum = default(ParametreCst.ProduitDerive);
                foreach (List<MvtComptaMatDetail> listeMvtProduit in dicoProdCpt.Values)
                {
                    foreach (MvtComptaMatDetail mvt in listeMvtProduit)
                    {
                        // Zero-quantity details are kept only for a ClotureCampagne inventory;
                        // otherwise they are dropped and their lines unlinked in the else branch.
                        if (mvt.Quantite != 0 || inventaire.TypeInventaireId == StockCst.TypeInventaireEnum.ClotureCampagne)
                        {
                            // The sign gives the direction and the stored values become absolute:
                            // a quantity of -12 becomes an entry of 12, and +12 an exit of 12.
                            if (mvt.Quantite < 0)
                            {
                                mvt.MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Entree);
                            }
                            else
                            {
                                mvt.MvtComptaMatSensId = EnumHelper.GetDataValue(MvtComptaMatSens.Sortie);
                            }
                            mvt.Quantite = System.Math.Abs(mvt.Quantite);
                            mvt.Volume = System.Math.Abs(mvt.Volume);
                            // Marks the detail as end of campaign for both the FinCampagne and the
                            // ClotureCampagne types.
                            mvt.FinCampagne = inventaire.TypeInventaireId == StockCst.TypeInventaireEnum.FinCampagne || inventaire.TypeInventaireId == StockCst.TypeInventaireEnum.ClotureCampagne;
                            mvtCompta.Details.Add(mvt);

                            // A NonChampenoise detail can be duplicated onto the detention and
                            // sugar-and-liqueur registers; each copy is a deep copy with a new id,
                            // and the derived product is null when its id does not parse to the
                            // enum.
                            if (string.Equals(mvt.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.NonChampenoise), StringComparison.OrdinalIgnoreCase))
                            {
                                Produit produitDerive;
                                if (EnumHelper.Parse(mvt.ProduitDeriveId, ref produitDeriveEnum))
                                {
                                    produitDerive = fournisseurDonnees.ProduitDeriveUtilise(produitDeriveEnum);
                                }
                                else
                                {
                                    produitDerive = null;
                                }

                                if (EstEcritureComplementaireSurRegistreDetention(produitDerive))
                                {
                                    MvtComptaMatDetail mvtDetention = CloneableManager.DeepCopy(mvt);
                                    mvtDetention.Id = Guid.NewGuid();
                                    mvtDetention.RegistreId = EnumHelper.GetDataValue(Registre.Detention);
                                    mvtCompta.Details.Add(mvtDetention);
                                }

                                if (EstEcritureComplementaireSurRegistreSucreEtLiqueur(produitDerive))
                                {
                                    MvtComptaMatDetail mvtSucreEtLiqueur = CloneableManager.DeepCopy(mvt);
                                    mvtSucreEtLiqueur.Id = Guid.NewGuid();
                                    mvtSucreEtLiqueur.RegistreId = EnumHelper.GetDataValue(Registre.SucreEtLiqueur);
                                    mvtCompta.Details.Add(mvtSucreEtLiqueur);
                                }
                            }

                            if (string.Equals(mvt.TypeMvtId, EnumHelper.GetDataValue(MvtComptaMatType.ProduitOeno), StringComparison.OrdinalIgnoreCase))
                            {
                                // Oenological product details are completed through
                                // InventaireRules with access to the whole movement.
                                InventaireRules.CompleterMvtComptaMatProduitOeno(mvtCompta, mvt, fournisseurDonnees);
                            }
                        }
                        else
                        {
                            // Mouvement à zéro : les lignes d'inventaire ne le référencent plus
                            foreach (InventaireDetail detailLie in inventaire.Details.Where(d => d.MvtComptaMatDetailId.IsEqual(mvt.Id)))
                            {
                                detailLie.MvtComptaMatDetailId = null;
                            }
                        }
                    }
                }

                // Keeps each distinct campaign once; Contains relies on the campaign type's
                // equality, and the list is passed to Controler.
                List<Campagne> periodes = new List<Campagne>();
                foreach (Campagne campa in dicoMvtComptaCampagne.Values)
                {
                    if (!periodes.Contains(campa))
                    {
                        periodes.Add(campa);
                    }
                }

                if (inventaire.TypeInventaireId == StockCst.TypeInventaireEnum.FinCampagne)
                {
                    // The campaign summary is built only for a FinCampagne inventory, and it is
                    // saved after the movement.
                    inventaireFinCpg = InventaireVersInventaireFinCpg(inventaire, fournisseurDonnees, listeDepotsSocietes, dicoMvtComptaCampagne, br);
                }

                //recuperertion des paramEntFfisc et entrFisc.
                Dictionary<Guid, ParamEntrFisc> DicoParamEntrFisc = new Dictionary<Guid, ParamEntrFisc>();
                Dictionary<Guid, EntrFisc> DicoEntrFisc = new Dictionary<Guid, EntrFisc>();
                // Several linked entries can share a warehouse or its parameters; the first one
                // met for each id is kept, and null entries are ignored.
                foreach (InfosLieesEntrFisc infoLie in fournisseurDonnees.ListeInfosLieesEntrFisc)
                {
                    if (infoLie.ParamEntrFisc != null && !DicoParamEntrFisc.ContainsKey(infoLie.ParamEntrFisc.Id))
                    {
                        DicoParamEntrFisc.Add(infoLie.ParamEntrFisc.Id, infoLie.ParamEntrFisc);
                    }

                    if (infoLie.EntrepotFiscal != null && !DicoEntrFisc.ContainsKey(infoLie.EntrepotFiscal.Id))
                    {
                        DicoEntrFisc.Add(infoLie.EntrepotFiscal.Id, infoLie.EntrepotFiscal);
                    }
                }

                ParamPourControleEntrFisc paramsEntrFiscControle = new ParamPourControleEntrFisc(DicoEntrFisc, DicoParamEntrFisc);
                // Every detail is checked against the campaigns, spirits, tax labels, closed
                // declaration months, the regularisation ids and declarant statuses; any error
                // stops both saves.
                br.Merge(MvtComptaMatRules.Controler(mvtCompta, periodes, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, lstInfosLievesCreees, fournisseurDonnees.EstConcerneRegistreDeCave, dicoStatutDeclarantEnum, fournisseurDonnees.ContextePurge, paramsEntrFiscControle));
                if (br.IsSuccess)
                {
                    MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
                    BusinessResult brUI = null;
                    // The ref guid receives the saved movement's id, which is returned through
                    // mvtComptaMatId below.
                    mvtComptaMatService.Sauver(mvtCompta, null, ref guid, ref brUI);
                    br.Merge(brUI);
                }
                // The campaign summary is saved only after the movement is saved, so a failed
                // movement save leaves no summary either.
                if (br.IsSuccess && inventaire.TypeInventaireId == StockCst.TypeInventaireEnum.FinCampagne && inventaireFinCpg != null)
                {
                    InventaireFinCpgService svc = new InventaireFinCpgService();
                    BusinessResult brInvIfc = null;
                    svc.SauverInventaireFinCpg(inventaireFinCpg, ref brInvIfc);
                    br.Merge(brInvIfc);
                }
            }
            // Both ids are set only on success; after an error they stay null even though a
            // movement may have been saved.
            if (br.IsSuccess && !guid.IsNullOrEmpty())
				mvtComptaMatId = guid;

            if (br.IsSuccess && inventaireFinCpg != null)
                inventaireFinCpgId = inventaireFinCpg.Id;

            // The movement is returned whether or not it was saved, so callers must check br
            // rather than test for a null result.
            return mvtCompta;
		}
	}
}
