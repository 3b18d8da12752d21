using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Static holder for nested enums, which are referenced as ProduitListeCst.X.
	/// </summary>
	public static class ProduitListeCst
	{
		/// <summary>
		/// With [DataContract] on an enum, DataContractSerializer only serializes members marked
		/// [EnumMember], so a new member needs the attribute too.
		/// </summary>
		[DataContract]
		public enum ProduitListeModeChargementEnum
		{
			[EnumMember]
			TousLesProduits,
			[EnumMember]
			ProduitsEnStock,
			// No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
			[EnumMember] AvecDepotEtatFiscal,
			[EnumMember] AvecDepotSocieteEtatFiscal,
			[EnumMember] ChargementListeProduit,
			[EnumMember] ChargementListeStock,
			[EnumMember] Completee,
			[EnumMember] Simple,
		}
		[DataContract]
		public enum ProduitInfosChargementEnum
		{
			[EnumMember]
			InfoProduitSansStock,
			[EnumMember]
			InfosProduitEtStock,
			// No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
			[EnumMember] AucunesInfosSuppl,
			[EnumMember] Etendu,
			[EnumMember] Identifiant,
		}
		[DataContract]
		public enum ProduitListeVentilation
		{
			/// <summary>
			/// Single member, value 0, which is also the default.
			/// </summary>
			[EnumMember]
			DetentionDroitEmplacementEtLotsConfondus,
			// No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
			[EnumMember] AucuneVentilation,
		}
		[DataContract]
		public enum FiltreConditionnementVrac
		{
			[EnumMember]
			PasDeFiltre,
			[EnumMember]
			VracUniquement,
			// No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
			[EnumMember] AfficherseulementProduitVrac,
		    // named by callers; no file shows its code
		    Tous,
		    Vrac,
		    // named by the contract-work entry (015); no file shows its code: the next free value
		    Rectificacion = 5,
		}
		[DataContract]
		public enum ContenantLogeVrac
		{
			[EnumMember]
			Vrac,
			[EnumMember]
			Loge,
			// No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
			[EnumMember] LogeSeulement,
			[EnumMember] NonLogeSeulement,
			// named by the cellar register sales entry (015); no file shows its code: the next free value
			Indifferent = 4,
		}

		/// <summary>
		/// PasDeFiltre is 1, not 0, so default(FiltreFamille) is 0 and matches no named member. The
		/// flags combine, e.g. AssocieAUneFamilleVinAlc | AssocieAUneFamilleVinAlcEffervescent = 2
		/// + 8 = 10.
		/// </summary>
		[System.Flags]
		[DataContract]
		public enum FiltreFamille
		{
			[EnumMember]
			PasDeFiltre = 1,
			[EnumMember]
			AssocieAUneFamilleVinAlc = (1 << 1),
			[EnumMember]
			AssocieAUneFamilleAutreArticle = (1 << 2),
			[EnumMember]
			AssocieAUneFamilleVinAlcEffervescent = (1 << 3),
			// No file shows its code.
			[EnumMember]
			Actif = (1 << 4),
			// No file shows the codes of the members below: their names stand as their codes.
			[EnumMember] Avec,
			[EnumMember] ParContexte,
			[EnumMember] ParPropriete,
			[EnumMember] SansProduitsUtilises,
			[EnumMember] Woin,
			// No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
			[EnumMember] Boissons,
			[EnumMember] NePasTrierSurLesTypesFamille,
			[EnumMember] NonBoissons,
			[EnumMember] VIN,
			[EnumMember] VinAlcEffervescentAvecAssocie,
		    // named by callers; no file shows its code
		    AvecFamilleGereEnBtl = 32,
		    FabriquePropre = 64,
		    comptematiere = 128,
		    // named by the oenological-product movement entry (015); no file shows its code
		    FamilleMonoValideAvecFamilleProprietesCrd = 256,
		    // named by the unbottling and loss entries (015); no file shows their codes (the next free bits)
		    ConditionnableOuProduitEnBarrique = 512, PiedLibre = 1024, Etabli = 2048, Produit = 4096,
		    // named by the re-entry (015: products with a family); no file shows its code (the next free bit)
		    AFamille = 8192,
		    // named by the sugar melt entry (015: the bottle families); no file shows its code (the next free bit)
		    Bouteille = 16384,
		    // named by the blend entry (015: its obtained product's families); no file shows its code: the next free bit
		    Filtre = 32768,
		    // named by the chaptalisation entry (015: every family); no file shows its code: the next free bit
		    Tous = 65536,
		    // named by the declassification entry (015: the families the other side excludes); no file shows its code: the next free bit
		    Exclure = 131072,
		    // named by the DRM help print (015's AideDRMAvanceeModule / ImpressionAideDRMDematUIView); no file shows its code (the next free flag)
		    [EnumMember] AvecFamille = 262144,
			// Appended: named by the repackaging entry (015); no file shows their values: the next free ones.
			Reconditionnement = 524288,
		    // named by the contract-work entry (015); no file shows their codes: the next free bits
		    CommerciableCapsuleProduitEnfant = 2097152, Rectificacion = 4194304,
		    // named by the miscellaneous movements entry (015); no file shows its code: the next free bit
		    FiltreFamPdtOenoCpt = 1048576,
		    // named by the tank movement entry (015: the wine families); no file shows its code: the next free bit
		    FamilleVin = 8388608,
		    // named by the bottling screen (015: the wine or alcohol to bottle, bulk, premium or fine product); no file shows its code: the next free bit
		    VinAlcoolEtVracOuProduitPremiumFriand = 16777216,
		    // named by the customer works filter (015: the leaf families of its product lookup); no file shows its code: the next free bit
		    Feuille = 33554432,
		}
		/// <summary>
		/// Same layout as FiltreFamille: PasDeFiltre is 1, and the zero default matches no member.
		/// </summary>
		[DataContract]
		[System.Flags]
		public enum FiltreTypeConditionnement
		{
			[EnumMember]
			PasDeFiltre = 1,
			[EnumMember]
			AvecConditionnement = (1 << 1),
			[EnumMember]
			SansConditionnement = (1 << 2),
			// No file shows its code.
			[EnumMember]
			Actif = (1 << 3),
			// No file shows the codes of the members below: their names stand as their codes.
			[EnumMember] Article,
			[EnumMember] Conditionnement,
			// No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
			[EnumMember] Aucun,
		    // named by callers; no file shows its code
		    AchatSucre = 16,
		    AvecBadgeCodeBarre = 32,
		    Loge = 64,
		    SANS_TIRE_BOUCHE = 128,
		    TIRE_BOUCHE = 256,
		    // named by the unbottling and loss entries (015); no file shows their codes (the next free bits)
		    TypesSansConditionnements = 512, SansLot = 1024, AvecLot = 2048,
		    // named by the chaptalisation entry (015: every packaging); no file shows its code: the next free bit
		    Toutes_Inscriptions = 4096,
		    // named by the declassification entry (015: the packagings the other side excludes); no file shows its code: the next free bit
		    Exclure = 8192,
		    // named by the DRM help print (015's AideDRMAvanceeModule / ImpressionAideDRMDematUIView); no file shows its code (the next free flag)
		    [EnumMember] SansColisage = 16384,
			// Appended: named by the repackaging entry (015); no file shows their values: the next free ones.
			BouteilleBlocVide = 32768,
		    // named by the contract-work entry (015); no file shows its code: the next free bit
		    Rectificacion = 65536,
		    // named by the tank movement entry (015: the used product's generic packagings, the obtained product's specific ones); no file shows their codes: the next free bits
		    FiltreGenerique = 131072, FiltreSpecifique = 262144,
		    // named by the customer works filter (015: the main trade packaging of its product lookup); no file shows its code: the next free bit
		    TC_PRINCIPAL_NEGOCE = 524288,
		}

		/// <summary>
		/// One bit per type, from 1 &lt;&lt; 0 up to 1 &lt;&lt; 21 = 2097152, e.g. Commercial |
		/// ProduitOeno = 1 + 131072 = 131073.
		/// </summary>
		[System.Flags]
		[DataContract]
		public enum TypeProduitListeEnum
		{
			[EnumMember]
			Commercial = 1,
			[EnumMember]
			VracFamilleOuNonLoge = (1 << 1),
			[EnumMember]
			Commercialisable = (1 << 2),
			/// <summary>
			/// Type : Produit Dérivé R
			/// </summary>
			[EnumMember]
			ProduitDerive = (1 << 3),
			/// <summary>
			/// Type : cuvée (et pas sans entretien)
			/// </summary>
			[EnumMember]
			ProduitCuve = (1 << 4),
			/// <summary>
			/// Type : cuvée sans ET
			/// </summary>
			[EnumMember]
			ProduitCuveSansEntretien = (1 << 5),
			/// <summary>
			/// Type : Produit additionnel OU Produit Dérivé Mout
			/// </summary>
			[EnumMember]
			ProduitAdditionnel = (1 << 6),
			/// <summary>
			/// Type : Produit additionnel OU Produit Dérivé MCR
			/// </summary>
			[EnumMember]
			ProduitAdditionnelEtDeriveMcr = (1 << 7),
			/// <summary>
			/// (TYPE = C) et (Structure carcasse <> 0)
			/// </summary>
			[EnumMember]
			ArticleCompose = (1 << 8),
			/// <summary>
			/// Type : Matière Sèche (pas MS sucre)
			/// </summary>
			[EnumMember]
			ProduitMatiereSeche = (1 << 9),
			/// <summary>
			/// Type : Produit additionnel OU Produit Dérivé Liqueur EXPEDITION
			/// </summary>
			[EnumMember]
			ProduitAdditionnelEtDeriveSucre = (1 << 10),
			/// <summary>
			/// Type : Liqueur TIRAGE
			/// </summary>
			[EnumMember]
			ProduitDeriveLiqueurTirage = (1 << 11),
			/// <summary>
			/// Type : Liqueur CHAPTALISATION
			/// </summary>
			[EnumMember]
			ProduitDeriveLiqueurChaptalisation = (1 << 12),
			/// <summary>
			/// Type : Liqueur EXPEDITION
			/// </summary>
			[EnumMember]
			ProduitDeriveLiqueurExpedition = (1 << 13),
			/// <summary>
			/// Type : Dérivé MCR
			/// </summary>
			[EnumMember]
			ProduitDeriveMCR = (1 << 14),
			/// <summary>
			/// Type : Dérivé BVD ou Dérivé Lies
			/// </summary>
			[EnumMember]
			ProduitDeriveBVDEtLies = (1 << 15),
			/// <summary>
			/// Type : Produit Dérivé REBECHES OU Produit Dérivé MOUT
			/// </summary>
			[EnumMember]
			ProduitDeriveMoutETRebeches = (1 << 16),
			/// <summary>
			/// Produit oenologique (forcément un vinAlc)
			/// </summary>
			[EnumMember]
			ProduitOeno = (1 << 17),
			/// <summary>
			/// Type : Commentaire ligne OU Commentaire pied
			/// </summary>
			[EnumMember]
			CommentaireLigneEtPied = (1 << 18),
			/// <summary>
			/// Type : Produit Dérivé MOUT
			/// </summary>
			[EnumMember]
			ProduitDeriveMout = (1 << 19),
			/// <summary>
			/// (TYPE = D) et (Structure cercle <> 0)
			/// </summary>
			[EnumMember]
			ProduitCercle = (1 << 20),
			/// <summary>
			/// (TYPE = V) ou ( (TYPE = R) et (produit BVD) )
			/// </summary>
			[EnumMember]
			ProduitVinAlcoolOuDeriveBVD = (1 << 21),
			// Appended: no file shows the flag values of the four members below (StockRules reads them).
			[EnumMember]
			Negoce = (1 << 22),
			[EnumMember]
			Vracs = (1 << 23),
			[EnumMember]
			Elabores = (1 << 24),
			[EnumMember]
			Condis = (1 << 25),
			// Appended: no file shows the flag values of the three members below (ChaptalisationRules reads them).
			[EnumMember]
			PoliceFromFamille = (1 << 26),
			[EnumMember]
			PoliceTIV = (1 << 27),
			[EnumMember]
			PoliceFiltreTypeProduitSucre = (1 << 28),
			// No file shows the codes of the members below: their names stand as their codes.
			[EnumMember] ArticleProduct,
			[EnumMember] Liqueur,
			[EnumMember] ProduitFini,
			[EnumMember] ProduitFiniHorsPdtUtilises,
			[EnumMember] ProduitNonMCR,
			[EnumMember] ProduitsVinicolesLogesCuve,
			[EnumMember] ProduitsVinicolesNonLoges,
			[EnumMember] ProduitsVinicolesNonLogesContexteCOM,
			[EnumMember] ProduitsVinicolesNonLogesContexteERP,
			[EnumMember] ReferenceInterne,
			[EnumMember] SansProduitsUtilisesNiLiqueurs,
			[EnumMember] StockConso,
			[EnumMember] StockVente,
			// No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
			[EnumMember] BouteilleVin,
			[EnumMember] CommentaireVente,
			[EnumMember] CommercialisableFiltre,
			[EnumMember] CommmercialFiltre,
			[EnumMember] CompatibleAvecCuve,
			[EnumMember] CompatibleAvecCuveSansEntretien,
			[EnumMember] CompatibleAvecProduitVrac,
			[EnumMember] CuveFiltre,
			[EnumMember] CuveSansEntretienFiltre,
			[EnumMember] ExcluLies,
			[EnumMember] MCR,
			[EnumMember] PdtArticleCompose,
			[EnumMember] PdtBlancDeVendangeDouce,
			[EnumMember] PdtCommentaireLigneEtCommentairePied,
			[EnumMember] PdtCommercialisable,
			[EnumMember] PdtCommercialisableSeulement,
			[EnumMember] PdtDerive,
			[EnumMember] PdtDeriveAdditionnelMCR,
			[EnumMember] PdtDeriveAdditionnelSucre,
			[EnumMember] PdtLiqueurChaptalisation,
			[EnumMember] PdtLiqueurExpedition,
			[EnumMember] PdtMCR,
			[EnumMember] PdtMCRBouillisLie,
			[EnumMember] PdtMatiereSeche,
			[EnumMember] PdtMoutBouillis,
			[EnumMember] PdtMoutSingulierRebeche,
			[EnumMember] PdtOeno,
			[EnumMember] ProduitDrive,
			[EnumMember] ProduitDriveBaseEffervesecent,
			[EnumMember] ProduitLiees,
			[EnumMember] ProduitLiquideur,
			[EnumMember] ProduitLiquideurBlanc,
			[EnumMember] ProduitLiquideurChampagne,
			[EnumMember] ProduitPoirees,
			[EnumMember] ProduitPoireesVinAlcool,
			[EnumMember] SucreAjoutPasCorrigerAcidite,
			[EnumMember] TypeProduitMetierSeche,
			[EnumMember] TypeProduitOeno,
			[EnumMember] TypeProduitVrac,
			[EnumMember] VinCommercialisable,
			// No file shows the codes of the members below (ProduitUIService reads them): their names stand as their codes.
			[EnumMember] ArticlePrestationService,
			[EnumMember] Champagne,
			[EnumMember] EnteteFactureVente,
			[EnumMember] FraisPort,
			[EnumMember] NonBezirgianne,
			[EnumMember] NonBezirgianneCuvee,
			[EnumMember] Package,
			[EnumMember] ProduitAnnexeNT,
			[EnumMember] ProduitAnnexeStock,
			[EnumMember] ProduitCuverieOenologique,
			[EnumMember] SucreMCRffeCuveeEtPdtDerive,
		    // named by callers; no file shows its code
		    AvecNomenclature,
		    AvecTVAVenteComplement,
		    Commentaire,
		    Commentaires_Italie,
		    Isavigne,
		    PRODUITS_SIMPLES,
		    PRODUITS_TIRE_BOUCHE,
		    PourListesGestion,
		    SansFiltreTransactionnelEtMvt,
		    TermineAcheminement,
		    TermineStock,
		    // named by the oenological-product movement entry (015); no file shows its code
		    ProduitStockableEtProduitFini,
		    // named by callers (the simplified stock print's product lookup, by software); no file shows its code
		    Cuverie, Vinificateur, VitiGC, Saisie,
		    // named by the unbottling and loss entries (015); no file shows their codes
		    ProduitStockVrac, Condi, PalBouteilles, Vrac, VracIP, Cuve,
		    // named by the re-entry (015: the products that can leave stock); no file shows its code: the next free value
		    Sortie = 268435543,
		    // named by the sugar melt entry (015: the products kept in stock); no file shows its code: the next free value
		    ProduitStock = 268435544,
		    // named by the connector's reception summary (its product lookup); no file shows its code: the next free bit
		    CodePch = (1 << 29),
		    // named by the blend entry (015: the products of its lines, and its obtained product); no file shows their codes: the next free values
		    StockCoupage = 536870913, ProduitNonStockageServiceEtCollection = 536870914,
		    // named by the declassification entry (015: saleable, wine/alcohol and derived products); no file shows their codes: aliases of the members of those names
		    COMMERCIALISABLE = Commercialisable, VINALC = ProduitVinAlcoolOuDeriveBVD, DERIVE = ProduitDerive,
		    // named by the family tasting entry (015); no file shows their codes: the next free values
		    PRODUIT_CHAIS = 536870915, PRODUIT_VIN_VRAC = 536870916,
		    // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its code (the next free flag)
		    Tout = 1073741824,
		    // the names the DRM help print (015's AideDRMAvanceeModule, ImpressionAideDRMDematUIView) gives the lists of all products and of the products kept in stock; no int flag is left for them
		    ToutCharger = Tout,
		    ModuleStocks = ProduitStock,
			// Appended: named by the repackaging entry (015); no file shows their values: the next free ones.
			ProduitCommercialisation = 536870917,
		    // named by the contract-work entry (015); no file shows their codes: the next free values
		    VinAlcoolCommerciableCapsuleProduitDerive = 1073741825, SaisiTravailAFaconPrestationTiers = 536870918,
		    // named by the miscellaneous movements entry (015); no file shows their codes: the next free values
		    VRC_CPT_BOX_ACT_INACT = 536870919, PDT_OENO_CPT_ACTIF = 536870920, COMMERCIALISABLE_ERP_CPT_INACT_ACT = 536870921, COMMERCIALISABLE_CPT_ACTIF = 536870922,
		    // named by the fortification entry (015: the must lookup); no file shows its code: the next free value
		    Produit = 536870923,
		    // named by the bottling screen (015: the stock of products with a barcode in the inventory); no file shows its code: the next free value
		    StockAvecCodeBarreDansInventaire = 536870926,
		    // named by the manufacturing entry (015: the raw materials other than the products made, in the wine software; the finished products otherwise); no file shows their codes: the next free values
		    MATIERE_EX_PRODUIT_FABRIQUE = 536870924, PRODUIT_FINI = 536870925,
		    // named by the tank movement entry and the advanced stock print (015: the tank products; all but the SQP products, with or without the ERP ones); no file shows their codes: the next free values
		    Cuvee = 536870927, _ChampTousSauf_SQPouERP = 536870928, _ChampTousSauf_SQP = 536870929,
		    // named by the tank movement entry (015: the obtained products of a bulk wine used, outside the tank products); no file shows its code: the next free value
		    Divers = 536870930,
		    // named by the disgorging entry (015: its destination's packagings, its liqueur and MCR products, its bottled tank wines); no file shows their codes: the next free values
		    Conditionnement = 536870931, ProduitDegorgLiqueur = 536870932, ProduitMCR = 536870933, CuvTueEnBouteille = 536870934,
		    // named by the till ticket (the products its lookup offers: those available at the till); no file shows its code: the next free value
		    DisponibleTPV = 536870935,
		    // named by the customer works filter (015: the manufacturing orders and the products of its product lookup); no file shows their codes: the next free values
		    Mo = 536870936, Prd = 536870937,
		}
	}

	/// <summary>
	/// These bits differ from TypeProduitListeEnum (ProduitDerive is 1 &lt;&lt; 2 here and 1
	/// &lt;&lt; 3 there), so a value cannot be cast from one enum to the other.
	/// </summary>
	[System.Flags]
	public enum TypeProduitEnum
	{
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.V", "V")]
		Vrac = 1,
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.COM", "COM")]
		Commecrialisable = (1 << 1),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.R", "R")]
		ProduitDerive = (1 << 2),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.EMBAL", "EMBAL")]
		Emballage = (1 << 3),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.CONDI", "CONDI")]
		Conditionnement = (1 << 4),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.CAPSU", "CAPSU")]
		Capsule = (1 << 5),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.PALET", "PALET")]
		Palette = (1 << 6),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.NCOM", "NCOM")]
		NonCommercialisable = (1 << 7),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.PALSD", "PALSD")]
		PaletteStandard = (1 << 8),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.COLCO", "COLCO")]
		ColisCompose = (1 << 9),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.OENO", "OENO")]
		ProduitOenologique = (1 << 10),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.ENTRE", "ENTRE")]
		ProduitEntretien = (1 << 11),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.BARRI", "BARRI")]
		ModeleBarrique = (1 << 12),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.L", "L")]
		LigneCommentaire = (1 << 13),
		[EnumValueDescriptionAttribute("GestionCom.Produits.TypeProduit.MSECH", "MSECH")]
		MatiereSeche = (1 << 14),
	    // named by callers; no file shows its code
	    Commentaire = 32768,
	    Service = 65536,
	    Stockable = 131072,
	}

	/// <summary>
	/// Not flags: explicit values 0 to 4, with None, 0, as the default.
	/// </summary>
	public enum TypeZoneLibreArticleEnum
	{
		None = 0,
		Liste = 1,
		Alpha = 2,
		Num = 3,
		Date = 4,
		// named by the connector's product-property lookup (free properties, custom entry points, price regimes, yes/no comments); no file shows their values
		Propriete = 5,
		PointEntreePersonnalisable = 6,
		RegimeDePrix = 7,
		CommentaireBoolean = 8
	}
}
