using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Règles Métiers concernant l'entité Coupage.
    /// </summary>
    public static class CoupageRules
    {

        /// <summary>
        /// Fonction d'ajout d'un coupage dans le cache.
        /// </summary>
        /// <param name="coupage">Coupage.</param>
        /// <param name="produitRequetesCache">Collection d'informations sur les produits stockés dans le cache mémoire.</param>
        public static void AjouterRequeteCache(Coupage coupage, Produits.ProduitRequetesCache produitRequetesCache)
        {
            AjouterProduitRequeteCache(coupage, produitRequetesCache);
        }

        /// <summary>
        /// Ajoute le produit du coupage dans le cache.
        /// </summary>
        /// <param name="coupage">Coupage avec liste des produits à ajouter.</param>
        /// <param name="produitRequetesCache">Collection d'informations sur les produits stockés dans le cache mémoire.</param>
        private static void AjouterProduitRequeteCache(Coupage coupage, Produits.ProduitRequetesCache produitRequetesCache)
        {
            // A null blend adds nothing. The cache collection itself is used without a null check.
            if (coupage != null)
            {
                Produits.ProduitRequeteCache produitRequeteCache = null;
                // The header product is registered first, then each line product; duplicate ids
                // are added as they are, without any check.
                produitRequeteCache = new Produits.ProduitRequeteCache() { CleTechnique = coupage.ProduitDetail.Id };
                produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);
                foreach (CoupageDetail coupageDetail in coupage.Lignes)
                {
                    produitRequeteCache = new Produits.ProduitRequeteCache() { CleTechnique = coupageDetail.ProduitDetail.Id };
                    produitRequetesCache.ProduitRequeteCache.Add(produitRequeteCache);
                }
            }
        }

        /// <summary>
        /// Faire le contrôle de la quantité dans le coupage
        /// </summary>
        /// <param name="quantite">La quantité du coupage</param>
        /// <param name="uniteStock">Unité de stock produit coupage</param>
        /// <param name="produitId">Id du produit coupage</param>
        /// <param name="condiId">Id du conditionnement coupage</param>
        /// <param name="fournisseurDonnee">Gestion des codes : coupage.</param>
        /// <returns>Résultat de la requête pour le calcul de la quantité convertie en volume.</returns>
        public static Data.BusinessResult<decimal> ControlerCoupageDonnerVolume(double quantite, string uniteStock, Guid produitId, Guid condiId, ICoupageControl fournisseurDonnee)
        {
            Lanlavik.Requires.NotNull(fournisseurDonnee, nameof(fournisseurDonnee));
            Data.BusinessResult<decimal> resultat = new Data.BusinessResult<decimal>();
            Data.BusinessResult<Produits.Conditionnement> brCondi = fournisseurDonnee.DonnerCondiDepuisId(condiId);
            resultat.Merge(brCondi);
            Data.BusinessResult<Produits.Produit> brProduit = fournisseurDonnee.DonnerProduitDepuisId(produitId);
            resultat.Merge(brProduit);
            Data.BusinessResult<Produits.Emballage> brEmbal;
            // When there is no product or no packaging on it, an empty result is used, so the
            // conversion below receives a package quantity of 0 and a null packaging code.
            if (brProduit.Value != null && !GuidHelper.IsNullOrEmpty(brProduit.Value.EmballageId))
            {
                brEmbal = fournisseurDonnee.DonnerEmbalDepuisId(brProduit.Value.EmballageId.Value);
                resultat.Merge(brEmbal);
            }
            else
            {
                brEmbal = new Data.BusinessResult<Produits.Emballage>();
            }
            Data.BusinessResult errConv;
            // Missing container or packaging values are passed as zero and null instead of
            // stopping here; any problem with them is left to the conversion to report through
            // errConv.
            decimal qtVolumeTotal = StockRules.ConvQtStockVersVolume(quantite, uniteStock,
                brCondi.Value == null ? decimal.Zero : brCondi.Value.Volume, brCondi.Value?.Code,
                (brEmbal.Value == null ? 0 : brEmbal.Value.QtColis), brEmbal.Value?.Code,
                out errConv);
            resultat.Value = qtVolumeTotal;
            // The conversion can return a volume and warnings at once, so both the value and
            // errConv are kept.
            resultat.Merge(errConv);//Il faut récupérer également les warnings de la fonction.

            return resultat;
        }

        /// <summary>
        /// Il faut se reporter à l'article V-E.2.c du guide LexNAT-INAO.
        /// </summary>
        /// <param name="coupageEnteteOuDetail">Entete coupage ou détail d'un coupage.</param>
        /// <param name="vinAlc">Vin du coupage dont il faut contrôler le degré.</param>
        /// <returns>Résultat de la requête.</returns>
        [SuppressMessage("Critical Code Smell", "S2589:Boolean expressions should not be gratuitous", Justification = "la valeur est bien utilisée indirectement.")]
        public static Data.BusinessResult ControlerCoupageDegre<T>(T coupageEnteteOuDetail, ComptaMat.Parametre.VinAlc vinAlc)
        {
            Data.BusinessResult resultat = new Data.BusinessResult();
            // When there is no wine class, the degree is not checked and the result is empty.
            if (vinAlc != null)
            {
                double degre;
                // T is not constrained. Anything that is not a Coupage is treated as a
                // CoupageDetail, and a value of another type, or a detail without a product, is
                // checked with degree 0.
                if (coupageEnteteOuDetail is Coupage)
                {
                    degre = (coupageEnteteOuDetail as Coupage).DegreObtenu;
                }
                else
                {
                    degre = (coupageEnteteOuDetail as CoupageDetail)?.ProduitDetail?.Degre ?? 0;
                }
                // The violations are merged as they are and then added again, tied to the matching
                // degree property, so the UI can point at the right field.
                Data.BusinessResult brDegre = ComptaMat.Parametre.VinAlcRules.ControlerDegre(vinAlc, degre);
                resultat.Merge(brDegre);
                if (brDegre.HasViolations())
                {
                    foreach (Data.BusinessViolation businessViolation in brDegre.Violations)
                    {
                        if (coupageEnteteOuDetail is Coupage)
                        {
                            Coupage coupage = (coupageEnteteOuDetail as Coupage);
                            if (businessViolation.Level == Data.BusinessViolationLevel.Error)
                            {
                                resultat.AddError(() => coupage.DegreObtenu, businessViolation.ErrorKind, businessViolation.Message, businessViolation.Arguments);
                            }
                            else
                            {
                                resultat.AddWarning(() => coupage.DegreObtenu, businessViolation.ErrorKind, businessViolation.Message, businessViolation.Arguments);
                            }
                        }
                        else
                        {
                            CoupageDetail coupageDetail = (coupageEnteteOuDetail as CoupageDetail);
                            if (businessViolation.Level == Data.BusinessViolationLevel.Error)
                            {
                                resultat.AddError(() => coupageDetail.ProduitDetail.Degre, businessViolation.ErrorKind, businessViolation.Message, businessViolation.Arguments);
                            }
                            else
                            {
                                resultat.AddWarning(() => coupageDetail.ProduitDetail.Degre, businessViolation.ErrorKind, businessViolation.Message, businessViolation.Arguments);
                            }

                        }
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Controle de l'entête de coupage.
        /// Il faut se reporter à l'article V-E.2.a du guide LexNAT-INAO.
        /// </summary>
        /// <param name="coupage">Coupage.</param>
        /// <param name="fournisseurDonnee">Gestion des codes : va servir pour le contrôle de référence.</param>
        /// <returns>Résultat de la requête.</returns>
        public static Data.BusinessResult ControlerCoupageEntete(Coupage coupage, ICoupageControl fournisseurDonnee)
        {
            Lanlavik.Requires.NotNull(fournisseurDonnee, nameof(fournisseurDonnee));
            Data.BusinessResult resultat = new Data.BusinessResult();
            // Without a header product code, no other header check runs, so a single error is
            // reported.
            if (GuidHelper.IsNullOrEmpty(coupage.ProduitDetail.Id))                                             //Code produit entete du coupage obligatoire.
            {
                resultat.AddError(() => coupage.ProduitDetail.Id, Common.BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, Common.BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
            }
            else
            {
                // Fewer than two lines is reported, but the other checks still go on, so more
                // errors can follow.
                if (coupage.Lignes.Count < 2)                                                                   //Il faut au moins 2 lignes pour calculer un coupage.
                {
                    resultat.AddError(() => coupage.Lignes, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Coupage.MsgPlusieursLignes);
                }
                Data.BusinessResult<ComptaMat.Parametre.VinAlc> brVinAlcEntete = fournisseurDonnee.DonnerVinAlcDepuisProduitId(coupage.ProduitDetail.Id);    //Le produit renseigné en entête doit être destiné à l'élaboration des VEF.
                resultat.Merge(brVinAlcEntete);
                // The degree check only runs when nothing has failed so far, including the code
                // and line count checks above, since IsSuccess covers the whole accumulated
                // result.
                if (resultat.IsSuccess)
                {
                    resultat.Merge(ControlerCoupageDegre(coupage, brVinAlcEntete.Value));                       //GA_COUPAGE.DEGRE_OBTENU doit être cohérent avec le degré des vins alcool (GP_VINALC.DEGRE_MAX  et GP_VINALC.DEGRE_MIN ).
                }
                Data.BusinessResult<Produits.Conditionnement> brCondiEntete = fournisseurDonnee.DonnerCondiDepuisId(coupage.ProduitDetail.CondiId);
                resultat.Merge(brCondiEntete);
                // Same gating: when any earlier error exists, the non-bulk container check is
                // skipped.
                if (resultat.IsSuccess)
                {
                    // A blend must use a container that is not in bulk; a container that cannot be
                    // found is treated the same way.
                    if (brCondiEntete.Value == null || brCondiEntete.Value.Loge)
                    {
                        resultat.AddError(() => coupage.ProduitDetail.CondiId, BusinessErrorKindsGestionCom.Coupage.ConditionnementNonLogeObligatoire, BusinessErrorResGestionCom.Coupage.ConditionnementNonLogeObligatoireFmt);
                    }
                }
                Data.BusinessResult<decimal> brVolumeCoupage = ControlerCoupageDonnerVolume(coupage.QtObtenue, coupage.ProduitDetail.UniteStockId, coupage.ProduitDetail.Id, coupage.ProduitDetail.CondiId, fournisseurDonnee);  //Le contrôle de cohérence se fait sur les quantités GA_COUPAGE.QTE_OBTENUE et GA_COUPAGEDETAIL.QTE.
                resultat.Merge(brVolumeCoupage);
                // When the header quantity converts to zero volume, none of the percentage checks
                // can run, and a "total volume zero" error is raised instead.
                if (brVolumeCoupage.Value != decimal.Zero)
                {
                    if (brVinAlcEntete.Value == null)
                    {
                        return resultat;
                    }
                    Guid? vinAlcId = null;
                    decimal qtCoupageMillesime = 0, qtCoupageCepage = 0;
                    bool isVinsCoupageDifferents = false;
                    Data.BusinessResult<ComptaMat.Parametre.VinAlc> brVinAlc;
                    foreach (CoupageDetail coupageDetail in coupage.Lignes)
                    {
                        brVinAlc = fournisseurDonnee.DonnerVinAlcDepuisProduitId(coupageDetail.ProduitDetail.Id);
                        resultat.Merge(brVinAlc);
                        if (brVinAlc.Value == null)
                        {
                            continue;
                        }
                        // The first line's wine class becomes the reference; any later line with a
                        // different class marks the blend as mixing classes.
                        if (GuidHelper.IsNullOrEmpty(vinAlcId))
                        {
                            // Lines without a wine class were skipped above, so brVinAlc.Value
                            // is set here.
                            vinAlcId = brVinAlc.Value.Id;                                                                       //Permet de détecter si le vin alcool n'a pas changé. Le genre, l'appellation, la couleur, le cépage, l'année de récolte, l'origine et le millesime doivent être inchangés pour calculer la différence.
                        }
                        else if (!GuidHelper.IsEqual(vinAlcId, brVinAlc.Value.Id))
                        {
                            isVinsCoupageDifferents = true;
                        }

                        Data.BusinessResult<decimal> brVolumeLigneCoupage = null;
                        // A line counts toward the vintage share only when the header's wine class
                        // requires a vintage and the line's vintage equals the header's; lines
                        // with another vintage are left out of the numerator while still being
                        // part of the total volume.
                        if (brVinAlcEntete.Value.Millesime && GuidHelper.IsEqual(coupage.ProduitDetail.MillesimeId, coupageDetail.ProduitDetail.MillesimeId))    //On contrôle uniquement le millesime si cela est indiqué sur le VinAlc de l'entête et que le millesime en entête est le même qu'en ligne.
                        {
                            // The line volume computed here is kept in brVolumeLigneCoupage so the
                            // grape variety check below can reuse it instead of converting the
                            // same line twice.
                            brVolumeLigneCoupage = ControlerCoupageDonnerVolume(coupageDetail.Quantite, coupageDetail.ProduitDetail.UniteStockId, coupageDetail.ProduitDetail.Id, coupageDetail.ProduitDetail.CondiId, fournisseurDonnee);
                            resultat.Merge(brVolumeLigneCoupage);
                            qtCoupageMillesime += brVolumeLigneCoupage.Value;
                        }
                        if (brVinAlcEntete.Value.CepageId != null)      //On contrôle uniquement le cépage si cela est indiqué sur le VinAlc de l'entête.
                        {
                            // Lines whose class has no variety compare equal to a header with an
                            // empty variety id, because both sides fall back to Guid.Empty.
                            if (brVinAlcEntete.Value.CepageId.GetValueOrDefault() == brVinAlc.Value.CepageId.GetValueOrDefault())                   //Le cépage de l'entetê doit être le même que celui de la ligne.
                            {
                                // Volume is only computed here when the vintage branch above did
                                // not already compute it for this line.
                                if (brVolumeLigneCoupage == null)
                                {
                                    brVolumeLigneCoupage = ControlerCoupageDonnerVolume(coupageDetail.Quantite, coupageDetail.ProduitDetail.UniteStockId, coupageDetail.ProduitDetail.Id, coupageDetail.ProduitDetail.CondiId, fournisseurDonnee);
                                    resultat.Merge(brVolumeLigneCoupage);
                                    resultat.Merge(brVolumeLigneCoupage);
                                }
                                qtCoupageCepage += brVolumeLigneCoupage.Value;
                            }
                        }
                    }
                    //Les deux contrôles suivants ont des analogies au niveau du code, mais il vaut mieux éviter de faire une méthode spécifique. En effet, les choix des arguments et des messages va rendre la méthode peu compréhensible.
                    if (brVinAlcEntete.Value.Millesime && Math.Round(Math.RoundKind.Nearest, Convert.ToDecimal((100 * Convert.ToDecimal(qtCoupageMillesime)) / brVolumeCoupage.Value), 2) < 85)    //Contrôle des millesimes.
                    {
                        Data.BusinessResult<ComptaMat.Parametre.Millesime> brMillesime = fournisseurDonnee.DonnerMillesimeDepuisId(coupage.ProduitDetail.MillesimeId.Value);
                        resultat.Merge(brMillesime);
                        if (brMillesime.Value != null)
                        {
                            resultat.AddError(() => coupage.ProduitDetail.Id, Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Coupage.MsgMillesimeDifferent85Fmt, brMillesime.Value.Code);
                        }
                    }
                    // Same 85% rule on grape variety, but a shortfall is only a warning, not an
                    // error, so it does not make the result fail. For example, 800 L of matching
                    // variety in 1000 L gives 80.00 and raises the warning.
                    if (brVinAlcEntete.Value.CepageId != null && Math.Round(Math.RoundKind.Nearest, Convert.ToDecimal((100 * Convert.ToDecimal(qtCoupageCepage)) / brVolumeCoupage.Value), 2) < 85)   //Contrôle des cépages.
                    {
                        Data.BusinessResult<ComptaMat.Parametre.Cepage> brCepage = fournisseurDonnee.DonnerCepageDepuisId(brVinAlcEntete.Value.CepageId.Value);
                        resultat.Merge(brCepage);
                        if (brCepage.Value != null)
                        {
                            resultat.AddWarning(Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Coupage.MsgCepageDifferent85Fmt, brCepage.Value.Libelle);
                        }
                    }
                    //Contrôle variété vigne : Le champ variété vigne sur VEF doit être renseigné selon la règle : 
                    if (!GuidHelper.IsEqual(vinAlcId, brVinAlcEntete.Value.Id))                             //Si le produit VI du champs Works ne correspond pas avec celui des étiquettes (sauf si AOC Champagne rosé).
                    {
                        isVinsCoupageDifferents = true;
                    }
                    // A mixed blend only raises a warning, and none at all for a rosé Champagne
                    // blend.
                    if (isVinsCoupageDifferents && !EstCoupageChampagneRose(brVinAlcEntete.Value.InaoAppelationId, brVinAlcEntete.Value.CouleurId))
                    {
                        resultat.AddWarning(Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Coupage.MsgFamilleDifferente);
                    }
                }
                else
                {
                    resultat.AddError(Common.BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Coupage.MsgVolumeTotalZero);
                }
            }
            return resultat;
        }

        /// <summary>
        /// Controle du détail d'un coupage.
        /// Il faut se reporter à l'article V-E.2.b du guide LexNAT-INAO.
        /// </summary>
        /// <param name="coupageDetail">Produit coupage.</param>
        /// <param name="fournisseurDonnee">Gestion des codes : va servir pour le contrôle de référence.</param>
        /// <returns>Résultat de la requête.</returns>
        public static Data.BusinessResult ControlerCoupageDetail(CoupageDetail coupageDetail, ICoupageControl fournisseurDonnee)
        {
            Lanlavik.Requires.NotNull(fournisseurDonnee, nameof(fournisseurDonnee));
            Data.BusinessResult resultat = new Data.BusinessResult();
            // A line without a product code gets only the "code required" error and no other
            // check.
            if (!GuidHelper.IsNullOrEmpty(coupageDetail.ProduitDetail.Id))  //certifier que le produit existe dans cette table
            {
                Data.BusinessResult<Produits.Conditionnement> brCondi = fournisseurDonnee.DonnerCondiDepuisId(coupageDetail.ProduitDetail.CondiId);
                resultat.Merge(brCondi);
                if (resultat.IsSuccess)
                {
                    if (brCondi.Value == null || brCondi.Value.Loge)
                    {
                        resultat.AddError(() => coupageDetail.ProduitDetail.CondiId, BusinessErrorKindsGestionCom.Coupage.ConditionnementNonLogeObligatoire, BusinessErrorResGestionCom.Coupage.ConditionnementNonLogeObligatoireFmt, brCondi.Value != null ? brCondi.Value.Code : string.Empty);
                    }

                }
                // Only exactly zero is rejected here; a negative quantity gets through this test.
                if (coupageDetail.Quantite != 0)            // La quantité des valeurs détail du coupage à +0.001 près ne doit pas être négative.
                {
                    Data.BusinessResult<ComptaMat.Parametre.VinAlc> brVinAlc = fournisseurDonnee.DonnerVinAlcDepuisProduitId(coupageDetail.ProduitDetail.Id);    //Le produit renseigné en détail doit être destiné à l'élaboration des VEF.
                    resultat.Merge(brVinAlc);
                    // The degree check only runs when the container check and the wine class
                    // lookup left no errors.
                    if (resultat.IsSuccess)
                    {
                        resultat.Merge(ControlerCoupageDegre(coupageDetail, brVinAlc.Value));                   //GA_COUPAGEDETAIL.DEGRE doit être cohérent avec le degré des vins alcool (GP_VINALC.DEGRE_MAX  et GP_VINALC.DEGRE_MIN ).
                    }
                }
                else
                {
                    resultat.AddError(() => coupageDetail.Quantite, Common.BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, Common.BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
                }
            }
            else
            {
                resultat.AddError(() => coupageDetail.ProduitDetail.Id, Common.BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, Common.BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
            }
            return resultat;
        }

        /// <summary>
        /// Permet de calculer le prix unitaire d'un coupage, lorsque celui-ci n'a pas de prix indiqué sur l'entête.
        /// Il faut se reporter à la documentation de référence.
        /// </summary>
        /// <param name="coupage">Coupage pour faire le calcul.</param>
        /// <param name="fournisseurDonnee">Gestion des codes : coupage.</param>
        /// <returns>Résultat de la requête.</returns>
        public static Data.BusinessResult<double> CalculerPrixUnitaire(Coupage coupage, ICoupageControl fournisseurDonnee)
        {
            Lanlavik.Requires.NotNull(coupage, nameof(coupage));
            Data.BusinessResult<double> resultat = new Data.BusinessResult<double>();
            // With a zero obtained quantity the division below cannot run, and the value stays at
            // its default.
            if (coupage.QtObtenue != 0)
            {
                double montantCoupage = 0;
                double qtCoupage = 0;
                Data.BusinessResult<Produits.Produit> brProduit;
                Data.BusinessResult<Produits.Emballage> brEmbal;
                Data.BusinessResult<Produits.Conditionnement> brCondi;
                decimal qtVolumePrime;
                foreach (CoupageDetail coupageDetail in coupage.Lignes)
                {
                    brProduit = fournisseurDonnee.DonnerProduitDepuisId(coupageDetail.ProduitDetail.Id);
                    resultat.Merge(brProduit);
                    // Once a line fails, IsSuccess stays false, so later lines are skipped and the
                    // price only reflects the lines before the failure.
                    if (resultat.IsSuccess && brProduit.Value != null)
                    {
                        if (!GuidHelper.IsNullOrEmpty(brProduit.Value.EmballageId))
                        {
                            brEmbal = fournisseurDonnee.DonnerEmbalDepuisId(brProduit.Value.EmballageId.Value);
                            resultat.Merge(brEmbal);
                        }
                        else
                        {
                            brEmbal = new Data.BusinessResult<Produits.Emballage>();
                        }
                        brCondi = fournisseurDonnee.DonnerCondiDepuisId(coupageDetail.ProduitDetail.CondiId);
                        resultat.Merge(brCondi);
                        // The amount is the sum of quantity × unit price per line, divided by the
                        // header's obtained quantity; e.g. lines 100×2.0 and 300×1.0 with
                        // QtObtenue 400 give 500/400 = 1.25.
                        montantCoupage += (coupageDetail.Quantite * coupageDetail.PrixUnitaire);
                        Data.BusinessResult errConv;

                        qtVolumePrime = StockRules.ConvQtStockVersVolume(coupageDetail.Quantite, coupageDetail.ProduitDetail.UniteStockId,
                            (brCondi.Value == null ? decimal.Zero : brCondi.Value.Volume), (brCondi.Value == null ? string.Empty : brCondi.Value.Code),
                            ((brEmbal.Value == null ? 0 : brEmbal.Value.QtColis)), (brEmbal.Value == null ? string.Empty : brEmbal.Value.Code),
                            out errConv);
                        resultat.Merge(errConv);
                        // The summed volume does not feed into the price; only the messages from
                        // the conversion affect the result.
                        qtCoupage += Convert.ToDouble(qtVolumePrime);
                        resultat.Merge(errConv);
                    }
                }
                resultat.Value = (montantCoupage / coupage.QtObtenue);
            }
            return resultat;
        }

        /// <summary>
        /// Permet de savoir si le produit est un coupage champagne rosé suivant une logique définie par le GALGCOM-380. 
        /// La fonction est exposée dans le rule CoupageRules afin d'être ré-utilisée côté Web (logique nécessaire dans le cadre du GALGCOM-782). 
        /// </summary>
        /// <param name="inaoAppellationObtenueId">Appellation inao du produit.</param>
        /// <param name="couleurObtenue">Couleur du produit.</param>
        /// <returns>Vrai si le produit est un coupage champagne rosé.</returns>
        public static bool EstCoupageChampagneRose(int? inaoAppellationObtenueId, string couleurObtenue)
        {
            // A missing appellation is checked as 0. The colour is compared ignoring case, and a
            // null colour never matches.
            return ComptaMat.Parametre.VinAlcRules.EstVinDestineElaborationChampagne(inaoAppellationObtenueId.GetValueOrDefault()) &&
                string.Equals(couleurObtenue, ComptaMat.Parametre.ParametreCst.CouleurCode.Rose, StringComparison.OrdinalIgnoreCase);
        }
    }
}
