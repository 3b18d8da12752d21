/*
 * Defines numeric error identifiers for stock operations, grouped into nested static classes, one
 * group per operation. Each identifier is a static readonly int computed by GetNewId from a group
 * base constant and an ordinal, so its value comes from that call rather than from a literal.
 * Callers read these fields to tag or compare business errors. Because the fields are readonly
 * rather than const, they are set during type initialization and cannot be used as case labels in
 * a switch statement; comparisons must use if or equality checks instead.
 */
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom
{
	public partial class BusinessErrorKindsGestionCom : BusinessErrorKinds
	{
		/// <summary>
		/// Largest group, with ordinals running from 1 to 41 with no gaps. A new entry here should
		/// take ordinal 42, since the last field, MillesimeObligatoire, uses 41.
		/// </summary>
		public static class MiseBt
		{
			/// <summary>
			/// Each field's value depends only on the pair passed to GetNewId, not on its position
			/// in the class. Reordering lines leaves values unchanged, but editing an ordinal
			/// changes the pair and therefore the resulting value.
			/// </summary>
			public static readonly int PdtUtiliseObligatoire = GetNewId(MiseBtBase, 1);
			public static readonly int LotUtiliseObligatoire = GetNewId(MiseBtBase, 2);
			public static readonly int VolumeUtilisePositif = GetNewId(MiseBtBase, 3);
			public static readonly int VolumeObtenuPositif = GetNewId(MiseBtBase, 4);
			public static readonly int VolumeEcartPositif = GetNewId(MiseBtBase, 5);
			public static readonly int EcartNonReparti = GetNewId(MiseBtBase, 6);
			public static readonly int LotObtenuObligatoire = GetNewId(MiseBtBase, 7);
			public static readonly int QtePositive = GetNewId(MiseBtBase, 8);
			public static readonly int FamilleDifferente = GetNewId(MiseBtBase, 9);
			public static readonly int EmplacementObtenuObligatoire = GetNewId(MiseBtBase, 10);
			public static readonly int DepotObtenuSansEmplac = GetNewId(MiseBtBase, 11);
			public static readonly int FournitureNonGereStock = GetNewId(MiseBtBase, 12);
			public static readonly int EmplacementFournitureObligatoire = GetNewId(MiseBtBase, 13);
			public static readonly int DepotFournitureSansEmplac = GetNewId(MiseBtBase, 14);
			public static readonly int EmbouteilleurInutilisable = GetNewId(MiseBtBase, 15);
			public static readonly int PdtObtenuObligatoire = GetNewId(MiseBtBase, 16);
			public static readonly int DegrePositif = GetNewId(MiseBtBase, 17);
			public static readonly int VolumeRestantPositif = GetNewId(MiseBtBase, 18);
			public static readonly int EntrFiscDifferents = GetNewId(MiseBtBase, 19);
			public static readonly int LigneFournitureIncorrecte = GetNewId(MiseBtBase, 20);
			public static readonly int MillesimeDifferent = GetNewId(MiseBtBase, 21);
			public static readonly int DegreDifferent = GetNewId(MiseBtBase, 22);
			public static readonly int CodeContenantObligatoire = GetNewId(MiseBtBase, 23);
			public static readonly int CodeContenantIncompatible = GetNewId(MiseBtBase, 24);
			public static readonly int LotDejaUtilise = GetNewId(MiseBtBase, 25);
			public static readonly int CodeContenantDejaExistant = GetNewId(MiseBtBase, 26);
			public static readonly int DoublonConditionnementLot = GetNewId(MiseBtBase, 27);
			public static readonly int ContenantObligatoire = GetNewId(MiseBtBase, 28);
			public static readonly int VolumeSuperieurEcart = GetNewId(MiseBtBase, 29);
			public static readonly int ContenantLiesObligatoire = GetNewId(MiseBtBase, 30);
			public static readonly int SuppressionGcImpossible = GetNewId(MiseBtBase, 31);
			public static readonly int VolumeLiqueurExcede = GetNewId(MiseBtBase, 32);
			public static readonly int NiLiqueurNiMCR = GetNewId(MiseBtBase, 33);
			public static readonly int AdditionRequiertVin = GetNewId(MiseBtBase, 34);
			public static readonly int AdditionRequiertEffervescent = GetNewId(MiseBtBase, 35);
			public static readonly int EcartImpossibleBiere = GetNewId(MiseBtBase, 36);
			public static readonly int EcartImpossibleMultiContenant = GetNewId(MiseBtBase, 37);
			public static readonly int CuveLiqueurRequise = GetNewId(MiseBtBase, 38);
			public static readonly int LotDtTirageDifferent = GetNewId(MiseBtBase, 39);
			public static readonly int MiseEffervescentRougeImpossible = GetNewId(MiseBtBase, 40);
			/// <summary>
			/// This is the highest ordinal in the group. Reusing any ordinal from 1 to 41 for a new
			/// field would pass GetNewId exactly the same pair as an existing field.
			/// </summary>
			public static readonly int MillesimeObligatoire = GetNewId(MiseBtBase, 41);
		}

		/// <summary>
		/// Ordinals run from 1 to 10 against NomencConsoBase.
		/// </summary>
		public static class NomencConso
		{
			public static readonly int AjoutCapsuleInterdit = GetNewId(NomencConsoBase, 1);
			public static readonly int AjoutVinAlcInterdit = GetNewId(NomencConsoBase, 2);
			public static readonly int QtInferieurZero = GetNewId(NomencConsoBase, 3);
			/// <summary>
			/// A field with this name also exists in MiseBt. The two are separate members computed
			/// with different base arguments, so callers must qualify the name with its group, for
			/// example NomencConso.FournitureNonGereStock.
			/// </summary>
			public static readonly int FournitureNonGereStock = GetNewId(NomencConsoBase, 4);
			public static readonly int EmplacementFournitureObligatoire = GetNewId(NomencConsoBase, 5);
			public static readonly int DepotFournitureSansEmplac = GetNewId(NomencConsoBase, 6);
			public static readonly int DepotCapsuleSansEntrFisc = GetNewId(NomencConsoBase, 7);
			public static readonly int LigneCapsuleNeutreExistante = GetNewId(NomencConsoBase, 8);
			public static readonly int AjoutVinAlcVracInterdit = GetNewId(NomencConsoBase, 9);
			public static readonly int UnSeulVinAlcAutorise = GetNewId(NomencConsoBase, 10);
		}

		/// <summary>
		/// Ordinals run from 1 to 28 against ChaptalisationBase. QtNegativeOuZero here and the same
		/// name in AchatSucre, Reconditionnement and DecondiBt are distinct fields, each built from
		/// its own group base.
		/// </summary>
		public static class Chaptalisation
		{
			public static readonly int QtNegativeOuZero = GetNewId(ChaptalisationBase, 1);
			public static readonly int TavAvantSuperieurTavApres = GetNewId(ChaptalisationBase, 2);
			public static readonly int EntrepriseIdObligatoire = GetNewId(ChaptalisationBase, 3);
			public static readonly int QuantiteObligatoire = GetNewId(ChaptalisationBase, 4);
			public static readonly int VolumeAvantChaptaSuperieurVolumeApresChapta = GetNewId(ChaptalisationBase, 5);
			public static readonly int VolumeApresChaptaInferieurVolumeAvantChapta = GetNewId(ChaptalisationBase, 6);
			public static readonly int TAVAvantObligatoire = GetNewId(ChaptalisationBase, 7);
			public static readonly int TAVApresObligatoire = GetNewId(ChaptalisationBase, 8);
			public static readonly int TAVAvantHorsIntervalle = GetNewId(ChaptalisationBase, 9);
			public static readonly int TAVApresHorsIntervalle = GetNewId(ChaptalisationBase, 10);
			public static readonly int ProduitManipuleObligatoire = GetNewId(ChaptalisationBase, 11);
			public static readonly int ArticleObligatoire = GetNewId(ChaptalisationBase, 12);
			public static readonly int ContenantAvantChaptaObligatoire = GetNewId(ChaptalisationBase, 13);
			public static readonly int ContenantApresChaptaObligatoire = GetNewId(ChaptalisationBase, 14);
			public static readonly int VinAlcoolConcerneObligatoire = GetNewId(ChaptalisationBase, 15);
			public static readonly int VolumeAvantChaptaObligatoire = GetNewId(ChaptalisationBase, 16);
			public static readonly int VolumeApresChaptaObligatoire = GetNewId(ChaptalisationBase, 17);
			public static readonly int DepotObligatoire = GetNewId(ChaptalisationBase, 18);
			public static readonly int ListeChaptalisationDetailObligatoire = GetNewId(ChaptalisationBase, 19);
			public static readonly int AssociationDepotSocieteIncompatible = GetNewId(ChaptalisationBase, 20);
			public static readonly int AnneeObligatoire = GetNewId(ChaptalisationBase, 21);
			public static readonly int QteSuperieureReferentiel = GetNewId(ChaptalisationBase, 22);
			public static readonly int HeureObligatoire = GetNewId(ChaptalisationBase, 23);
			public static readonly int VolumeGenereFonteSucreObligatoire = GetNewId(ChaptalisationBase, 24);
			public static readonly int TeneurEnSucreObligatoire = GetNewId(ChaptalisationBase, 25);
			public static readonly int TeneurEnSucreDifferenteDeZero = GetNewId(ChaptalisationBase, 26);
			public static readonly int VolumeGenereFonteSucreDifferentDeZero = GetNewId(ChaptalisationBase, 27);
			/// <summary>
			/// Last ordinal of the group, so the next Chaptalisation entry takes 29.
			/// </summary>
			public static readonly int DateProduitReferenceIncorrecte = GetNewId(ChaptalisationBase, 28);
		}

		/// <summary>
		/// A small group with ordinals 1 to 3 against MutageBase. It follows the same pattern as
		/// the larger groups, so additions continue at 4.
		/// </summary>
		public static class Mutage
		{
			public static readonly int ProduitMoutObligatoire = GetNewId(MutageBase, 1);
			public static readonly int ProduitOenoNonAutorise = GetNewId(MutageBase, 2);
			public static readonly int PertesSuperieuresVolumeFabrique = GetNewId(MutageBase, 3);
		}

		/// <summary>
		/// A single entry at ordinal 1. It is still kept in its own nested class so that further
		/// AchatSucre errors can be numbered from 2 without affecting other groups.
		/// </summary>
		public static class AchatSucre
		{
			public static readonly int QtNegativeOuZero = GetNewId(AchatSucreBase, 1);
		}

		/// <summary>
		/// Ordinals run from 1 to 13 against StockBase. SeuilAlerteAtteint and SeuilAlerteDepasse
		/// have counterparts in other groups that reuse the same names but are built from different
		/// bases. Code testing for one of these conditions must reference the field of the specific
		/// group that raised it.
		/// </summary>
		public static class Stock
		{
			public static readonly int QtInconnue = GetNewId(StockBase, 1);
			public static readonly int ConvVolumeCondiInconnu = GetNewId(StockBase, 2);
			public static readonly int ConvVolumeEmbalInconnu = GetNewId(StockBase, 3);
			public static readonly int ConvVolumeUniteNonPrevue = GetNewId(StockBase, 4);
			public static readonly int ConvVolumeCondiZero = GetNewId(StockBase, 5);
			public static readonly int ConvVolumeEmbalZero = GetNewId(StockBase, 6);
			public static readonly int ProduitSansStock = GetNewId(StockBase, 7);
			public static readonly int QuantiteSuperieurStock = GetNewId(StockBase, 8);
			public static readonly int VolumeSuperieurStock = GetNewId(StockBase, 9);
			public static readonly int SeuilAlerteAtteint = GetNewId(StockBase, 10);
			public static readonly int SeuilAlerteDepasse = GetNewId(StockBase, 11);
			public static readonly int DoublonStock = GetNewId(StockBase, 12);
			public static readonly int VolumeObligatoire = GetNewId(StockBase, 13);
		}

		/// <summary>
		/// Ordinals run from 1 to 12 against PerteBase. SeuilAlerteDepasse here is a different
		/// field from Stock.SeuilAlerteDepasse and DecondiBt.SeuilAlerteDepasse.
		/// </summary>
		public static class Perte
		{
			public static readonly int NrProcesVerbalObligatoire = GetNewId(PerteBase, 1);
			public static readonly int QtePerdueSupStockDispo = GetNewId(PerteBase, 2);
			public static readonly int VolPerduSupStockDispo = GetNewId(PerteBase, 3);
			public static readonly int SeuilAlerteDepasse = GetNewId(PerteBase, 4);
			public static readonly int PerteSansDetail = GetNewId(PerteBase, 5);
			public static readonly int StockArticleAtteint = GetNewId(PerteBase, 6);
			public static readonly int PerteIssueMiseBtNonSupprimable = GetNewId(PerteBase, 7);
			public static readonly int ObservationObligatoire = GetNewId(PerteBase, 8);
			public static readonly int FamilleBiereNonAutorisee = GetNewId(PerteBase, 9);
			public static readonly int PerteIssueDegorgementNonSupprimable = GetNewId(PerteBase, 10);
			public static readonly int TypeCommercialisationIncompatible = GetNewId(PerteBase, 11);
			public static readonly int ProduitBVDHorsPerteElaboration = GetNewId(PerteBase, 12);
		}

		/// <summary>
		/// Ordinals run from 1 to 12 against FabricationBase. EntrFiscDifferents also appears in
		/// MiseBt with a different base argument.
		/// </summary>
		public static class Fabrication
		{
			public static readonly int CondiDifferents = GetNewId(FabricationBase, 1);
			public static readonly int EtatFiscDifferents = GetNewId(FabricationBase, 2);
			public static readonly int DetDroitDifferents = GetNewId(FabricationBase, 3);
			public static readonly int FourniturePasVinAlc = GetNewId(FabricationBase, 4);
			public static readonly int FourniturePasVracVinAlc = GetNewId(FabricationBase, 5);
			public static readonly int ManqueFournitureVinAlcLoge = GetNewId(FabricationBase, 6);
			public static readonly int FournitureUtiliseeDoitEtreVrac = GetNewId(FabricationBase, 7);
			public static readonly int FournitureUtiliseeLogee = GetNewId(FabricationBase, 8);
			public static readonly int EntrFiscObligatoire = GetNewId(FabricationBase, 9);
			public static readonly int EntrFiscDifferents = GetNewId(FabricationBase, 10);
			public static readonly int MillesimesDifferents = GetNewId(FabricationBase, 11);
			public static readonly int VolumeDifferent = GetNewId(FabricationBase, 12);
		}

		/// <summary>
		/// The nested class name and its base constant differ: the fields use CapsDestruBase, not a
		/// constant named after CapsuleDestruction. Any new entry must pass CapsDestruBase with
		/// ordinal 6.
		/// </summary>
		public static class CapsuleDestruction
		{
			public static readonly int QuantitePositive = GetNewId(CapsDestruBase, 1);
			public static readonly int QuantiteObligatoire = GetNewId(CapsDestruBase, 2);
			public static readonly int QteSupQteDispo = GetNewId(CapsDestruBase, 3);
			public static readonly int CapsuleObligatoire = GetNewId(CapsDestruBase, 4);
			public static readonly int SeuilAlerteAtteint = GetNewId(CapsDestruBase, 5);
		}

		/// <summary>
		/// Ordinals run from 1 to 12 against ReconditionnementBase. DetentionNeDoitPasEtreAcquitte
		/// and AlcoolInterdit reappear in DecondiBt at ordinals 10 and 11, again as separate
		/// fields.
		/// </summary>
		public static class Reconditionnement
		{
			public static readonly int QtNegativeOuZero = GetNewId(ReconditionnementBase, 1);
			public static readonly int QteReelleInferieureQteTheorique = GetNewId(ReconditionnementBase, 2);
			public static readonly int FamillesDifferentes = GetNewId(ReconditionnementBase, 3);
			public static readonly int MillesimesDifferents = GetNewId(ReconditionnementBase, 4);
			public static readonly int CuveesDifferentes = GetNewId(ReconditionnementBase, 5);
			public static readonly int FamilleAbsente = GetNewId(ReconditionnementBase, 6);
			public static readonly int ConditionnementAbsent = GetNewId(ReconditionnementBase, 7);
			public static readonly int ConditionnementsIdentiques = GetNewId(ReconditionnementBase, 8);
			public static readonly int ConditionnementPasLoge = GetNewId(ReconditionnementBase, 9);
			public static readonly int DetentionNeDoitPasEtreAcquitte = GetNewId(ReconditionnementBase, 10);
			public static readonly int SaisieInterditeChampagneSansRegistreCave = GetNewId(ReconditionnementBase, 11);
			public static readonly int AlcoolInterdit = GetNewId(ReconditionnementBase, 12);
		}

		/// <summary>
		/// Ordinals run from 1 to 11 against DecondiBtBase. A new entry here would take ordinal 12.
		/// </summary>
		public static class DecondiBt
		{
			public static readonly int QtNegativeOuZero = GetNewId(DecondiBtBase, 1);
			public static readonly int VolReelSupVolTheorique = GetNewId(DecondiBtBase, 2);
			public static readonly int VolEcartNegative = GetNewId(DecondiBtBase, 3);
			public static readonly int VolEcartSupVolTheorique = GetNewId(DecondiBtBase, 4);
			public static readonly int QtRemiseStockSupQtDecondi = GetNewId(DecondiBtBase, 5);
			public static readonly int CondiNeDoitPasEtreVrac = GetNewId(DecondiBtBase, 6);
			public static readonly int CondiNonRenseigne = GetNewId(DecondiBtBase, 7);
			public static readonly int QteSuperieureStock = GetNewId(DecondiBtBase, 8);
			public static readonly int SeuilAlerteDepasse = GetNewId(DecondiBtBase, 9);
			public static readonly int DetentionNeDoitPasEtreAcquitte = GetNewId(DecondiBtBase, 10);
			public static readonly int AlcoolInterdit = GetNewId(DecondiBtBase, 11);
		}

		/// <summary>
		/// Ordinals run from 1 to 12 against VinBloqueBase. MillesimeObligatoire here uses ordinal
		/// 11, while the field of the same name in MiseBt uses 41 with a different base. The two
		/// fields therefore share nothing but the name.
		/// </summary>
		public static class VinBloque
		{
			public static readonly int VolumeSupQteDispoBloquee = GetNewId(VinBloqueBase, 1);
			public static readonly int VolumeSupQteDispoStock = GetNewId(VinBloqueBase, 2);
			public static readonly int VolumeZero = GetNewId(VinBloqueBase, 3);
			public static readonly int SuppressionBlocageImpossible = GetNewId(VinBloqueBase, 4);
			public static readonly int VolumeModifParAutreUtilisateur = GetNewId(VinBloqueBase, 5);
			public static readonly int DtEcheanceObligatoire = GetNewId(VinBloqueBase, 6);
			public static readonly int DtEcheanceSupDt = GetNewId(VinBloqueBase, 7);
			public static readonly int DtEcheanceInfDt = GetNewId(VinBloqueBase, 8);
			public static readonly int MoisDRMClotureBlocage = GetNewId(VinBloqueBase, 9);
			public static readonly int MoisDRMClotureDeblocage = GetNewId(VinBloqueBase, 10);
			public static readonly int MillesimeObligatoire = GetNewId(VinBloqueBase, 11);
			public static readonly int ReferenceObligatoire = GetNewId(VinBloqueBase, 12);
		}

		/// <summary>
		/// Ordinals run from 1 to 9 against AchatAutreArticleBase. All fields across every group in
		/// this part follow the same shape, public static readonly int assigned by a single
		/// GetNewId call. Lookups by reflection over the nested classes would therefore see only
		/// int fields.
		/// </summary>
		public static class AchatAutreArticle
		{
			public static readonly int QtePositive = GetNewId(AchatAutreArticleBase, 1);
			public static readonly int ArticleObligatoire = GetNewId(AchatAutreArticleBase, 2);
			public static readonly int EmplacementObligatoire = GetNewId(AchatAutreArticleBase, 3);
			public static readonly int DepotEmplacementNonSaisissable = GetNewId(AchatAutreArticleBase, 4);
			public static readonly int UniteStockObligatoire = GetNewId(AchatAutreArticleBase, 5);
			public static readonly int ArticleVinAlcImpossible = GetNewId(AchatAutreArticleBase, 6);
			public static readonly int ArticleCapsuleImpossible = GetNewId(AchatAutreArticleBase, 7);
			public static readonly int ArticleNonGereEnStockImpossible = GetNewId(AchatAutreArticleBase, 8);
			/// <summary>
			/// Last field of the last group, so the next AchatAutreArticle entry takes ordinal 10.
			/// </summary>
			public static readonly int AuMoinsUneReception = GetNewId(AchatAutreArticleBase, 9);
		}
	}
}
