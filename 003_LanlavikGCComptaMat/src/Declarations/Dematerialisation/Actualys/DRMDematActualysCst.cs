using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
	/// <summary>
	/// Cette liste de constantes représente les différents formats que peuvent prendre les éléments inclus dans le fichier CSV d'import des projets.
	/// </summary>
	public static class DRMDematActualysCst
	{
		#region Méthodes

		/// <summary>
		/// Retourne la liste ordonnée des colonnes du fichier Actuadrm.
		/// </summary>
		/// <returns>Un tableau contenant la listes des colonnes du fichier ActuaDRM.</returns>
		public static string[] DonnerColonnesFichier()
		{
			// Gives back the shared static array and not a copy, so a caller that writes into it
			// changes the columns for every later use.
			return _colonnesFichier;
		}
		#endregion
		#region Champs privés
		/// <summary>
		/// Tableau contenant les différentes colonnes du fichier csv ActuaDRM
		/// </summary>
		private static readonly string[] _colonnesFichier = new[] 
			{
				"#1- TYPE", 
				"2- PERIODE",
				"3- IDENTIFIANT", // numero de CVI ou de Siret
				"4- ACCISE",
				"5- CERTIFICATION / TYPE PRODUIT",
				"6- GENRE / COULEUR CAPSULE",
				"7- APPELLATION / CENTILITRAGE",
				"8- MENTION",
				"9- LIEU",
				"10- COULEUR", 
				"11- CEPAGE",
				"12- COMPLEMENT",
				"13- LIBELLE",
				"14- TYPE DRM",
				"15- CATEGORIE MOUVEMENT / TYPE DOCUMENT",
				"16- TYPE MOUVEMENT",
				"17- VOLUME / QUANTITE",
				"18- PAYS EXPORT / DATE NON APUREMENT",
				"19- NUMERO CONTRAT / NUMERO ACCISE DESTINATAIRE NON APUREMENT",
				"20- NUMERO DOCUMENT ACCOMPAGNEMENT",
				"21- PRIX CONTRAT",
				"22- ACCISES ACHETEUR",
				"23- NOM ACHETEUR"
			};
		#endregion

		#region Sous-classes
		/// <summary>
		/// Définit les unités de volume utilisées dans le fichier.
		/// </summary>
		public static class UniteVolume
		{
			/// <summary>
			/// Lower-case unit codes; any comparison with file text must treat case the same way
			/// these values are written.
			/// </summary>
			public static readonly string Litre = "l";
			public static readonly string Centilitre = "cl";
		}

		/// <summary>
		/// Définit les types de ligne utilisées dans la 1ère colonne du fichier CSV.
		/// </summary>
		public static class TypeLigne
		{
			/// <summary>
			/// Values expected in column 1.
			/// </summary>
			public static readonly string Cave = "CAVE";
			public static readonly string CRD = "CRD";
			public static readonly string Annexe = "ANNEXE";
		}

		/// <summary>
		/// Définit les différents types de documents pris en compte par l'outil (colonne 14 du fichier).
		/// </summary>
		public static class TypeDRM
		{
			/// <summary>
			/// Column 14 values mix accents and case, such as "Acquitté" next to "collective
			/// acquitte". Exact comparisons must keep these spellings as they stand.
			/// </summary>
			public static readonly string Suspendu = "suspendu";
			public static readonly string Acquitte = "Acquitté";
			public static readonly string Personnalisees = "personnalise";
			public static readonly string BanaliseesAutres = "collective suspendu";
			public static readonly string BanaliseesAchat = "collective acquitte";
		}

		/// <summary>
		/// Définit les couleurs de capsules possibles (colonne 6 du fichier).
		/// </summary>
		public static class CouleurCapsule
		{
			/// <summary>
			/// Column 6 holds a capsule colour; the same column also carries the fiscal categories
			/// below.
			/// </summary>
			public static readonly string Vert = "VERT";
			public static readonly string Bleu = "BLEU";
			public static readonly string LieDeVin = "LIEDEVIN";
			public static readonly string Orange = "ORANGE";
			public static readonly string Jaune = "JAUNE";
			public static readonly string Rouge = "ROUGE";
			public static readonly string Gris = "GRIS";
			public static readonly string Blanc = "BLANC";
		}

		/// <summary>
		/// Définit la catégorie fiscale possible pour les capsules (colonne 6 du fichier).
		/// </summary>
		public static class CategorieFiscaleCapsule
		{
			/// <summary>
			/// Upper-case codes, such as "TRANQ", that share column 6 with the capsule colours.
			/// </summary>
			public static readonly string Mousseux = "MOUSSEUX";
			public static readonly string Tranquille = "TRANQ";
			public static readonly string Pi = "PI";
			public static readonly string CognacArmagnac = "COGNAC-ARMAGNAC";
			public static readonly string Alcools = "ALCOOLS";
		}

		/// <summary>
		/// Définit les catégories de mouvement possibles (colonne 15 du fichier).
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]
		public static class CategorieMvt
		{
			/// <summary>
			/// Column 15 carries either these movement categories or the document types below, so
			/// the two sets must not overlap.
			/// </summary>
			public static readonly string Entrees = "entrees";
			public static readonly string Sorties = "sorties";
			public static readonly string Complement = "complement";
			public static readonly string StocksDebut = "stocks_debut";
			public static readonly string StocksFin = "stocks_fin";
		}

		/// <summary>
		/// Définit les types de documents possibles (colonne 15 du fichier).
		/// </summary>
		public static class TypeDocument
		{
			/// <summary>
			/// Document types in column 15; a NONAPUREMENT row uses columns 18 and 19 for the date
			/// and the consignee's excise number.
			/// </summary>
			public static readonly string DaaDac = "DAADAC";
			public static readonly string DsaDsac = "DSADSAC";
			public static readonly string Empreinte = "EMPREINTE";
			public static readonly string NonApurement = "NONAPUREMENT";
		}

		/// <summary>
		/// Définit les libellés utilisés dans Actaséane pour la couleur du produit.
		/// </summary>
		public static class LibelleCouleur
		{
			/// <summary>
			/// Display labels with capital letters and accents, such as "Rosé", unlike the
			/// lower-case file codes.
			/// </summary>
			public static readonly string Blanc = "Blanc";
			public static readonly string Rouge = "Rouge";
			public static readonly string Rose = "Rosé";


		}

		/// <summary>
		/// Définit tous les types de mouvements introduits dans la colonne 16 du fichier.
		/// </summary>
		public static class TypeMouvement
		{
			/// <summary>
			/// Column 16 codes. Near duplicates such as "autre" and "autres", or "crd" and
			/// "crd_acquittes", are separate values and must not be merged.
			/// </summary>
			public static readonly string Achat = "achat";
			public static readonly string AchatNonCRD = "achatnoncrd";
			public static readonly string AchatCRD = "achatcrd";
			public static readonly string Recolte = "recolte";
			public static readonly string VCI = "vci";
			public static readonly string Mouvement = "mouvement";
			public static readonly string Declassement = "declassement";
			public static readonly string Embouteillage = "embouteillage";
			public static readonly string Travail = "travail";
			public static readonly string CRD = "crd";
			public static readonly string CRDAcquittes = "crd_acquittes";
			public static readonly string Repli = "repli";
			public static readonly string Mutage = "mutage";
			public static readonly string Autre = "autre";
			public static readonly string Autres = "autres";
			public static readonly string Manquant = "manquant";
			public static readonly string AutresInterne = "autres_interne";
			public static readonly string Replacement = "replacement";
			public static readonly string Lies = "lies";
			public static readonly string RetourMarchandiseNonTaxees = "retourmarchandisenontaxees";
			public static readonly string RetourMarchandiseTaxees = "retourmarchandisetaxees";
			public static readonly string EntreeManipulation = "manipulation";
			public static readonly string VenteVrac = "vrac";
			public static readonly string Vente = "vente";
			public static readonly string Degustation = "consommationfamilialedegustation";
			public static readonly string ReplacementSuspension = "replacementsuspension";
			public static readonly string TransfertComptaMatiereCession = "transfertcomptamatierecession";
			public static readonly string TransfertComptaMatiere = "transfertcomptamatiere";
			public static readonly string RetourMarchandiseAcquitte = "retourmarchandiseacquitte";
			public static readonly string VracSansContratSuspendu = "vracsanscontratsuspendu";
			public static readonly string VracSansContratAcquitte = "vracsanscontratacquitte";
			public static readonly string VenteFranceCRDAcquitte = "ventefrancecrdacquitte";
			public static readonly string Revendication = "revendication";
			public static readonly string Consommation = "consommation";
			public static readonly string Regularisation = "regularisation";
			public static readonly string DistillationUsageIndustriel = "distillationusageindustriel";
			public static readonly string Distillation = "distillation";
			public static readonly string DestructionPerte = "destructionperte";
			public static readonly string Pertes = "pertes";
			public static readonly string VenteFranceCRD = "ventefrancecrd";
			public static readonly string RetourEmbouteillage = "retourembouteillage";
			public static readonly string TravailAFacon = "travailafacon";
			public static readonly string UsageIndustriel = "usageindustriel";

			/// <summary>
			/// Capsule movement codes, kept apart from the wine movement codes above.
			/// </summary>
			public static readonly string AchatsCapsules = "achats";
			public static readonly string UtilisationCapsules = "utilisations";
			public static readonly string ExcedentsInventaire = "excedents";
			public static readonly string RetoursCapsules = "retours";
			public static readonly string DestructionCapsules = "destructions";
			public static readonly string ManquantsCapsules = "manquants";
			public static readonly string Detruites = "detruites";
			public static readonly string Utilisees = "utilisees";
			public static readonly string Manquantes = "manquantes";
			public static readonly string Export = "export";
			public static readonly string Factures = "factures";

			/// <summary>
			/// Codes that carry product attributes and not volumes.
			/// </summary>
			public static readonly string Observations = "observations";
			public static readonly string TAV = "TAV";
			public static readonly string Premix = "premix";

			public static readonly string ReintegrationPetitVrac = "reintegrationpetitvrac";
			public static readonly string VracExport = "vrac_export";
			public static readonly string ReserveOc = "reserve_oc";

			/// <summary>
			/// Codes for stock and totals rows.
			/// </summary>
			public static readonly string Debut = "debut";
			public static readonly string Fin = "fin";
			public static readonly string Total = "total";
			public static readonly string TotalDebutMois = "total_debut_mois";
			public static readonly string TotalFinMois = "total_fin_mois";
			public static readonly string Initial = "initial";
			public static readonly string Final = "final";
		}

		/// <summary>
		/// Définit les centilisations pouvant apparaître dans la colonne 7 du fichier actualys pour représenter les achats de capsules.
		/// </summary>
		public static class CentilisationCapsule
		{
			/// <summary>
			/// Column 7 labels use a decimal comma, as in "37,5". A match must use the exact text,
			/// not a parsed number.
			/// </summary>
			public static readonly string CL_37 = "Bouteille 37 cl";
			public static readonly string CL_37_5 = "Bouteille 37,5 cl";
			public static readonly string CL_50 = "Bouteille 50 cl";
			public static readonly string CL_75 = "Bouteille 75 cl";
			public static readonly string CL_100 = "Bouteille 100 cl";
			public static readonly string CL_150 = "Bouteille 150 cl";
			public static readonly string CL_300 = "Bouteille 300 cl";
			public static readonly string CL_500 = "Bouteille 500 cl";
			public static readonly string CL_600 = "Bouteille 600 cl";

			/// <summary>
			/// The names give centilitres (BIB_225 is 2.25 l, or 225 cl), while the labels
			/// themselves are in litres.
			/// </summary>
			public static readonly string BIB_150 = "BIB 1,5l";
			public static readonly string BIB_200 = "BIB 2l";
			public static readonly string BIB_225 = "BIB 2,25l";
			public static readonly string BIB_300 = "BIB 3l";
			public static readonly string BIB_500 = "BIB 5l";
			public static readonly string BIB_600 = "BIB 6l";
			public static readonly string BIB_1000 = "BIB 10l";
			public static readonly string BIB_1500 = "BIB 15l";
			public static readonly string BIB_2000 = "BIB 20l";
			public static readonly string BIB_2200 = "BIB 22l";
			public static readonly string BIB_3000 = "BIB 30l";
			public static readonly string BIB_3200 = "BIB 32l";
			public static readonly string BIB_3300 = "BIB 33l";
		}

		#endregion
	}
}
