/*
 * Describes, for report generation, the data tree of one packing proposal line: a few computed
 * fields of its own plus a fixed set of child iterations for packing, packing detail, product,
 * article complement, product family, wine and alcohol data, packaging and conditioning products,
 * document header and lines, company, carrier, customer, customer family and cuvée. The
 * constructor creates each child with the alias it receives (or null), adds it to FilleUnique,
 * then renames its fields with ModifierNomRG and in places exposes a field under a second name
 * with Repliquer. The public getters look those children back up in FilleUnique by type and, where
 * several share a type, by NomComplementId. The Champs...Interop methods pass a list of requested
 * field names to the found child's ChampsImpression, so the ids set in the constructor and the ids
 * tested in the getters must stay in step.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Every child is added by the constructor and nothing in this class adds or removes one later,
	/// so each getter can only return what the constructor put into FilleUnique.
	/// </summary>
	public class PropositionColisageIteration : Lanlavik.GC.Common.RGIterationBase
	{
		/// <summary>
		/// Fixed name of this iteration, returned whatever aliases the instance was built with.
		/// </summary>
		public override string Nom { get { return "LIGNEPROPOSITION"; } }


		/// <summary>
		/// Each alias parameter goes to exactly one child iteration; the children not tied to a
		/// parameter are built with a null alias. The order of the Add calls matters, because the
		/// getters use List.Find, which returns the first child that matches.
		/// </summary>
		public PropositionColisageIteration(
			string aliasColisage,
			string aliasExpColisageDetail, 
			string aliasProduit,
			string aliasDocument,
			string aliasSociete,
			string aliasConditionnement,
			string aliasEmballage,
			string aliasEmballageColis,
			string aliasFamPdt,
			string aliasVinAc,
			string aliasEmballageCondi,
			string aliasCuvee,
			string aliasColisDetailCondi
			)
		{
			// One variable is reused for the five own fields; each object is added to Champs
			// before the variable is reassigned, so no field is lost by the reuse.
			Lanlavik.GC.Common.RGChampBase rgChamp;

			// All five own fields are flagged Calcul = true; the first three also declare the .NET
			// type of their value, int for the package number and string for the two others.
			rgChamp = new Lanlavik.GC.Common.RGChampBase() { Calcul = true, NomId = "NumeroColis", NomRG = "PropColisageNrColis", TypeValeur = typeof(int) };
			this.Champs.Add(rgChamp);

			rgChamp = new Lanlavik.GC.Common.RGChampBase() { Calcul = true, NomId = "ColisageCondi", NomRG = "PropColisageCondi", TypeValeur = typeof(string) };
			this.Champs.Add(rgChamp);

			rgChamp = new Lanlavik.GC.Common.RGChampBase() { Calcul = true, NomId = "ColisageEmbal", NomRG = "PropColisageEmbal", TypeValeur = typeof(string) };
			this.Champs.Add(rgChamp);

			//champs utilisé pour le tri à l'impression, le fait de les ajouter ici, permet de faire le lien
			rgChamp = new Lanlavik.GC.Common.RGChampBase() { Calcul = true, NomId = "TriDocument", NomRG = "PropColisage_TriDocument" };
			this.Champs.Add(rgChamp);

			// TriNrColis carries the same report name "PropColisageNrColis" as NumeroColis above,
			// and like TriDocument it sets no TypeValeur.
			rgChamp = new Lanlavik.GC.Common.RGChampBase() { Calcul = true, NomId = "TriNrColis", NomRG = "PropColisageNrColis" };
			this.Champs.Add(rgChamp);


			// Packing child built on aliasColisage and added before any renaming is done on it.
			ExpColisageBaseRGIteration iterationColisage = new ExpColisageBaseRGIteration(aliasColisage);
			this.FilleUnique.Add(iterationColisage);
			// The theoretical capacity takes the reserved PropColisageCapacite name, and only when
			// ModifierNomRG reports success is the same field also published as
			// "PropColisageQtColisEmbal".
			if (iterationColisage.ModifierNomRG(ExpColisageBaseRGChampCst.CapaciteTheorique, PropositionColisageRGChampReserve.PropColisageCapacite))
			{
				iterationColisage.Repliquer(ExpColisageBaseRGChampCst.CapaciteTheorique, "PropColisageQtColisEmbal");
			}

			// Packing detail child; its per-package quantity is exposed as "PropColisageQte" and
			// the flag returned by ModifierNomRG is not checked.
			ExpColisageDetailBaseRGIteration iterationExpColisageDetail = new ExpColisageDetailBaseRGIteration(aliasExpColisageDetail);
			this.FilleUnique.Add(iterationExpColisageDetail);
			iterationExpColisageDetail.ModifierNomRG(ExpColisageDetailBaseRGChampCst.QtParColis, "PropColisageQte");

			// Main product child, built on aliasProduit with no NomComplementId set, unlike the
			// conditioning and packaging products further down that reuse the same type with their
			// own ids.
			Lanlavik.GC.GestionCom.Produits.ProduitBaseRGIteration iterationProduit = new Lanlavik.GC.GestionCom.Produits.ProduitBaseRGIteration(aliasProduit);
			this.FilleUnique.Add(iterationProduit);
			// The product code gets a proposal name and, only when that rename succeeds, the extra
			// name "Artic_Code"; the renames that follow ignore the returned flag.
			if (iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.Code, "PropColisageArtic"))
				iterationProduit.Repliquer(Produits.ProduitBaseRGChampCst.Code, "Artic_Code");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.LibelleCourt, "Artic_LibCourt");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.TypeProduitParadox, "Artic_Type");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.ArticleCompose, "PropColisage_ColisCompose");
			// Characteristics are renamed as a group under the single prefix "Artic_Car" instead
			// of one field at a time.
			iterationProduit.ModifierNomRGCaracteristiques("Artic_Car");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.CodeAbrege, "Artic_Codab");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.TypeProduitParadox, "Artic_Type");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.StructureON, "Artic_Struc");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.Degre, "Artic_Degre");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.Tare, "Artic_Tare");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.Volume, "Artic_Volume");
			iterationProduit.ModifierNomRG(Produits.ProduitBaseRGChampCst.QuantiteColis, "Artic_QtColis");

			// Article complement with a null alias and no NomComplementId. IterationArticle
			// depends on this: it looks for the ArticleBaseRGIteration whose id is null or empty,
			// while the two other article children added later get "COLIS_EMBAL" and
			// "COLIS_CONDI".
			Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration iterationArticleComplement = new Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration(null);
			this.FilleUnique.Add(iterationArticleComplement);
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.LibLong, PropositionColisageRGChampReserve.ArticleLibarLib);
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.PoidsNet, "Artic_PdNet");
			// The four kinds of free zone (alpha, list, numeric, date) each go through a dedicated
			// method taking one prefix.
			iterationArticleComplement.ModifierNomRGZlAlpha("Artic_ZlAlpha");
			iterationArticleComplement.ModifierNomRGZlListe("Artic_ZlList");
			iterationArticleComplement.ModifierNomRGZlNum("Artic_ZlNum");
			iterationArticleComplement.ModifierNomRGZlDate("Artic_ZlDate");
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.NomUE, "Artic_NomUE");
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.Description, "Artic_Description");
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.DescriptionDetaillee, "Artic_Description_Detaillee");
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.Conseil, "Artic_Conseils");
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.ImagePetite, "Artic_Image_Vignette");
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.ImageMoyenne, "Artic_Image_Moyenne");
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.ImageReelle, "Artic_Image_Reelle");
			iterationArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.GTIN, "Artic_GTIN");

			// Product family child built on aliasFamPdt.
			Lanlavik.GC.GestionCom.Produits.FamPdtBaseRGIteration iterationArticFam = new Lanlavik.GC.GestionCom.Produits.FamPdtBaseRGIteration(aliasFamPdt);
			this.FilleUnique.Add(iterationArticFam);

			// The family code is renamed to "Artic_RgpRegie" and, only on success, also published
			// as "FamAr_Code".
			if (iterationArticFam.ModifierNomRG(Produits.FamPdtBaseRGChampCst.Code, "Artic_RgpRegie"))
				iterationArticFam.Repliquer(Produits.FamPdtBaseRGChampCst.Code, "FamAr_Code");

			iterationArticFam.ModifierNomRG(Produits.FamPdtBaseRGChampCst.LibelleCourt, "FamAr_Lib");
			iterationArticFam.ModifierNomRG(Produits.FamPdtBaseRGChampCst.ArticleVinAlc, "Artic_GRegie");

			// Wine and alcohol parameters built on aliasVinAc; only the wine zone id is renamed,
			// to "FamArt_ZViti".
			Lanlavik.GC.ComptaMat.Parametre.VinAlcBaseRGIteration iterationZoneViticoleSpecifique = new Lanlavik.GC.ComptaMat.Parametre.VinAlcBaseRGIteration(aliasVinAc);
			this.FilleUnique.Add(iterationZoneViticoleSpecifique);
			iterationZoneViticoleSpecifique.ModifierNomRG(ComptaMat.Parametre.VinAlcBaseRGChampCst.ZoneViticoleId, "FamArt_ZViti");

			// Conditioning product reusing ProduitBaseRGIteration; NomComplementId "CONDI" is set
			// before the Add, giving it an id distinct from the main product, which has none.
			Lanlavik.GC.GestionCom.Produits.ProduitBaseRGIteration iterationConditionnement = new Lanlavik.GC.GestionCom.Produits.ProduitBaseRGIteration(aliasConditionnement);
			iterationConditionnement.NomComplementId = "CONDI";
			this.FilleUnique.Add(iterationConditionnement);
			iterationConditionnement.ModifierNomRG(Produits.ProduitBaseRGChampCst.Code, "Artic_Condi");

			//CARACTERISTIQUE FORMELLE STOCKEE SUR LE CONDITIONNEMENT
			Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration iterationCondiZLL1 = new Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration(null);
			// Four free list zones get ids "1" to "4" as strings. IterationArticleZoneLibreListe
			// turns its int argument into the same text with the invariant culture, so 2 finds the
			// second of these children and 5 finds none.
			iterationCondiZLL1.NomComplementId = "1";
			this.FilleUnique.Add(iterationCondiZLL1);
			iterationCondiZLL1.ModifierNomRG(Produits.ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib1");

			Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration iterationCondiZLL2 = new Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration(null);
			iterationCondiZLL2.NomComplementId = "2";
			this.FilleUnique.Add(iterationCondiZLL2);
			iterationCondiZLL2.ModifierNomRG(Produits.ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib2");

			Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration iterationCondiZLL3 = new Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration(null);
			iterationCondiZLL3.NomComplementId = "3";
			this.FilleUnique.Add(iterationCondiZLL3);
			iterationCondiZLL3.ModifierNomRG(Produits.ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib3");

			Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration iterationCondiZLL4 = new Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration(null);
			iterationCondiZLL4.NomComplementId = "4";
			this.FilleUnique.Add(iterationCondiZLL4);
			iterationCondiZLL4.ModifierNomRG(Produits.ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib4");


			// Nine free characteristics get ids "1" to "9". They share ids "1" to "4" with the
			// free list zones above, so the type test in IterationProduitCaracteristiqueLibre is
			// what separates the two sets.
			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre1 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre1.NomComplementId = "1";
			this.FilleUnique.Add(iterationCondiCarLibre1);
			iterationCondiCarLibre1.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib1");

			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre2 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre2.NomComplementId = "2";
			this.FilleUnique.Add(iterationCondiCarLibre2);
			iterationCondiCarLibre2.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib2");

			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre3 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre3.NomComplementId = "3";
			this.FilleUnique.Add(iterationCondiCarLibre3);
			iterationCondiCarLibre3.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib3");

			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre4 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre4.NomComplementId = "4";
			this.FilleUnique.Add(iterationCondiCarLibre4);
			iterationCondiCarLibre4.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib4");

			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre5 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre5.NomComplementId = "5";
			this.FilleUnique.Add(iterationCondiCarLibre5);
			iterationCondiCarLibre5.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib5");

			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre6 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre6.NomComplementId = "6";
			this.FilleUnique.Add(iterationCondiCarLibre6);
			iterationCondiCarLibre6.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib6");

			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre7 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre7.NomComplementId = "7";
			this.FilleUnique.Add(iterationCondiCarLibre7);
			iterationCondiCarLibre7.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib7");

			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre8 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre8.NomComplementId = "8";
			this.FilleUnique.Add(iterationCondiCarLibre8);
			iterationCondiCarLibre8.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib8");

			Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration iterationCondiCarLibre9 = new Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration(null);
			iterationCondiCarLibre9.NomComplementId = "9";
			this.FilleUnique.Add(iterationCondiCarLibre9);
			iterationCondiCarLibre9.ModifierNomRG(Produits.ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib9");

			// Packaging product built on aliasEmballage with id "EMBAL"; its code is exposed as
			// "Artic_Embal".
			Lanlavik.GC.GestionCom.Produits.ProduitBaseRGIteration iterationEmballage = new Lanlavik.GC.GestionCom.Produits.ProduitBaseRGIteration(aliasEmballage);
			iterationEmballage.NomComplementId = "EMBAL";
			this.FilleUnique.Add(iterationEmballage);
			iterationEmballage.ModifierNomRG(Produits.ProduitBaseRGChampCst.Code, "Artic_Embal");

			// Package packaging product with id "EMBAL_COLIS". Its code gets the extra name
			// "Emballage_Code" through Repliquer directly, without the ModifierNomRG call and
			// success check used for the other codes.
			Produits.ProduitBaseRGIteration iterationEmballColis = new Produits.ProduitBaseRGIteration(aliasEmballageColis);
			iterationEmballColis.NomComplementId = "EMBAL_COLIS";
			this.FilleUnique.Add(iterationEmballColis);
			iterationEmballColis.Repliquer(Produits.ProduitBaseRGChampCst.Code, "Emballage_Code");
			iterationEmballColis.ModifierNomRG(Produits.ProduitBaseRGChampCst.LibelleCourt, "Emballage_LibCourt");
			iterationEmballColis.ModifierNomRG(Produits.ProduitBaseRGChampCst.Tare, "Emballage_Tare");
			iterationEmballColis.ModifierNomRG(Produits.ProduitBaseRGChampCst.Volume, "Emballage_Volume");
			iterationEmballColis.ModifierNomRG(Produits.ProduitBaseRGChampCst.QuantiteColis, "Emballage_QtColis");
			iterationEmballColis.ModifierNomRG(Produits.ProduitBaseRGChampCst.Cubage, "Emballage_Cubage");

			// Article complement of the package packaging, id "COLIS_EMBAL", which is the id
			// IterationColisEmbal tests for; the word order differs from the product child's
			// "EMBAL_COLIS", so the two ids are not interchangeable.
			Produits.ArticleBaseRGIteration iterationEmbalArticleComplement = new Produits.ArticleBaseRGIteration(null);
			iterationEmbalArticleComplement.NomComplementId = "COLIS_EMBAL";
			this.FilleUnique.Add(iterationEmbalArticleComplement);
			iterationEmbalArticleComplement.ModifierNomRG(Produits.ArticleBaseRGChampCst.PoidsNet, "Emballage_PdNet");

			// Packaging of the conditioning, built on aliasEmballageCondi with id "EMBAL_CONDI";
			// only its code is renamed.
			Produits.ProduitBaseRGIteration iterationEmballageCondi = new Produits.ProduitBaseRGIteration(aliasEmballageCondi);
			iterationEmballageCondi.NomComplementId = "EMBAL_CONDI";
			this.FilleUnique.Add(iterationEmballageCondi);
			iterationEmballageCondi.ModifierNomRG(Produits.ProduitBaseRGChampCst.Code, "Emballage_Condi");

			// Conditioning of the package detail, id "COLIS_CONDI". The article child added just
			// after has the same id, so IterationColisCondi needs both the id and the
			// ArticleBaseRGIteration type to pick the article one.
			Produits.ProduitBaseRGIteration iterationColisDetailCondi = new Produits.ProduitBaseRGIteration(aliasColisDetailCondi);
			iterationColisDetailCondi.NomComplementId = "COLIS_CONDI";
			this.FilleUnique.Add(iterationColisDetailCondi);
			iterationColisDetailCondi.Repliquer(Produits.ProduitBaseRGChampCst.Code, "Conditionnement_Code");
			iterationColisDetailCondi.ModifierNomRG(Produits.ProduitBaseRGChampCst.LibelleCourt, "Conditionnement_LibCourt");
			iterationColisDetailCondi.ModifierNomRG(Produits.ProduitBaseRGChampCst.Tare, "Conditionnement_Tare");
			// The volume is renamed to "Conditionnement_Volume" and, only on success, also
			// published as "PropColisageVolume".
			if (iterationColisDetailCondi.ModifierNomRG(Produits.ProduitBaseRGChampCst.Volume, "Conditionnement_Volume"))
				iterationColisDetailCondi.Repliquer(Produits.ProduitBaseRGChampCst.Volume, "PropColisageVolume");

			// Article complement of the package conditioning; only its net weight is renamed, to
			// "Conditionnement_PdNet".
			Produits.ArticleBaseRGIteration iterationConditionnementColis = new Produits.ArticleBaseRGIteration(null);
			iterationConditionnementColis.NomComplementId = "COLIS_CONDI";
			this.FilleUnique.Add(iterationConditionnementColis);
			iterationConditionnementColis.ModifierNomRG(Produits.ArticleBaseRGChampCst.PoidsNet, "Conditionnement_PdNet");

			// Document child built on aliasDocument; number and type each get a proposal name and,
			// only when that rename succeeds, a "Docen_" replica.
			Documents.DocumentBaseRGIteration iterationDocument = new Documents.DocumentBaseRGIteration(aliasDocument);
			this.FilleUnique.Add(iterationDocument);
			if (iterationDocument.ModifierNomRG(Documents.DocumentBaseRGChampCst.NrDocument, "PropColisageDocen"))
				iterationDocument.Repliquer(Documents.DocumentBaseRGChampCst.NrDocument, "Docen_Nr");
			if (iterationDocument.ModifierNomRG(Documents.DocumentBaseRGChampCst.TypeDocument, "PropColisageTypDoc"))
				iterationDocument.Repliquer(Documents.DocumentBaseRGChampCst.TypeDocument, "Docen_TypDoc");

			// Document header child with a null alias. It is the only DocenBaseRGIteration added,
			// so IterationDocen can find it by type alone.
			Documents.DocenBaseRGIteration iterationDocEn = new Documents.DocenBaseRGIteration(null);
			this.FilleUnique.Add(iterationDocEn);
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.Dt, "Docen_Dt");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.DtLiv, "Docen_DtLiv");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.Reference, "Docen_Ref");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.HtTTc, "Docen_HtTtc");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.STva, "Docen_STva");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.NbColis, "Docen_NbColis");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.CategorieTarifaire, "Docen_CaTar");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.PaysTaxation, "Docen_PaysTx");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.ArticleCommentaire, "Docen_ArticRmqClient");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.CommentaireInterne, "Docen_RmqInt");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.CodeDelaiRglt, "Docen_DelRg");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.TauxEscompte, "Docen_TxEsc");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.DateEscompte, "Docen_DtEsc");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.MontantEscompteAccorde, "Docen_MtEscAcc");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.MontantEscompteTtc, "Docen_MtTtcEsc");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.MontantAgiosReclames, "Docen_AgiosRec");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.MontantAgiosFactures, "Docen_AgiosFac");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.ZAlpha, "Docen_ZlAplha");
			iterationDocEn.ModifierNomRG(Documents.DocenBaseRGChampCst.ZlListe, "Docen_ZlListe");

			// Document line child; its long designation takes the reserved LibarLib name.
			Documents.DocliBaseRGIteration iterationDocLi = new Documents.DocliBaseRGIteration(null);
			this.FilleUnique.Add(iterationDocLi);
			iterationDocLi.ModifierNomRG(Documents.DocliBaseRGChampCst.DesignationLongue, PropositionColisageRGChampReserve.LibarLib);

			// Company child built on aliasSociete; its code becomes "PropColisageSocie" and, on
			// success, also "Docen_Socie".
			Common.SocieteBaseRGIteration iterationSociete = new Common.SocieteBaseRGIteration(aliasSociete);
			this.FilleUnique.Add(iterationSociete);
			if (iterationSociete.ModifierNomRG(Common.SocieteBaseRGChampCst.Code, "PropColisageSocie"))
				iterationSociete.Repliquer(Common.SocieteBaseRGChampCst.Code, "Docen_Socie");

			// Carrier child with a null alias; only its code is renamed, to "Docen_Trans".
			Tiers.TransporteurInteropBaseRGIteration iterationTransporteur = new Tiers.TransporteurInteropBaseRGIteration(null);
			this.FilleUnique.Add(iterationTransporteur);
			iterationTransporteur.ModifierNomRG(Tiers.TransporteurInteropBaseRGChampCst.Code, "Docen_Trans");

			// Customer child with a null alias. The code gets "Docen_Clien" plus the replica
			// "Clien_Code" on success; every other customer field below is renamed without
			// checking the returned flag.
			Tiers.ClientInteropBaseRGIteration iterationClient = new Tiers.ClientInteropBaseRGIteration(null);
			this.FilleUnique.Add(iterationClient);
			if (iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.Code, "Docen_Clien"))
				iterationClient.Repliquer(Tiers.ClientInteropBaseRGChampCst.Code, "Clien_Code");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.Nom, "Clien_Nom");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.TauxRemiseLigneDocument, "Clien_TxRem1");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.TauxRemisePiedDocument, "Clien_TxRem2");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.MontantEncours, "Clien_Encours");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.NrTva, "Clien_NrTva");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.NrAccise, "Clien_NrAccise");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.BlocNote, "Clien_Rmq");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlList1, "Clien_ZlList1");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlList2, "Clien_ZlList2");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlList3, "Clien_ZlList3");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlList4, "Clien_ZlList4");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlList5, "Clien_ZlList5");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlList6, "Clien_ZlList6");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlAlpha1, "Clien_ZlAlpha1");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlAlpha2, "Clien_ZlAlpha2");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlAlpha3, "Clien_ZlAlpha3");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlAlpha4, "Clien_ZlAlpha4");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlNum1, "Clien_ZlNum1");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlNum2, "Clien_ZlNum2");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlNum3, "Clien_ZlNum3");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlNum4, "Clien_ZlNum4");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlDate1, "Clien_ZlDate1");
			iterationClient.ModifierNomRG(Tiers.ClientInteropBaseRGChampCst.ZlDate2, "Clien_ZlDate2");


			// Customer family child with a null alias; its code becomes "Clien_FamTi".
			Tiers.FamtiBaseRGIteration iterationFamti = new Tiers.FamtiBaseRGIteration(null);
			this.FilleUnique.Add(iterationFamti);
			iterationFamti.ModifierNomRG(Tiers.FamtiBaseRGChampCst.Code, "Clien_FamTi");

			// Cuvée child built on aliasCuvee; code and label are renamed.
			Stock.CuveeRGIteration iterationCuvee = new Stock.CuveeRGIteration(aliasCuvee);
			this.FilleUnique.Add(iterationCuvee);
			iterationCuvee.ModifierNomRG(Stock.CuveeRGChampCst.Code, "Cuvee_Code");
			iterationCuvee.ModifierNomRG(Stock.CuveeRGChampCst.Libelle, "Cuvee_Lib");
		}

		#region CHAMPS IMPRESSION INTEROPERABILITE
		#region ARTICLE
		/// <summary>
		/// Returns null when FilleUnique is null or no article child with an empty id is found;
		/// otherwise whatever that child's ChampsImpression returns for the requested names. The
		/// property is read twice, so the list is searched twice per call.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsArticleInterop(System.Collections.Generic.List<string> nomChampRG)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationArticle != null)
				champsInterop = IterationArticle.ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// List.Find returns the first child, in the order the constructor added them, that is an
		/// ArticleBaseRGIteration with a null or empty NomComplementId, or null when none matches;
		/// casting that null gives null without an exception.
		/// </summary>
		public Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration IterationArticle
		{
			get
			{
				if (null == this.FilleUnique)
					return null;

				return (Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration)FilleUnique.Find(
					delegate(Lanlavik.GC.Common.RGIterationBase f)
					{
						return (f is Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration) && string.IsNullOrEmpty(f.NomComplementId);
					});
			}
		}
		#endregion

		#region COLIS_CONDI
		/// <summary>
		/// Same pattern as ChampsArticleInterop, for the article complement of the package
		/// conditioning; null when that child cannot be found.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsColisCondiInterop(System.Collections.Generic.List<string> nomChampRG)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationColisCondi != null)
				champsInterop = IterationColisCondi.ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// Matches on both type and the id "COLIS_CONDI", because the product child for the same
		/// conditioning carries that id too.
		/// </summary>
		public Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration IterationColisCondi
		{
			get
			{
				if (null == this.FilleUnique)
					return null;

				return (Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration)FilleUnique.Find(
					delegate(Lanlavik.GC.Common.RGIterationBase f)
					{
						return (f is Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration) && f.NomComplementId == "COLIS_CONDI";
					});
			}
		}
		#endregion

		#region COLIS_EMBAL
		/// <summary>
		/// Same pattern for the article complement of the package packaging; null when that child
		/// cannot be found.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsColisEmbalInterop(System.Collections.Generic.List<string> nomChampRG)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationColisEmbal != null)
				champsInterop = IterationColisEmbal.ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// Matches the article child with id "COLIS_EMBAL", not the product child whose id is
		/// "EMBAL_COLIS".
		/// </summary>
		public Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration IterationColisEmbal
		{
			get
			{
				if (null == this.FilleUnique)
					return null;

				return (Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration)FilleUnique.Find(
					delegate(Lanlavik.GC.Common.RGIterationBase f)
					{
						return (f is Lanlavik.GC.GestionCom.Produits.ArticleBaseRGIteration) && f.NomComplementId == "COLIS_EMBAL";
					});
			}
		}
		#endregion

		#region DOCEN
		/// <summary>
		/// Same pattern for the document header; null when FilleUnique is null or holds no header
		/// child.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsDocenInterop(System.Collections.Generic.List<string> nomChampRG)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationDocen != null)
				champsInterop = IterationDocen.ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// Matches by type only, so if more than one header child were ever added, the first one in
		/// FilleUnique would win.
		/// </summary>
		public Lanlavik.GC.GestionCom.Documents.DocenBaseRGIteration IterationDocen
		{
			get
			{
				if (null == this.FilleUnique)
					return null;

				return (Lanlavik.GC.GestionCom.Documents.DocenBaseRGIteration)FilleUnique.Find(
					delegate(Lanlavik.GC.Common.RGIterationBase f)
					{
						return f is Lanlavik.GC.GestionCom.Documents.DocenBaseRGIteration;
					});
			}
		}
		#endregion

		#region DOCLI
		/// <summary>
		/// Same pattern for the document line child.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsDocliInterop(System.Collections.Generic.List<string> nomChampRG)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationDocli != null)
				champsInterop = IterationDocli.ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// Matches by type only; the constructor adds a single DocliBaseRGIteration.
		/// </summary>
		public Lanlavik.GC.GestionCom.Documents.DocliBaseRGIteration IterationDocli
		{
			get
			{
				if (null == this.FilleUnique)
					return null;

				return (Lanlavik.GC.GestionCom.Documents.DocliBaseRGIteration)FilleUnique.Find(
					delegate(Lanlavik.GC.Common.RGIterationBase f)
					{
						return f is Lanlavik.GC.GestionCom.Documents.DocliBaseRGIteration;
					});
			}
		}
		#endregion

		#region TRANSPORTEUR
		/// <summary>
		/// Same pattern for the carrier child.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsTransInterop(System.Collections.Generic.List<string> nomChampRG)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationTrans != null)
				champsInterop = IterationTrans.ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// Matches by type only; the constructor adds a single carrier child.
		/// </summary>
		public Lanlavik.GC.GestionCom.Tiers.TransporteurInteropBaseRGIteration IterationTrans
		{
			get
			{
				if (null == this.FilleUnique)
					return null;

				return (Lanlavik.GC.GestionCom.Tiers.TransporteurInteropBaseRGIteration)FilleUnique.Find(
					delegate(Lanlavik.GC.Common.RGIterationBase f)
					{
						return f is Lanlavik.GC.GestionCom.Tiers.TransporteurInteropBaseRGIteration;
					});
			}
		}
		#endregion

		#region CLIENT
		/// <summary>
		/// Same pattern for the customer child.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsClientInterop(System.Collections.Generic.List<string> nomChampRG)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationClient != null)
				champsInterop = IterationClient.ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// Matches by type only; the constructor adds a single customer child.
		/// </summary>
		public Lanlavik.GC.GestionCom.Tiers.ClientInteropBaseRGIteration IterationClient
		{
			get
			{
				if (null == this.FilleUnique)
					return null;

				return (Lanlavik.GC.GestionCom.Tiers.ClientInteropBaseRGIteration)FilleUnique.Find(
					delegate(Lanlavik.GC.Common.RGIterationBase f)
					{
						return f is Lanlavik.GC.GestionCom.Tiers.ClientInteropBaseRGIteration;
					});
			}
		}
		#endregion

		#region FAMTI
		/// <summary>
		/// Same pattern for the customer family child.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsFamtiInterop(System.Collections.Generic.List<string> nomChampRG)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationFamti != null)
				champsInterop = IterationFamti.ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// Matches by type only; the constructor adds a single customer family child.
		/// </summary>
		public Lanlavik.GC.GestionCom.Tiers.FamtiBaseRGIteration IterationFamti
		{
			get
			{
				if (null == this.FilleUnique)
					return null;

				return (Lanlavik.GC.GestionCom.Tiers.FamtiBaseRGIteration)FilleUnique.Find(
					delegate(Lanlavik.GC.Common.RGIterationBase f)
					{
						return f is Lanlavik.GC.GestionCom.Tiers.FamtiBaseRGIteration;
					});
			}
		}
		#endregion

		#region ARTICLE ZONE LIBRE LISTE
		/// <summary>
		/// Given the children the constructor adds, only numeroZoneLibre values 1 to 4 find a list
		/// zone; 0, negative numbers or 5 and above give null. The lookup runs twice per call.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsArticleZoneLibreListeInterop(System.Collections.Generic.List<string> nomChampRG, int numeroZoneLibre)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationArticleZoneLibreListe(numeroZoneLibre) != null)
				champsInterop = IterationArticleZoneLibreListe(numeroZoneLibre).ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// The number is turned into text with the invariant culture so it compares with the ids
		/// set in the constructor; for example 3 gives "3" and matches the third list zone child.
		/// </summary>
		public Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration IterationArticleZoneLibreListe(int numeroZoneLibre)
		{
			if (null == this.FilleUnique)
				return null;

			return (Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration)FilleUnique.Find(
				delegate(Lanlavik.GC.Common.RGIterationBase f)
				{
					return (f is Lanlavik.GC.GestionCom.Produits.ArticleZoneLibreListeBaseRGIteration)
							&& f.NomComplementId == numeroZoneLibre.ToString(System.Globalization.CultureInfo.InvariantCulture);
				});
		}
		#endregion

		#region PRODUIT CARAC LIBRE
		/// <summary>
		/// Only numeroCarac values 1 to 9 find a characteristic child; any other value gives null,
		/// and the lookup runs twice per call.
		/// </summary>
		public System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> ChampsProduitCaracteristiqueLibreInterop(System.Collections.Generic.List<string> nomChampRG, int numeroCarac)
		{
			System.Collections.Generic.List<Lanlavik.GC.Common.RGChampBase> champsInterop = null;

			if (this.FilleUnique != null && this.IterationProduitCaracteristiqueLibre(numeroCarac) != null)
				champsInterop = IterationProduitCaracteristiqueLibre(numeroCarac).ChampsImpression(nomChampRG);

			return champsInterop;
		}

		/// <summary>
		/// Same conversion as the list zone lookup: 7 gives "7", and the type test keeps ids "1" to
		/// "4" from matching a list zone child.
		/// </summary>
		public Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration IterationProduitCaracteristiqueLibre(int numeroCarac)
		{
			if (null == this.FilleUnique)
				return null;

			return (Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration)FilleUnique.Find(
				delegate(Lanlavik.GC.Common.RGIterationBase f)
				{
					return (f is Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueBaseRGIteration)
							&& f.NomComplementId == numeroCarac.ToString(System.Globalization.CultureInfo.InvariantCulture);
				});
		}
		#endregion
		#endregion
	}
}
