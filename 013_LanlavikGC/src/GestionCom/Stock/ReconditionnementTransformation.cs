/*
 * Turns a Reconditionnement (bottling or unpacking) into two movements: a stock movement
 * (MvtStock) and a material-accounting movement (MvtComptaMat). Each movement has its own public
 * static entry point. Each entry point creates the header and then calls private builders in a
 * fixed order. Every builder appends its detail lines to the shared header and returns a
 * BusinessResult that the entry point merges. Products, packagings, lots, families, fiscal
 * warehouse and campaign are all looked up through the FournisseurReconditionnementMvtComptaMat
 * passed in. Quantities become volumes through StockRules.ConvQtStockVersVolume.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Classe responsable de transformer les données d'une entité en données exploitables par le module stock
	/// </summary>
	public class ReconditionnementTransformation : MvtMetierTransformationBase
	{
		#region Champs

		/// <summary>
		/// Backing field of EstModuleRegistreDeCaveActif. It is false until the property is set,
		/// and nothing else in this class writes it.
		/// </summary>
		private bool _estModuleRegistreDeCaveActif;
		/// <summary>
		/// Backing field of EstModuleRegistreDeCaveAutonomeActif. It is false until the property is
		/// set.
		/// </summary>
		private bool _estModuleRegistreDeCaveAutonomeActif;

		#endregion

		#region Constructeur

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ReconditionnementTransformation()
		{
		}

		#endregion

		#region Propriétés

		/// <summary>
		/// Indique si le module registre de cave est actif
		/// </summary>
		public bool EstModuleRegistreDeCaveActif
		{
			get { return _estModuleRegistreDeCaveActif; }
			set { _estModuleRegistreDeCaveActif = value; }
		}

		/// <summary>
		/// Indique si le module registre de cave autonome est actif
		/// </summary>
		public bool EstModuleRegistreDeCaveAutonomeActif
		{
			get { return _estModuleRegistreDeCaveAutonomeActif; }
			set { _estModuleRegistreDeCaveAutonomeActif = value; }
		}

		/// <summary>
		/// Indique si l'un des modules registre de cave est actif
		/// </summary>
		public bool EstConcerneRegistreDeCave
		{
			// True as soon as either flag is set, false only when both are false. The static
			// builders below do not read this property; they take the register flag from the data
			// provider instead.
			get { return EstModuleRegistreDeCaveActif || EstModuleRegistreDeCaveAutonomeActif; }
		}

		#endregion

		#region Methodes

		#region Renvoie le MvtStock correspondant à l'opération effectuée par la mise en bouteilles ou le déconditionnement

		/// <summary>
		/// Renvoie le MvtStock correspondant à l'opération effectuée par la mise en bouteilles ou le déconditionnement
		/// </summary>
		/// <param name="reconditionnementASauver">Entité de type Reconditionnement devant être transformée</param>
		/// <param name="fournisseurDonnees">Source des données de persitance</param>
		/// <param name="estLogicielCuve">Indique si l'on se trouve sur un logiciel avec Cuve</param>
		/// <returns>MvtStock correspondant</returns>
		public static BusinessResult<MvtStock> VersMvtStock(Reconditionnement reconditionnementASauver, FournisseurReconditionnementMvtComptaMat fournisseurDonnees, bool estLogicielCuve)
		{
			// Both arguments are rejected when null up front. Everything below dereferences them
			// with no further check.
			Lanlavik.Requires.NotNull(reconditionnementASauver, "reconditionnementASauver");
			Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

			BusinessResult<MvtStock> resultat = new BusinessResult<MvtStock>();

			// The new MvtStock is filled in place by every builder, which appends to its
			// MvtStockDetail list. The call order fixes the line order: origin exit, destination
			// entry with its supply lines, loss, returned packaging.
			resultat.Value = new MvtStock();
			VersMvtStock(resultat.Value, reconditionnementASauver);
			// Nature and accounting link are set after the two-argument overload has run on the
			// same MvtStock.
			resultat.Value.MvtStockNatureId = StockCst.MvtStockNatureCode.Reconditionnement;
			resultat.Value.MvtComptaMatId = reconditionnementASauver.MvtComptaMatId;
			// The origin exit is always attempted. Every later step checks IsSuccess, so a missing
			// origin product stops all further lines.
			BusinessResult mvtStockDetailResult = VersMvtStockDetail_Deconditionnement(resultat.Value, reconditionnementASauver, fournisseurDonnees);
			resultat.Merge(mvtStockDetailResult);
			if (resultat.IsSuccess)
			{
				mvtStockDetailResult = VersMvtStockDetail_MiseEnBouteilles(resultat.Value, reconditionnementASauver, fournisseurDonnees, estLogicielCuve);
				resultat.Merge(mvtStockDetailResult);
			}
			// A loss line is built only when QuantitePerdueOrigine is strictly positive. Zero or a
			// negative value skips it, even though the accounting side tests only for non-zero.
			if (resultat.IsSuccess && reconditionnementASauver.QuantitePerdueOrigine > 0)
			{
				mvtStockDetailResult = VersMvtStockDetail_Pertes(resultat.Value, reconditionnementASauver, fournisseurDonnees);
				resultat.Merge(mvtStockDetailResult);
			}
			// The returned-packaging line depends only on EstCondiRemisEnStock. No quantity test
			// is made here.
			if (resultat.IsSuccess && reconditionnementASauver.EstCondiRemisEnStock)
			{
				mvtStockDetailResult = VersMvtStockDetail_RetourStock(resultat.Value, reconditionnementASauver);
				resultat.Merge(mvtStockDetailResult);
			}

			if (resultat.IsSuccess)
			{
				// Controler runs only on a fully built movement and adds its own errors to
				// resultat. On any failure the partly filled MvtStock is still returned in Value
				// together with the errors.
				MvtStockRules.Controler(resultat.Value, fournisseurDonnees, resultat);
			}
			return resultat;
		}

		/// <summary>
		/// Renvoie les MvtStockDetail représentant les sorties stock du produit origine
		/// </summary>
		/// <param name="mvtStockARenvoyer">MvtStock devant contenir les données</param>
		/// <param name="reconditionnementATransformer">Entité de type Reconditionnement devant être transformée</param>
		/// <param name="fournisseurDonnees">Source des données de persitance</param>
		/// <returns>Résultat de la transformation</returns>
		private static BusinessResult VersMvtStockDetail_Deconditionnement(MvtStock mvtStockARenvoyer, Reconditionnement reconditionnementATransformer, FournisseurReconditionnementMvtComptaMat fournisseurDonnees)
		{
			// Builds one exit line for the origin product. On a missing product it adds no line
			// and returns the error.
			BusinessResult resultatATransmettre = new BusinessResult();
			MvtStockDetail mvtStockDetail;
			BusinessResult miseAJour;
			// The product card is needed for the emballage id and the degree. Without it the error
			// carries the piece reference from the provider and nothing is added to the MvtStock.
			Produit produit = fournisseurDonnees.ProduitUtilise(reconditionnementATransformer.ProduitOrigine.Id);
			if (produit == null)
			{
				resultatATransmettre.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, fournisseurDonnees.PieceReference);
				return resultatATransmettre;
			}
			Conditionnement condi = fournisseurDonnees.CondiUtilise(reconditionnementATransformer.ProduitOrigine.CondiId);
			// A packaging that cannot be found gives a centilisation of zero. The same value is
			// passed to the volume conversion below.
			decimal cl = (condi != null) ? condi.Volume : decimal.Zero;
			// The emballage comes from the product card, not from the origin line.
			Emballage embal = fournisseurDonnees.EmballageUtilise(produit.EmballageId);

			// The quantity is the theoretical origin quantity, cast from decimal to double.
			// Detention and fiscal state are forced to Suspendu and Aucun, whereas the accounting
			// line for the same product copies the origin's own values.
			mvtStockDetail = new MvtStockDetail
			{
				DepotId = reconditionnementATransformer.DepotId,
				SocieteId = reconditionnementATransformer.SocieteId,
				EmplacementId = reconditionnementATransformer.EmplacementId,
				ProduitId = reconditionnementATransformer.ProduitOrigine.Id,
				LotId = reconditionnementATransformer.ProduitOrigine.LotId,
				CondiId = reconditionnementATransformer.ProduitOrigine.CondiId,
				CuveeId = reconditionnementATransformer.ProduitOrigine.CuveeId,
				DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
				EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
				MillesimeId = reconditionnementATransformer.ProduitOrigine.MillesimeId,
				Centilisation = cl,
				UniteStockId = reconditionnementATransformer.ProduitOrigine.UniteStockId,
				Dt = reconditionnementATransformer.Dt,
				DtSysteme = reconditionnementATransformer.DtSysteme,
				Quantite = (double)reconditionnementATransformer.QuantiteTheoriqueOrigine,
			};

			// The degree is copied only when the product has one. Otherwise the detail keeps its
			// default.
			if (produit.Degre.HasValue)
			{
				mvtStockDetail.Degre = produit.Degre.Value;
			}
			// The volume is derived from quantity, stock unit, centilisation and packaging code. A
			// missing emballage gives a colis count of 0 and a null code. Conversion errors come
			// back through miseAJour.
			mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(mvtStockDetail.Quantite, mvtStockDetail.UniteStockId, cl, ((condi != null) ? condi.Code : null), ((embal != null) ? embal.QtColis : 0), ((embal != null) ? embal.Code : null), out miseAJour);
			resultatATransmettre.Merge(miseAJour);
			mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
			// The line is appended even when the conversion reported an error. The caller then
			// stops further steps through IsSuccess.
			mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
			return resultatATransmettre;
		}

		/// <summary>
		/// Renvoie les MvtStockDetail représentant les entrées et sorties stock liées à la mise en bouteilles
		/// </summary>
		/// <param name="mvtStockARenvoyer">MvtStock devant contenir les données</param>
		/// <param name="reconditionnementATransformer">Entité de type Reconditionnement devant être transformée</param>
		/// <param name="fournisseurDonnees">Source des données de persitance</param>
		/// <param name="estLogicielCuve">Indique si on est sur un logiciel avec cuve</param>
		/// <returns>Résultat de la transformation</returns>
		private static BusinessResult VersMvtStockDetail_MiseEnBouteilles(MvtStock mvtStockARenvoyer, Reconditionnement reconditionnementATransformer, FournisseurReconditionnementMvtComptaMat fournisseurDonnees, bool estLogicielCuve)
		{
			// Builds the destination entry line and then one exit line per supply consumed.
			BusinessResult resultatATransmettre = new BusinessResult();
			// The detail is created before the product check but added only after it. A missing
			// destination product therefore leaves no line.
			MvtStockDetail mvtStockDetail = new MvtStockDetail();

			Produit produit = fournisseurDonnees.ProduitUtilise(reconditionnementATransformer.ProduitDestination.Id);
			if (produit == null)
			{
				resultatATransmettre.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, fournisseurDonnees.PieceReference);
				return resultatATransmettre;
			}

			Conditionnement condi = fournisseurDonnees.CondiUtilise(reconditionnementATransformer.ProduitDestination.CondiId);
			// The article family is fetched only to decide the synchronisation state below.
			FamArt famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);

			// The detail is attached before its fields are set. It is the same object, so the
			// assignments below still end up in the MvtStock.
			mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
			// An explicit Id is required here because every supply line refers to it through
			// ParentMvtStockDetailId.
			mvtStockDetail.Id = Guid.NewGuid();
			mvtStockDetail.Dt = reconditionnementATransformer.Dt;
			mvtStockDetail.SocieteId = reconditionnementATransformer.SocieteId;
			mvtStockDetail.DepotId = reconditionnementATransformer.DepotId;
			mvtStockDetail.EmplacementId = reconditionnementATransformer.EmplacementId;
			mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
			// MisesBtRules chooses the synchronisation state from the software flag, the packaging
			// (possibly null), the product and its family.
			mvtStockDetail.EtatSynchroId = MisesBtRules.DetermineEtatSynchroMvtStockDetail(estLogicielCuve, condi, produit, famArt);
			mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
			mvtStockDetail.ProduitId = reconditionnementATransformer.ProduitDestination.Id;
			mvtStockDetail.CondiId = reconditionnementATransformer.ProduitDestination.CondiId;
			// A missing packaging gives a centilisation of zero, as in the other builders.
			mvtStockDetail.Centilisation = (condi != null) ? condi.Volume : decimal.Zero;
			// The emballage id comes from the product card and is reused for the emballage lookup
			// before the volume conversion.
			mvtStockDetail.EmbalId = produit.EmballageId;
			mvtStockDetail.LotId = reconditionnementATransformer.ProduitDestination.LotId;
			mvtStockDetail.MillesimeId = reconditionnementATransformer.ProduitDestination.MillesimeId;
			// Cuvee and degree come from the product card, not from ProduitDestination. The degree
			// is assigned as is, so a product without a degree gives a line without one.
			mvtStockDetail.CuveeId = produit.CuveeId;
			mvtStockDetail.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
			mvtStockDetail.Degre = produit.Degre;
			// The entry quantity is QuantiteDestination, valued at the reconditionnement's
			// PrixUnitaire.
			mvtStockDetail.Quantite = (double)reconditionnementATransformer.QuantiteDestination;
			mvtStockDetail.PrixUnitaire = reconditionnementATransformer.PrixUnitaire;
			mvtStockDetail.UniteStockId = reconditionnementATransformer.ProduitDestination.UniteStockId;

			// Same packaging id as the lookup above. The conversion uses this second lookup for
			// volume and code, and zero or null when nothing is found.
			Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(mvtStockDetail.CondiId);
			Emballage embalUtilise = fournisseurDonnees.EmballageUtilise(mvtStockDetail.EmbalId);
			BusinessResult businessResultMiseAjourQuantiteOuVolume;
			mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(mvtStockDetail.Quantite, mvtStockDetail.UniteStockId, (condiUtilise != null) ? condiUtilise.Volume : decimal.Zero, (condiUtilise != null) ? condiUtilise.Code : null, (embalUtilise != null) ? embalUtilise.QtColis : 0, (embalUtilise != null) ? embalUtilise.Code : null, out businessResultMiseAjourQuantiteOuVolume);
			resultatATransmettre.Merge(businessResultMiseAjourQuantiteOuVolume);

			// Supply lines are added only when the volume conversion succeeded. On failure the
			// destination line stays in the MvtStock without children.
			if (resultatATransmettre.IsSuccess)
			{
				// One exit line per ReconditionnementFourniture, so an empty list adds none.
				// Depot, location, product, lot and supplier come from the supply item, while
				// date, company and nomenclature come from the reconditionnement.
				foreach (ReconditionnementFourniture reconditionnementFourniture in reconditionnementATransformer.ListeReconditionnementFourniture)
				{
					MvtStockDetail mvtStockDetailFourniture = new MvtStockDetail();
					mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetailFourniture);

					mvtStockDetailFourniture.ParentMvtStockDetailId = mvtStockDetail.Id;
					mvtStockDetailFourniture.Dt = reconditionnementATransformer.Dt;
					mvtStockDetailFourniture.FournisseurTiersId = reconditionnementFourniture.FournisseurId;
					mvtStockDetailFourniture.SocieteId = reconditionnementATransformer.SocieteId;
					mvtStockDetailFourniture.DepotId = reconditionnementFourniture.DepotId;
					mvtStockDetailFourniture.EmplacementId = reconditionnementFourniture.EmplacementId;
					mvtStockDetailFourniture.ProduitId = reconditionnementFourniture.ProduitId;
					mvtStockDetailFourniture.LotId = reconditionnementFourniture.LotId;
					mvtStockDetailFourniture.NomenclatureId = reconditionnementATransformer.NomenclatureId;
					mvtStockDetailFourniture.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
					mvtStockDetailFourniture.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
					mvtStockDetailFourniture.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
					mvtStockDetailFourniture.Quantite = reconditionnementFourniture.Quantite;
					// Supplies are valued at their Pmpa. No volume or centilisation is computed
					// for these lines.
					mvtStockDetailFourniture.PrixUnitaire = reconditionnementFourniture.Pmpa;
					mvtStockDetailFourniture.UniteStockId = reconditionnementFourniture.UniteStockId;
				}
			}
			return resultatATransmettre;
		}

		/// <summary>
		/// Renvoie les MvtStockDetail représentant les pertes
		/// </summary>
		/// <param name="mvtStockARenvoyer">MvtStock devant contenir les données</param>
		/// <param name="reconditionnementATransformer">Entité de type Reconditionnement devant être transformée</param>
		/// <param name="fournisseurDonnees">Source des données de persitance</param>
		/// <returns>Résultat de la transformation</returns>
		private static BusinessResult VersMvtStockDetail_Pertes(MvtStock mvtStockARenvoyer, Reconditionnement reconditionnementATransformer, FournisseurReconditionnementMvtComptaMat fournisseurDonnees)
		{
			// Builds one exit line for the quantity lost on the origin product.
			BusinessResult resultatATransmettre = new BusinessResult();
			BusinessResult miseAJourQuantiteVolume;
			// A missing origin product returns the error before any line is added.
			Produit produit = fournisseurDonnees.ProduitUtilise(reconditionnementATransformer.ProduitOrigine.Id);
			if (produit == null)
			{
				resultatATransmettre.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, fournisseurDonnees.PieceReference);
				return resultatATransmettre;
			}

			// Packaging comes from the origin line and emballage from the product card, as in the
			// unpacking exit.
			Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(reconditionnementATransformer.ProduitOrigine.CondiId);
			Emballage embalUtilise = fournisseurDonnees.EmballageUtilise(produit.EmballageId);

			// The quantity is QuantitePerdueOrigine cast to double. Unlike the unpacking exit,
			// centilisation and degree are set only after the initializer and only when available.
			MvtStockDetail mvtStockDetail = new MvtStockDetail
			{
				DepotId = reconditionnementATransformer.DepotId,
				SocieteId = reconditionnementATransformer.SocieteId,
				EmplacementId = reconditionnementATransformer.EmplacementId,
				ProduitId = reconditionnementATransformer.ProduitOrigine.Id,
				CuveeId = reconditionnementATransformer.ProduitOrigine.CuveeId,
				LotId = reconditionnementATransformer.ProduitOrigine.LotId,
				DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
				MillesimeId = reconditionnementATransformer.ProduitOrigine.MillesimeId,
				UniteStockId = reconditionnementATransformer.ProduitOrigine.UniteStockId,
				Dt = reconditionnementATransformer.Dt,
				DtSysteme = reconditionnementATransformer.DtSysteme,
				Quantite = (double)reconditionnementATransformer.QuantitePerdueOrigine,
				MvtStockSensId = StockCst.MvtStockSensCode.Sortie,
				CondiId = reconditionnementATransformer.ProduitOrigine.CondiId
			};
			// The conversion uses zero and null for a packaging or emballage that cannot be found.
			// Its errors are merged, but the line is still appended below.
			mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(mvtStockDetail.Quantite, mvtStockDetail.UniteStockId, (condiUtilise != null) ? condiUtilise.Volume : decimal.Zero, (condiUtilise != null) ? condiUtilise.Code : null, (embalUtilise != null) ? embalUtilise.QtColis : 0, (embalUtilise != null) ? embalUtilise.Code : null, out miseAJourQuantiteVolume);
			resultatATransmettre.Merge(miseAJourQuantiteVolume);
			// Centilisation is set only when the packaging exists. Otherwise the detail keeps
			// whatever default it has.
			if (condiUtilise != null)
			{
				mvtStockDetail.Centilisation = condiUtilise.Volume;
			}
			mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

			// The degree is copied only when the product has one.
			if (produit.Degre.HasValue)
			{
				mvtStockDetail.Degre = produit.Degre.Value;
			}

			mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);

			return resultatATransmettre;
		}

		/// <summary>
		/// Renvoie les MvtStockDetail représentant les entrées stock du condi remis en stock
		/// s'il existe
		/// </summary>
		/// <param name="mvtStockARenvoyer">MvtStock devant contenir les données</param>
		/// <param name="entiteATransformer">Entité de type Reconditionnement devant être transformée</param>
		/// <returns>Résultat de la transformation</returns>
		private static BusinessResult VersMvtStockDetail_RetourStock(MvtStock mvtStockARenvoyer, Reconditionnement entiteATransformer)
		{
			// Always succeeds. Nothing here is looked up or converted, so the returned result
			// carries no error.
			BusinessResult resultatATransmettre = new BusinessResult();

			// The origin's CondiId is used as the product of this entry, with lot
			// LotCondiEnStockId. The unit is forced to Quantite, so QuantiteRemiseEnStock counts
			// units. No volume, centilisation or degree is set.
			MvtStockDetail mvtStockDetail = new MvtStockDetail
			{
				DepotId = entiteATransformer.DepotId,
				SocieteId = entiteATransformer.SocieteId,
				EmplacementId = entiteATransformer.EmplacementId,
				ProduitId = entiteATransformer.ProduitOrigine.CondiId,
				LotId = entiteATransformer.LotCondiEnStockId,
				DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
				EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
				UniteStockId = StockCst.UniteStockCode.Quantite,
				Dt = entiteATransformer.Dt,
				DtSysteme = entiteATransformer.DtSysteme,
				Quantite = (double)entiteATransformer.QuantiteRemiseEnStock,
				MvtStockSensId = StockCst.MvtStockSensCode.Entree
			};

			mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
			return resultatATransmettre;
		}
		#endregion

		#region Renvoie le MvtComptaMat correspondant à l'opération effectuée par la mise en bouteilles ou le déconditionnement

		/// <summary>
		/// Renvoie le MvtComptaMat correspondant à l'opération effectuée par la mise en bouteilles ou le déconditionnement
		/// </summary>
		/// <param name="reconditionnementATransformer">Entité de type Reconditionnement devant être transformée</param>
		/// <param name="fournisseurDonnees">Source des données de persitance</param>
		/// <returns>MvtComptaMat correspondant</returns>
		public static BusinessResult<MvtComptaMat> VersMvtComptaMat(Reconditionnement reconditionnementATransformer, FournisseurReconditionnementMvtComptaMat fournisseurDonnees)
		{
			// Both arguments are rejected when null. The builders below dereference them and
			// several provider results without checks.
			Lanlavik.Requires.NotNull(reconditionnementATransformer, "reconditionnementATransformer");
			Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

			BusinessResult<MvtComptaMat> resultat = new BusinessResult<MvtComptaMat>();

			resultat.Value = new MvtComptaMat();
			// The header gets its own Guid, the operation date and the piece reference from the
			// provider.
			resultat.Value.Id = Guid.NewGuid();
			resultat.Value.DtReference = reconditionnementATransformer.Dt;
			resultat.Value.PieceReference = fournisseurDonnees.PieceReference;
			// The three builders run one after another with no IsSuccess guard. An error on the
			// origin does not prevent the destination and loss lines, and every error is merged
			// into resultat.
			BusinessResult mvtComptaMatDetailResult = VersMvtComptaMatDetail_RegistresProduitOrigine(resultat.Value, reconditionnementATransformer, fournisseurDonnees);
			resultat.Merge(mvtComptaMatDetailResult);
			mvtComptaMatDetailResult = VersMvtComptaMatDetail_RegistresProduitDestination(resultat.Value, reconditionnementATransformer, fournisseurDonnees);
			resultat.Merge(mvtComptaMatDetailResult);
			mvtComptaMatDetailResult = VersMvtComptaMatDetail_Pertes(resultat.Value, reconditionnementATransformer, fournisseurDonnees);
			resultat.Merge(mvtComptaMatDetailResult);
			return resultat;
		}

		/// <summary>
		/// Renvoie les MvtComptaMatDetail représentant les entrées et sorties par registre concernant le produit origine
		/// </summary>
		/// <param name="mvtComptaMatARenvoyer">MvtComptaMat devant contenir les données</param>
		/// <param name="reconditionnementATransformer">Entité de type Reconditionnement devant être transformée</param>
		/// <param name="fournisseurDonnees">Source des données de persitance</param>
		/// <returns>Résultat de la transformation</returns>
		private static BusinessResult VersMvtComptaMatDetail_RegistresProduitOrigine(MvtComptaMat mvtComptaMatARenvoyer, Reconditionnement reconditionnementATransformer, FournisseurReconditionnementMvtComptaMat fournisseurDonnees)
		{
			// Builds the cave-register exit of the origin product. It may also add a
			// distillery-register copy.
			BusinessResult resultatATransmettre = new BusinessResult();
			MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
			// The detail is attached first and filled in place. Any early return leaves it in
			// Details as far as it was filled.
			mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetail);
			Produit produit = fournisseurDonnees.ProduitUtilise(reconditionnementATransformer.ProduitOrigine.Id);
			if (produit == null)
			{
				resultatATransmettre.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, fournisseurDonnees.PieceReference);
				return resultatATransmettre;
			}
			FamArt famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);
			// The VinAlc is reached through the article family of the product. A null VinAlc gives
			// a null VinAlcId and a null appellation below.
			VinAlc vinAlc = fournisseurDonnees.VinAlcUtilise(famArt.VinAlcId);
			Conditionnement condi = fournisseurDonnees.CondiUtilise(reconditionnementATransformer.ProduitOrigine.CondiId);
			Lot lot = fournisseurDonnees.LotUtilise(reconditionnementATransformer.ProduitOrigine.LotId);
			Emballage embal;

			mvtComptaMatDetail.Id = Guid.NewGuid();
			mvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
			mvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreCave);
			mvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
			mvtComptaMatDetail.Dt = reconditionnementATransformer.Dt;
			// Unlike the stock line, detention and fiscal state are copied from the origin line.
			mvtComptaMatDetail.DetentionDroitId = reconditionnementATransformer.ProduitOrigine.DetentionDroitId;
			mvtComptaMatDetail.EtatFiscalLogeId = reconditionnementATransformer.ProduitOrigine.EtatFiscalId;
			mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.MvtFiscal);
			mvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MiseBoutCondi);
			mvtComptaMatDetail.VinAlcId = ((vinAlc != null) ? vinAlc.Id : new Guid?());
			mvtComptaMatDetail.ProduitId = produit.Id;
			mvtComptaMatDetail.Reference = produit.Code;
			// The quantity is first the real origin quantity, not the theoretical one used on the
			// stock side. It is replaced below when the product is not stocked by units.
			mvtComptaMatDetail.Quantite = Convert.ToDouble(reconditionnementATransformer.QuantiteReelleOrigine);
			mvtComptaMatDetail.Centilisation = condi.Volume;
			embal = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
			BusinessResult businessResultMiseAjourQuantiteOuVolume;
			// The volume comes from the real origin quantity in the origin line's stock unit, with
			// the packaging's volume and code. The packaging is dereferenced directly here.
			mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(reconditionnementATransformer.QuantiteReelleOrigine, reconditionnementATransformer.ProduitOrigine.UniteStockId, condi.Volume, condi.Code, (embal != null) ? embal.QtColis : 0, (embal != null) ? embal.Code : null, out businessResultMiseAjourQuantiteOuVolume);
			resultatATransmettre.Merge(businessResultMiseAjourQuantiteOuVolume);
			// A failed conversion stops here, before direction, degree and lot are set.
			if (!resultatATransmettre.IsSuccess)
			{
				return resultatATransmettre;
			}
			// When the product's stock unit is not Quantite (compared case-insensitively), the
			// quantity is recomputed from the volume in Quantite units. The register therefore
			// always holds a count of containers.
			if (!string.Equals(produit.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
			{
				mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, StockCst.UniteStockCode.Quantite, condi.Volume, condi.Code, (embal != null) ? embal.QtColis : 0, (embal != null) ? embal.Code : null, out businessResultMiseAjourQuantiteOuVolume);
				resultatATransmettre.Merge(businessResultMiseAjourQuantiteOuVolume);
				if (!resultatATransmettre.IsSuccess)
				{
					return resultatATransmettre;
				}
			}
			// The origin is recorded as an exit of the cave register.
			mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
			mvtComptaMatDetail.Degre = (double)produit.Degre;
			mvtComptaMatDetail.MillesimeId = reconditionnementATransformer.ProduitOrigine.MillesimeId;
			mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Classique);
			// The conditioning type is derived from the packaging by ProduitRules.
			mvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condi);
			// Without a lot, NrLot and TypeCommercialisation stay unset. With one, the lot's
			// commercialisation type, registration flag, number and bottling date go through
			// MvtComptaMatRules for the operation date.
			if (lot != null)
			{
				mvtComptaMatDetail.NrLot = lot.NrLot;

				BusinessResult<TypeCommercialisationEnum> businessResultDonnerTypeCommercialisationComptaMatRca = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation), lot.EstInscritComptaMatCommercialisation, lot.NrLot, lot.DtTirage, reconditionnementATransformer.Dt);
				resultatATransmettre.Merge(businessResultDonnerTypeCommercialisationComptaMatRca);
				// A rejected commercialisation type returns the error without assigning it.
				if (!resultatATransmettre.IsSuccess)
				{
					return resultatATransmettre;
				}
				mvtComptaMatDetail.TypeCommercialisation = businessResultDonnerTypeCommercialisationComptaMatRca.Value;
			}

			// The appellation (null without a VinAlc) and the provider's register flag decide
			// whether a distillery-register copy is needed.
			if (VinAlcRules.EstMiseBtDeconditConcerneRegistreCercle((vinAlc != null) ? vinAlc.InaoAppelationId : null, fournisseurDonnees.EstConcerneRegistreDeCave))
			{
				// The copy is taken only now, so it carries every field set above, including NrLot
				// and TypeCommercialisation.
				AlimenterRegistreESPourChampagne(mvtComptaMatDetail, mvtComptaMatARenvoyer);
			}

			return resultatATransmettre;
		}

		/// <summary>
		/// Renvoie les MvtComptaMatDetail représentant les entrées et sorties par registre concernant le produit destination
		/// </summary>
		/// <param name="mvtComptaMatARenvoyer">MvtComptaMat devant contenir les données</param>
		/// <param name="reconditionnementATransformer">Entité de type Reconditionnement devant être transformée</param>
		/// <param name="fournisseurDonnees">Source des données de persitance</param>
		/// <returns>Résultat de la transformation</returns>
		private static BusinessResult VersMvtComptaMatDetail_RegistresProduitDestination(MvtComptaMat mvtComptaMatARenvoyer, Reconditionnement reconditionnementATransformer, FournisseurReconditionnementMvtComptaMat fournisseurDonnees)
		{
			// Builds the cave-register entry of the destination product, with the same steps and
			// early returns as the origin builder.
			BusinessResult resultatATransmettre = new BusinessResult();
			MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
			// Attached before the product check, so an early return leaves the partly filled
			// detail in Details.
			mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetail);
			Produit produit = fournisseurDonnees.ProduitUtilise(reconditionnementATransformer.ProduitDestination.Id);
			if (produit == null)
			{
				resultatATransmettre.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, fournisseurDonnees.PieceReference);
				return resultatATransmettre;
			}
			FamArt famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);
			// The VinAlc is reached through the destination product's family. A null result gives
			// a null VinAlcId.
			VinAlc vinAlc = fournisseurDonnees.VinAlcUtilise(famArt.VinAlcId);
			Conditionnement condi = fournisseurDonnees.CondiUtilise(reconditionnementATransformer.ProduitDestination.CondiId);
			Lot lot = fournisseurDonnees.LotUtilise(reconditionnementATransformer.ProduitDestination.LotId);
			Emballage embal;

			mvtComptaMatDetail.Id = Guid.NewGuid();
			mvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
			mvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreCave);
			mvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
			mvtComptaMatDetail.Dt = reconditionnementATransformer.Dt;
			mvtComptaMatDetail.DetentionDroitId = reconditionnementATransformer.ProduitDestination.DetentionDroitId;
			// The fiscal state is fixed to Aucun, while detention is copied from the destination
			// line.
			mvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
			mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.MvtFiscal);
			mvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MiseBoutCondi);
			mvtComptaMatDetail.VinAlcId = ((vinAlc != null) ? vinAlc.Id : new Guid?());
			mvtComptaMatDetail.ProduitId = produit.Id;
			mvtComptaMatDetail.Reference = produit.Code;
			// The quantity starts as QuantiteDestination. It is recomputed in Quantite units below
			// when the product is stocked otherwise.
			mvtComptaMatDetail.Quantite = Convert.ToDouble(reconditionnementATransformer.QuantiteDestination);
			mvtComptaMatDetail.Centilisation = condi.Volume;
			embal = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
			BusinessResult businessResultMiseAjourQuantiteOuVolume;
			// The volume uses the destination line's stock unit and the destination packaging's
			// volume and code.
			mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(reconditionnementATransformer.QuantiteDestination, reconditionnementATransformer.ProduitDestination.UniteStockId, condi.Volume, condi.Code, (embal != null) ? embal.QtColis : 0, (embal != null) ? embal.Code : null, out businessResultMiseAjourQuantiteOuVolume);
			resultatATransmettre.Merge(businessResultMiseAjourQuantiteOuVolume);
			if (!resultatATransmettre.IsSuccess)
			{
				return resultatATransmettre;
			}
			// The case-insensitive unit test has the same purpose as on the origin side: the
			// register line ends up as a count of containers.
			if (!string.Equals(produit.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
			{
				mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, StockCst.UniteStockCode.Quantite, condi.Volume, condi.Code, (embal != null) ? embal.QtColis : 0, (embal != null) ? embal.Code : null, out businessResultMiseAjourQuantiteOuVolume);
				resultatATransmettre.Merge(businessResultMiseAjourQuantiteOuVolume);
				if (!resultatATransmettre.IsSuccess)
				{
					return resultatATransmettre;
				}
			}
			// The destination is recorded as an entry of the cave register.
			mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
			mvtComptaMatDetail.Degre = (double)produit.Degre;
			// The vintage is read from ProduitOrigine, so both register lines carry the origin's
			// vintage.
			mvtComptaMatDetail.MillesimeId = reconditionnementATransformer.ProduitOrigine.MillesimeId;
			mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Classique);
			mvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condi);
			// The lot handling matches the origin side. A rejected commercialisation type returns
			// the error before assignment.
			if (lot != null)
			{
				mvtComptaMatDetail.NrLot = lot.NrLot;

				BusinessResult<TypeCommercialisationEnum> businessResultDonnerTypeCommercialisationComptaMatRca = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation), lot.EstInscritComptaMatCommercialisation, lot.NrLot, lot.DtTirage, reconditionnementATransformer.Dt);
				resultatATransmettre.Merge(businessResultDonnerTypeCommercialisationComptaMatRca);
				if (!resultatATransmettre.IsSuccess)
				{
					return resultatATransmettre;
				}
				mvtComptaMatDetail.TypeCommercialisation = businessResultDonnerTypeCommercialisationComptaMatRca.Value;
			}

			// The same rule as the origin decides the distillery-register copy, here with the
			// destination's appellation.
			if (VinAlcRules.EstMiseBtDeconditConcerneRegistreCercle((vinAlc != null) ? vinAlc.InaoAppelationId : null, fournisseurDonnees.EstConcerneRegistreDeCave))
			{
				AlimenterRegistreESPourChampagne(mvtComptaMatDetail, mvtComptaMatARenvoyer);
			}

			return resultatATransmettre;
		}

		/// <summary>
		/// Renvoie le MvtComptaMatDetail représentant les pertes
		/// </summary>
		/// <param name="mvtComptaMatARenvoyer">MvtComptaMat devant contenir les données</param>
		/// <param name="reconditionnementATransformer">Entité de type Reconditionnement devant être transformée</param>
		/// <param name="fournisseurDonnees">Source des données de persitance</param>
		/// <returns>Résultat de la transformation</returns>
		private static BusinessResult VersMvtComptaMatDetail_Pertes(MvtComptaMat mvtComptaMatARenvoyer, Reconditionnement reconditionnementATransformer, FournisseurReconditionnementMvtComptaMat fournisseurDonnees)
		{
			// Builds the loss line of the accounting movement. It adds nothing unless there is a
			// loss to record.
			BusinessResult resultatATransmettre = new BusinessResult();

			// A line is built only for a non-zero loss (negative included) when the fiscal
			// warehouse and regional parameters do not say NonInscrit. Otherwise the result is an
			// empty success and Details is unchanged.
			if (reconditionnementATransformer.QuantitePerdueOrigine != 0 && EntrFiscRules.InscriptionPertesComptaMat(fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.ParamRegion) != ParametreCst.InscrPertesComptaMatEnum.NonInscrit)
			{
				Produit produit = fournisseurDonnees.ProduitUtilise(reconditionnementATransformer.ProduitOrigine.Id);
				// The product check comes before the detail is created, so here a missing product
				// leaves no line behind.
				if (produit == null)
				{
					resultatATransmettre.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, fournisseurDonnees.PieceReference);
					return resultatATransmettre;
				}
				FamArt famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);
				VinAlc vinAlc = fournisseurDonnees.VinAlcUtilise(famArt.VinAlcId);
				// The packaging comes from the product card's CondiProduitId, not from the origin
				// line.
				Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
				// The lot is looked up from ProduitDestination.LotId, and only its number is
				// copied.
				Lot lot = fournisseurDonnees.LotUtilise(reconditionnementATransformer.ProduitDestination.LotId);
				MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
				mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetail);
				mvtComptaMatDetail.Id = Guid.NewGuid();
				mvtComptaMatDetail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
				mvtComptaMatDetail.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id;
				mvtComptaMatDetail.Dt = reconditionnementATransformer.Dt;
				// Losses go straight to the distillery register with nature PerteProduit, not to
				// the cave register.
				mvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreDistillerie);
				mvtComptaMatDetail.DetentionDroitId = reconditionnementATransformer.ProduitOrigine.DetentionDroitId;
				mvtComptaMatDetail.EtatFiscalLogeId = reconditionnementATransformer.ProduitOrigine.EtatFiscalId;
				mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.MvtFiscal);
				mvtComptaMatDetail.MvtComptaMatNatureId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.PerteProduit);
				// VinAlc is dereferenced without the null fallback used by the register builders.
				mvtComptaMatDetail.VinAlcId = vinAlc.Id;
				mvtComptaMatDetail.ProduitId = reconditionnementATransformer.ProduitOrigine.Id;
				mvtComptaMatDetail.Reference = produit.Code;
				mvtComptaMatDetail.Quantite = Convert.ToDouble(reconditionnementATransformer.QuantitePerdueOrigine);
				// The centilisation is fixed at one. The volume below still uses the packaging's
				// real volume.
				mvtComptaMatDetail.Centilisation = decimal.One;
				Emballage embalUtilise = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
				BusinessResult businessResultMiseAjourQuantiteOuVolume;
				// The volume comes from the lost quantity in the product card's stock unit. Unlike
				// the register lines, the quantity is not converted back to units.
				mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(reconditionnementATransformer.QuantitePerdueOrigine, produit.UniteStockId, condiUtilise.Volume, condiUtilise.Code, (embalUtilise != null) ? embalUtilise.QtColis : 0, (embalUtilise != null) ? embalUtilise.Code : null, out businessResultMiseAjourQuantiteOuVolume);
				resultatATransmettre.Merge(businessResultMiseAjourQuantiteOuVolume);
				// A failed conversion returns with the detail already attached but with no
				// direction, degree or lot.
				if (!resultatATransmettre.IsSuccess)
				{
					return resultatATransmettre;
				}
				mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
				mvtComptaMatDetail.Degre = (double)produit.Degre;
				mvtComptaMatDetail.MillesimeId = reconditionnementATransformer.ProduitOrigine.MillesimeId;
				// Container type Entreprise and conditioning Bouteille are fixed, whatever the
				// packaging.
				mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Entreprise);
				mvtComptaMatDetail.TypeConditionnementId = TypeConditionnementEnum.Bouteille;
				if (lot != null)
				{
					mvtComptaMatDetail.NrLot = lot.NrLot;
				}
			}
			return resultatATransmettre;
		}
		#endregion

		#region AlimenterRegistreESPourChampagne

		/// <summary>
		/// Si la mise en bouteille/déconditionnement concerne le CHAMPAGNE, cette méthode va alimenter le registre E.S du MvtComptaMat concerné en rajoutant une ligne sortie dans le registre E.S 
		/// </summary>
		/// <param name="mvtComptaMatDetail">MvtComptaMatDetail contenant les informations actuelles</param>
		/// <param name="mvtComptaMatARenvoyer">MvtComptaMat devant être complétée avec le détail créé</param>
		private static void AlimenterRegistreESPourChampagne(MvtComptaMatDetail mvtComptaMatDetail, MvtComptaMat mvtComptaMatARenvoyer)
		{
			// A deep copy is taken so that changes to the copy leave the cave-register line
			// untouched. It gets a fresh Id so the two details stay distinct, and only the
			// register changes, to the distillery register. It is appended after the original.
			MvtComptaMatDetail mvtComptaMatDetailESForChampagne = CloneableManager.DeepCopy(mvtComptaMatDetail);
			mvtComptaMatDetailESForChampagne.Id = Guid.NewGuid();
			mvtComptaMatDetailESForChampagne.RegistreId = EnumHelper.GetDataValue(ParametreCst.Registre.RegistreDistillerie);
			mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailESForChampagne);
		}
		#endregion
		#endregion
	}
}
