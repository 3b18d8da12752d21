/*
 * Builds the named iteration PREPARATION_PRODUIT as a tree. The constructor first adds fields
 * flagged Calcul to Champs. It then adds child iterations to FilleUnique, each built from a
 * caller-supplied alias or null and renamed through ModifierNomRG so its fields appear under the
 * names given here. Children of the same type are told apart by NomComplementId, and the lookup
 * members find them again with List.Find on type plus that value. Each Champs...Interop method
 * resolves one child and returns its ChampsImpression result for the requested names, or null when
 * the child or FilleUnique is missing.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Common;
    using ComptaMat.Parametre;
    using GestionCom.Produits;
    using GestionCom.Stock;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public class PreparationProduitIteration : RGIterationBase
    {
        #region Constructeurs

        /// <summary>
        /// Each alias goes to one child: aliasProduit to the main product, aliasEmballageColis to
        /// the EMBAL_COLIS product and aliasCondiProduit to the CONDI product. The article,
        /// free-list and characteristic children get null instead. Order of Add matters because
        /// Find returns the first child that matches.
        /// </summary>
        public PreparationProduitIteration(string aliasColisage, string aliasColisageSynthese, string aliasExpColisageDetail, string aliasEmballageColis, string aliasProduit, string aliasFamPdt, string aliasVinAc,
            string aliasCuvee, string aliasCondiProduit)
        {
            #region Champs

            // One variable is reused, but each new RGChampBase is added to Champs before the next
            // assignment, so every entry is a separate instance.
            RGChampBase rgChamp;

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.ColisageEmbal, NomRG = PreparationProduitRGChampReserve.EmballageColis, TypeValeur = typeof(string) };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.DerniereLigne, NomRG = "PrepProduit_DerniereLigne", TypeValeur = typeof(string) };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.CirculationCode, NomRG = PreparationProduitRGChampReserve.TypeCicrulation, TypeValeur = typeof(string) };
            Champs.Add(rgChamp);
            // Called only after the CirculationCode field is already in Champs, giving it
            // Circu_Code as an additional name beside its NomRG.
            Repliquer(PreparationProduitRGChampCst.CirculationCode, "Circu_Code");

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.CirculationLibelle, NomRG = "Circu_Lib", TypeValeur = typeof(string) };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.NrColis, NomRG = "PrepProduit_NrColis", TypeValeur = typeof(int) };
            Champs.Add(rgChamp);

            // NbColis is typed double while NrColis is int, so the count can hold a fractional
            // value while the package number stays whole.
            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.NbColis, NomRG = "PrepProduit_NbColis", TypeValeur = typeof(double) };
            Champs.Add(rgChamp);

            // From here on, the fields leave TypeValeur unset, unlike those above, so they keep
            // whatever type RGChampBase starts with.
            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.TriStandard, NomRG = PreparationProduitRGChampReserve.PrepProduitTriStandard };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.TriEmballage, NomRG = PreparationProduitRGChampReserve.PrepProduitTriEmballage };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.TriColisPanache, NomRG = PreparationProduitRGChampReserve.TriColisPanache };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.EtatFiscalCode, NomRG = PreparationProduitRGChampReserve.PrepProduitEtatFiscal };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.TypeTitreMvt, NomRG = PreparationProduitRGChampReserve.PrepProduitTypeTitreMvt };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.LibarLib, NomRG = PreparationProduitRGChampReserve.LibarLib };
            Champs.Add(rgChamp);

            rgChamp = new RGChampBase { Calcul = true, NomId = PreparationProduitRGChampCst.QteParColis, NomRG = PreparationProduitRGChampReserve.PrepProduitQte };
            Champs.Add(rgChamp);

            #endregion Champs

            #region Filles

            // The detail child's weights, volume, 75 equivalent quantity and LibarId are renamed.
            // The names are matched exactly as written, so PrepProduitVolume has no underscore
            // while its neighbours do.
            ExpColisageDetailBaseRGIteration rgIterationExpColisageDetail = new ExpColisageDetailBaseRGIteration(aliasExpColisageDetail);
            FilleUnique.Add(rgIterationExpColisageDetail);
            rgIterationExpColisageDetail.ModifierNomRG(ExpColisageDetailBaseRGChampCst.PoidsNet, "PrepProduit_PoidsNet");
            rgIterationExpColisageDetail.ModifierNomRG(ExpColisageDetailBaseRGChampCst.PoidsBrut, "PrepProduit_PoidsBrut");
            rgIterationExpColisageDetail.ModifierNomRG(ExpColisageDetailBaseRGChampCst.Volume, "PrepProduitVolume");
            rgIterationExpColisageDetail.ModifierNomRG(ExpColisageDetailBaseRGChampCst.QuantiteEq75, "PrepProduit_QuantiteEq75");
            rgIterationExpColisageDetail.ModifierNomRG(ExpColisageDetailBaseRGChampCst.LibarId, "LibarId");

            ExpColisageSyntheseBaseRGIteration rgIterationExpColisageSynthe = new ExpColisageSyntheseBaseRGIteration(aliasColisageSynthese);
            FilleUnique.Add(rgIterationExpColisageSynthe);
            rgIterationExpColisageSynthe.ModifierNomRG(ExpColisageSyntheseBaseRGChampCst.Panachage, "PrepProduit_Panache");

            // The colisage child is added with no renames, so its fields keep the names its own
            // class gives them.
            ExpColisageBaseRGIteration rgIterationExpColisage = new ExpColisageBaseRGIteration(aliasColisage);
            FilleUnique.Add(rgIterationExpColisage);

            #region Produit

            ProduitBaseRGIteration rgIterationProduit = new ProduitBaseRGIteration(aliasProduit);
            FilleUnique.Add(rgIterationProduit);
            // ModifierNomRG reports success as a bool. The extra Artic_Code name is added only
            // when the rename succeeded, so a failed rename leaves no replica. The FamPdt and
            // Cuvee blocks below follow the same guard.
            if (rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.Code, PreparationProduitRGChampReserve.PrepProduitArtic))
            {
                rgIterationProduit.Repliquer(ProduitBaseRGChampCst.Code, "Artic_Code");
            }
            // These renames ignore the returned bool, so a field that cannot be renamed is simply
            // left under its original name.
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.ArticleCompose, "PrepProduit_ColisCompose");
            rgIterationProduit.ModifierNomRGCaracteristiques("Artic_Car");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.CodeAbrege, "Artic_Codab");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.TypeProduitParadox, "Artic_Type");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.StructureON, "Artic_Struc");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "Artic_LibCourt");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.Degre, "Artic_Degre");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.Tare, "Artic_Tare");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.Volume, "Artic_Volume");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.QuantiteColis, "Artic_QtColis");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.CodeBarre, "Artic_CodeBarre");

            // The article child has a null alias and no NomComplementId, and it is the only
            // ArticleBaseRGIteration added. IterationArticle matches it as long as NomComplementId
            // starts null or empty.
            ArticleBaseRGIteration rgIterationArticle = new ArticleBaseRGIteration(null);
            FilleUnique.Add(rgIterationArticle);
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.LibLong, PreparationProduitRGChampReserve.ArticleLibarLib);
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.NomUE, "Artic_NomUE");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.PoidsNet, "Artic_PdNet");
            rgIterationArticle.ModifierNomRGZlAlpha("Artic_ZlAlpha");
            rgIterationArticle.ModifierNomRGZlListe("Artic_ZlList");
            rgIterationArticle.ModifierNomRGZlNum("Artic_ZlNum");
            rgIterationArticle.ModifierNomRGZlDate("Artic_ZlDate");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.ImagePetite, "Artic_Image_Vignette");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.ImageMoyenne, "Artic_Image_Moyenne");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.ImageReelle, "Artic_Image_Reelle");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.GTIN, "Artic_GTIN");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.Description, "Artic_Description");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.DescriptionDetaillee, "Artic_Description_Detaillee");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.Conseil, "Artic_Conseils");
            rgIterationArticle.ModifierNomRG(ArticleBaseRGChampCst.EmbalCubage, "Artic_EmbalCubage");
            // Four free-list children are added, numbered by NomComplementId from 1 to 4, each set
            // before Add. IterationArticleZoneLibreListe rebuilds these strings from an int, so
            // for example 3 finds the child whose Libelle is Artic_ZlListLib3.
            ArticleZoneLibreListeBaseRGIteration rgIterationArticleZlList = null;
            rgIterationArticleZlList = new ArticleZoneLibreListeBaseRGIteration(null);
            rgIterationArticleZlList.NomComplementId = "1";
            FilleUnique.Add(rgIterationArticleZlList);
            rgIterationArticleZlList.ModifierNomRG(ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib1");
            rgIterationArticleZlList = new ArticleZoneLibreListeBaseRGIteration(null);
            rgIterationArticleZlList.NomComplementId = "2";
            FilleUnique.Add(rgIterationArticleZlList);
            rgIterationArticleZlList.ModifierNomRG(ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib2");
            rgIterationArticleZlList = new ArticleZoneLibreListeBaseRGIteration(null);
            rgIterationArticleZlList.NomComplementId = "3";
            FilleUnique.Add(rgIterationArticleZlList);
            rgIterationArticleZlList.ModifierNomRG(ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib3");
            rgIterationArticleZlList = new ArticleZoneLibreListeBaseRGIteration(null);
            rgIterationArticleZlList.NomComplementId = "4";
            FilleUnique.Add(rgIterationArticleZlList);
            rgIterationArticleZlList.ModifierNomRG(ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib4");

            // Nine characteristic children use the same numbering scheme, with NomComplementId
            // from 1 to 9. IterationProduitCaracteristiqueLibre(9) finds the Artic_CarLib9 one,
            // and 10 finds nothing.
            ProduitCaracteristiqueBaseRGIteration rgIterationProduitCarac = null;
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "1";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib1");
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "2";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib2");
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "3";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib3");
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "4";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib4");
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "5";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib5");
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "6";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib6");
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "7";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib7");
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "8";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib8");
            rgIterationProduitCarac = new ProduitCaracteristiqueBaseRGIteration(null);
            rgIterationProduitCarac.NomComplementId = "9";
            FilleUnique.Add(rgIterationProduitCarac);
            rgIterationProduitCarac.ModifierNomRG(ProduitCaracteristiqueBaseRGChampCst.Libelle, "Artic_CarLib9");

            // Reusing rgIterationProduit does not touch the main product child, which is already
            // stored in FilleUnique. This second product child is marked EMBAL_COLIS and exposes
            // its QuantiteColis as PrepProduitQtMax.
            rgIterationProduit = new ProduitBaseRGIteration(aliasEmballageColis);
            rgIterationProduit.NomComplementId = "EMBAL_COLIS";
            FilleUnique.Add(rgIterationProduit);
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.QuantiteColis, "PrepProduitQtMax");
            #endregion Produit

            #region FamPdt

            FamPdtBaseRGIteration rgIterationFamPdt = new FamPdtBaseRGIteration(aliasFamPdt);
            FilleUnique.Add(rgIterationFamPdt);
            if (rgIterationFamPdt.ModifierNomRG(FamPdtBaseRGChampCst.Code, "PrepProduit_FamAr"))
            {
                // After the guarded rename, the family code gets two extra names: Artic_RgpRegie
                // and Artic_FamAr.
                rgIterationFamPdt.Repliquer(FamPdtBaseRGChampCst.Code, "Artic_RgpRegie");
                rgIterationFamPdt.Repliquer(FamPdtBaseRGChampCst.Code, "Artic_FamAr");
            }
            if (rgIterationFamPdt.ModifierNomRG(FamPdtBaseRGChampCst.LibelleCourt, "PrepProduit_FamArtLib"))
            {
                rgIterationFamPdt.Repliquer(FamPdtBaseRGChampCst.LibelleCourt, "FamArt_Libelle");
            }

            // This rename is not guarded, so Artic_GRegie is never replicated and its failure goes
            // unnoticed.
            rgIterationFamPdt.ModifierNomRG(FamPdtBaseRGChampCst.ArticleVinAlc, "Artic_GRegie");
            VinAlcBaseRGIteration rgIterationVinAc = new VinAlcBaseRGIteration(aliasVinAc);
            FilleUnique.Add(rgIterationVinAc);
            rgIterationVinAc.ModifierNomRG(VinAlcBaseRGChampCst.ZoneViticoleId, "FamArt_ZViti");

            #endregion FamPdt

            // A third product child, marked CONDI, exposes only its code and short label under the
            // Artic_ prefix.
            rgIterationProduit = new ProduitBaseRGIteration(aliasCondiProduit);
            rgIterationProduit.NomComplementId = "CONDI";
            FilleUnique.Add(rgIterationProduit);
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.Code, "Artic_Condi");
            rgIterationProduit.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "Artic_LibCondi");

            #region Cuvees

            CuveeRGIteration rgIterationCuvee = new CuveeRGIteration(aliasCuvee);
            FilleUnique.Add(rgIterationCuvee);
            // The same guard as the product and family blocks: Artic_Cuvee and Artic_Cuvee_Libelle
            // are added only when their matching rename succeeded.
            if (rgIterationCuvee.ModifierNomRG(CuveeRGChampCst.Code, "PrepProduit_Cuvee"))
            {
                rgIterationCuvee.Repliquer(CuveeRGChampCst.Code, "Artic_Cuvee");
            }
            if (rgIterationCuvee.ModifierNomRG(CuveeRGChampCst.Libelle, "PrepProduit_Cuvee_Libelle"))
            {
                rgIterationCuvee.Repliquer(CuveeRGChampCst.Libelle, "Artic_Cuvee_Libelle");
            }

            #endregion Cuvees

            #endregion Filles
        }

        #endregion Constructeurs

        #region Propriétés

        #region Iteration

        /// <summary>
        /// A constant name that identifies this iteration; it does not depend on any alias passed
        /// to the constructor.
        /// </summary>
        public override string Nom
        {
            get { return "PREPARATION_PRODUIT"; }
        }

        #endregion Iteration

        #endregion Propriétés

        #region Méthodes

        #region Articles

        /// <summary>
        /// Returns null, not an empty list, when FilleUnique is null or no article child exists, so
        /// callers must check for null before iterating.
        /// </summary>
        public List<RGChampBase> ChampsArticleInterop(List<string> nomChampRG)
        {
            List<RGChampBase> rgListchampInterop = null;
            if (FilleUnique != null && IterationArticle != null)
            {
                rgListchampInterop = IterationArticle.ChampsImpression(nomChampRG);
            }
            return rgListchampInterop;
        }

        #region Propriétés

        public ArticleBaseRGIteration IterationArticle
        {
            get
            {
                if (FilleUnique != null)
                {
                    // Matches a null or empty NomComplementId, which is what separates the plain
                    // article child from any numbered or named article sibling. The cast is safe
                    // on a miss because Find then returns null.
                    return (ArticleBaseRGIteration)FilleUnique.Find(f => f is ArticleBaseRGIteration && string.IsNullOrEmpty(f.NomComplementId));
                }
                return null;
            }
        }

        #endregion Propriétés

        #region Articles Condi

        public List<RGChampBase> ChampsArticleCondiInterop(List<string> nomChampRG)
        {
            List<RGChampBase> rgListchampInterop = null;
            if (FilleUnique != null && IterationArticleCondi != null)
            {
                rgListchampInterop = IterationArticleCondi.ChampsImpression(nomChampRG);
            }
            return rgListchampInterop;
        }

        #region Propriétés

        /// <summary>
        /// The match on ARTIC_CONDI is an ordinal, case-sensitive string comparison. The getter
        /// returns null when FilleUnique is null or no article child carries exactly that value.
        /// </summary>
        public ArticleBaseRGIteration IterationArticleCondi
        {
            get
            {
                if (FilleUnique != null)
                {
                    return (ArticleBaseRGIteration)FilleUnique.Find(f => f is ArticleBaseRGIteration && f.NomComplementId == "ARTIC_CONDI");
                }
                return null;
            }
        }

        #endregion Propriétés

        #endregion Articles Condi

        #endregion Articles

        #region Article Zone Libre

        /// <summary>
        /// The lookup runs twice, once for the test and once for the call, which means two linear
        /// scans of FilleUnique. Both give the same child because nothing changes the list in
        /// between. With numeroZoneLibre 2, the fields come from the Artic_ZlListLib2 child; with 0
        /// or 5, the result is null.
        /// </summary>
        public List<RGChampBase> ChampsArticleZoneLibreListeInterop(List<string> nomChampRG, int numeroZoneLibre)
        {
            List<RGChampBase> rgListchampInterop = null;
            if (FilleUnique != null && IterationArticleZoneLibreListe(numeroZoneLibre) != null)
            {
                rgListchampInterop = IterationArticleZoneLibreListe(numeroZoneLibre).ChampsImpression(nomChampRG);
            }
            return rgListchampInterop;
        }

        #region Propriétés

        public ArticleZoneLibreListeBaseRGIteration IterationArticleZoneLibreListe(int numeroZoneLibre)
        {
            if (FilleUnique != null)
            {
                // Formatting with InvariantCulture keeps the text independent of the thread
                // culture, so the int compares reliably against the 1 to 4 strings set in the
                // constructor.
                return (ArticleZoneLibreListeBaseRGIteration)FilleUnique.Find(f => f is ArticleZoneLibreListeBaseRGIteration && f.NomComplementId == numeroZoneLibre.ToString(CultureInfo.InvariantCulture));
            }
            return null;
        }

        #endregion Propriétés

        #endregion Article Zone Libre

        #region Produit Caracteristique Libre

        /// <summary>
        /// Same two-scan pattern as the free-list method, over characteristics 1 to 9. Any other
        /// number yields null rather than an empty list.
        /// </summary>
        public List<RGChampBase> ChampsProduitCaracteristiqueLibreInterop(List<string> nomChampRG, int numeroCarac)
        {
            List<RGChampBase> rgListchampInterop = null;
            if (FilleUnique != null && IterationProduitCaracteristiqueLibre(numeroCarac) != null)
            {
                rgListchampInterop = IterationProduitCaracteristiqueLibre(numeroCarac).ChampsImpression(nomChampRG);
            }
            return rgListchampInterop;
        }

        #region Propriétés

        public ProduitCaracteristiqueBaseRGIteration IterationProduitCaracteristiqueLibre(int numeroCarac)
        {
            if (FilleUnique != null)
            {
                // The int is formatted with InvariantCulture to match the 1 to 9 NomComplementId
                // strings. Find returns the first match, so if a second child with the same number
                // were added later, it would never be reached.
                return (ProduitCaracteristiqueBaseRGIteration)FilleUnique.Find(f => f is ProduitCaracteristiqueBaseRGIteration && f.NomComplementId == numeroCarac.ToString(CultureInfo.InvariantCulture));
            }
            return null;
        }

        #endregion Propriétés

        #endregion Produit Caracteristique Libre

        #endregion Méthodes
    }
}
