/*
 * Validates a downgrade or fallback movement (DeclassementRepli) between an entering product and
 * an exiting product. It checks the entity itself (location management, degree, bottle count or
 * volume, duty detention) and then checks that the two articles are compatible (conditioning,
 * fiscal state, quality, colour, vintage and taxable product categories). Facts about the
 * articles, such as whether they manage locations or are strong alcohol, are worked out by the
 * caller and passed in as flags and codes. ControlerEntite and
 * ControlerCompatibiliteCategoriePdtImp add violations to a BusinessResult the caller supplies.
 * ControlerCompatibiliteDesArticles builds and returns a new result, merging into it the result of
 * the private vintage check.
 */
using Lanlavik;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe STATIQUE "DeclassementRepliRules" : Classe contenant les Regles métier correspondant à l'entité DeclassementRepli
    /// </summary>
    public static class DeclassementRepliRules
    {
        /// <summary>
        /// Controles appelés par le pre-valider de l'enitité, des articles qui ne gère pas les emplacement ou des alcool fort qui manque le degré
        /// </summary>
        /// <param name="entiteAValider">Entité de declassement en cours de traitement et à valider</param>
        /// <param name="codeArticleEntrant">Code de l'article entrant. Propriété sur le serveur, permet di ternir algébriquement avec les résultats des controles.</param>
        /// <param name="codeArticleSortant">Code d'artciel de sortie</param>
        /// <param name="articleEntrantGestEmp">Indique si l'article entrant gère les emplacement.</param>
        /// <param name="articleSortantGestEmp">Indique si l'article sortant gère les emplacement</param>
        /// <param name="estCondiLoge">Indique s'il s'agit d'un conditionnement Loge (donc nécessite un nombre de bouteilles)</param>
        /// <param name="estBib">Indique s'il s'agit d'un conditionnement estBib(donc nécessite un nombre de bouteilles)</param>
        /// <param name="estAlcoolFort">Indique s'il s'agit d'un alcool fort (donc nécessite un degré)</param>
        /// <param name="gestionErreur">résultat du pre-valider de l'entité à remplir</param>
        public static void ControlerEntite(DeclassementRepli entiteAValider, string codeArticleEntrant, string codeArticleSortant, bool articleEntrantGestEmp, bool articleSortantGestEmp, bool estCondiLoge, bool estBib, bool estAlcoolFort, BusinessResult gestionErreur)
        {
            #region Contrôles
            // Both arguments are checked before any use. Nothing is returned: violations are added
            // to gestionErreur, so the caller reads them from its own reference.
            Requires.NotNull(gestionErreur, "gestionErreur");
            Requires.NotNull(entiteAValider, "entiteAValider");

            // Location errors go on the ProduitKey property of the matching detail entity, not on
            // the movement, so each side's product can be flagged on its own. Both flags can be
            // true, which gives two violations, each carrying its own article code as message
            // argument.
            if (articleEntrantGestEmp)
            {
                gestionErreur.EntitiesRef[entiteAValider.ProduitEntrantDetail].PropertiesRef["ProduitKey"].Violations.Add(BusinessErrorKindsGestionCom.DeclassementRepli.GestionEmpImpossible, BusinessViolationLevel.Error, BusinessErrorResGestionCom.DeclassementRepli.GestionEmpImpossible, codeArticleEntrant);
            }
            if (articleSortantGestEmp)
            {
                gestionErreur.EntitiesRef[entiteAValider.ProduitSortantDetail].PropertiesRef["ProduitKey"].Violations.Add(BusinessErrorKindsGestionCom.DeclassementRepli.GestionEmpImpossible, BusinessViolationLevel.Error, BusinessErrorResGestionCom.DeclassementRepli.GestionEmpImpossible, codeArticleSortant);
            }

            // A degree is required only for strong alcohol. A missing Degre and a Degre of zero
            // are treated the same; any non-zero value passes this check.
            if (estAlcoolFort)
            {
                if (entiteAValider.Degre.HasValue == false || entiteAValider.Degre.Value == 0)
                {
                    gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["Degre"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                }
            }

            // The bottle check and the volume check exclude each other. When the conditioning is
            // Loge or Bib and NbrBouteilles is zero or less, only the bottle violation is added
            // and the volume is not looked at. For example, estBib true, NbrBouteilles 0 and
            // Volume 0 give one violation, on NbrBouteilles. Otherwise the volume must be
            // positive, but only once the entering detail has a non-empty Id.
            if ((estCondiLoge | estBib) && entiteAValider.NbrBouteilles <= 0)
            {
                gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["NbrBouteilles"].Violations.Add(BusinessErrorKindsGestionCom.DeclassementRepli.NbrBouteillesSupZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.DeclassementRepli.NbrBouteillesSupZero);
            }
            else if (entiteAValider.Volume <= 0 && !GuidHelper.IsNullOrEmpty(entiteAValider.ProduitEntrantDetail.Id))
            {
                gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["Volume"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
            }

            // An entering product whose detention code equals Acquitte is refused. The comparison
            // is ordinal and case-sensitive, and the check is skipped when the entering detail is
            // null. The violation is attached to the detail's DetentionDroitId property.
            if (entiteAValider.ProduitEntrantDetail != null && string.Equals(entiteAValider.ProduitEntrantDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                gestionErreur.EntitiesRef[entiteAValider.ProduitEntrantDetail].PropertiesRef["DetentionDroitId"].Violations
                             .Add(BusinessErrorKindsGestionCom.DeclassementRepli.DetentionNeDoitPasEtreAcquitte,
                                  BusinessViolationLevel.Error,
                                  BusinessErrorResGestionCom.DeclassementRepli.DetentionNeDoitPasEtreAcquitte);
            }
            #endregion Contrôles
        }

        /// <summary>
        /// Controle la compatibilité entre un le produit d'un mouvement de sortie avec le produit de l'unité de stockage sur laquelle le declassement de replie va etre effectuer
        /// </summary>
        /// <param name="entiteAValider"></param>
        /// <param name="codeArticleEntrant">Permet de remonter le code de l'article entrant à l'UI dans les messages d'erreur métier</param>
        /// <param name="codeArticleSortant">Permet de remonter le code de l'article sortant à l'UI dans les messages d'erreur métier</param>
        /// <param name="vinAlcEntrant">le produit viticole et viti d'entrée</param>
        /// <param name="vinAlcSortant">le produit viticole et viti de sortie</param>
        /// <param name="millesimeProduitEntrant">le millésime de l'article en entrée</param>
        /// <param name="millesimeProduitSortant">le millésime de l'article en sortie</param>
        /// <param name="typeSortie">Permet de distinguer le type d'article sortant. Si ce dernier doit etre différent de l'article entrant</param>
        /// <param name="estRegistreDeCaveActif"></param>
        /// <param name="estRepliAvecProduitDerive">Indique s'il s'agit d'un replie avec produit dérivé</param>
        /// <returns>Le BusinessResult contient un éventuelle Violation sur une erreur métier de compatibilité entre le produit entrée/sortie</returns>
        public static BusinessResult ControlerCompatibiliteDesArticles(DeclassementRepli entiteAValider, string codeArticleEntrant, string codeArticleSortant, VinAlc vinAlcEntrant, VinAlc vinAlcSortant, Millesime millesimeProduitEntrant, Millesime millesimeProduitSortant, StockCst.TypeSortieDeclaRepliEnum typeSortie, bool estRegistreDeCaveActif, bool estRepliAvecProduitDerive)
        {
            // Unlike ControlerEntite, this method fills a fresh result that the caller must read
            // or merge. vinAlcEntrant is only required further down, on the branch that is not a
            // fallback with derived product.
            var gestionErreur = new BusinessResult();
            Requires.NotNull(entiteAValider, "entiteAValider");
            Requires.NotNull(vinAlcSortant, "vinAlcSortant");


            //Controle du conditionnement : Vérifier que la liste des conditionnements de l'unité de stockage que l'on choisit pour faire le declassement contient le conditionnement sélectionné dans le conteneur.
            if (GuidHelper.IsEqual(entiteAValider.ProduitEntrantDetail.CondiId, entiteAValider.ProduitSortantDetail.CondiId) == false)
            {
                // The two detail entities must carry the same conditioning Id. The message
                // arguments are the exiting code first and then the entering code, and the same
                // order is used by the category, colour and quality violations below.
                gestionErreur.EntitiesRef[entiteAValider].Violations.Add(
                   BusinessErrorKindsGestionCom.DeclassementRepli.ConditionnementDifferent,
                   BusinessViolationLevel.Error,
                   BusinessErrorResGestionCom.DeclassementRepli.ConditionnementDifferent,
                   codeArticleSortant,
                   codeArticleEntrant);
            }

            //Controle de la catégorie: Vérifier si le code catégorie du produit que l'on veut sortier correspond à la catégorie que possède le mouvement
            if (string.Equals(entiteAValider.ProduitEntrantDetail.EtatFiscalId, entiteAValider.ProduitSortantDetail.EtatFiscalId, StringComparison.Ordinal) == false)
            {
                // Fiscal state Ids are compared ordinally. With string.Equals, two nulls count as
                // equal, while a null against a value counts as different.
                gestionErreur.EntitiesRef[entiteAValider].Violations.Add(
                   BusinessErrorKindsGestionCom.DeclassementRepli.CategorieDifferente,
                   BusinessViolationLevel.Error,
                   BusinessErrorResGestionCom.DeclassementRepli.CategorieDifferente,
                   codeArticleSortant,
                   codeArticleEntrant);
            }

            // This check runs only when the exit goes to another article. That article's quality
            // must be exactly the VDT code, otherwise ArticleSansIG is raised with only the
            // exiting code as argument.
            if (typeSortie == StockCst.TypeSortieDeclaRepliEnum.AutreArticle)
            {
                //dans le cas ou c'est un déclassement replie de SortieVersDTC il faut que l'article soit VDT"
                if (!string.Equals(vinAlcSortant.QualiteAlcId, ParametreCst.QualitesAlcCode.VDT, StringComparison.Ordinal))
                {
                    gestionErreur.EntitiesRef[entiteAValider].Violations.Add(
                       BusinessErrorKindsGestionCom.DeclassementRepli.ArticleSansIG,
                       BusinessViolationLevel.Error,
                       BusinessErrorResGestionCom.DeclassementRepli.ArticleSansIG,
                       codeArticleSortant);
                }
            }

            //le controle de compatibilité du millesime est distinct de l'appellation car il y a un cas a gerer différemment.
            gestionErreur.Merge(
                ControlerCompatibiliteMillesimeDesArticles(entiteAValider, millesimeProduitEntrant, codeArticleEntrant, millesimeProduitSortant, codeArticleSortant, estRepliAvecProduitDerive, vinAlcEntrant, vinAlcSortant)
                );

            // The colour, identity and quality checks apply only when the fallback is not with a
            // derived product. In the derived case, only the conditioning, category, AutreArticle
            // and vintage checks above can fail.
            if (estRepliAvecProduitDerive == false)
            {
                // vinAlcEntrant is dereferenced below, so it is required here.
                Requires.NotNull(vinAlcEntrant, "vinAlcEntrant");
                //Controle de la couleur du produit vin : Vérifier si la couleur du produit que l'on veut sortier correspond à la couleur que possède le mouvement
                if (estRegistreDeCaveActif == false && !string.IsNullOrEmpty(vinAlcEntrant.CouleurId) && vinAlcEntrant.CouleurId.Equals(vinAlcSortant.CouleurId, StringComparison.OrdinalIgnoreCase) == false)
                {
                    // The colour check is skipped when the cellar register is active or when the
                    // entering colour is empty. The comparison ignores case, and an entering
                    // colour against a null exiting colour is reported as different.
                    gestionErreur.EntitiesRef[entiteAValider].Violations.Add(
                         BusinessErrorKindsGestionCom.DeclassementRepli.CouleurDifferente,
                         BusinessViolationLevel.Error,
                         BusinessErrorResGestionCom.DeclassementRepli.CouleurDifferente,
                         codeArticleSortant,
                         codeArticleEntrant);
                }
                // For the same-article exit type, the movement must change something. An identical
                // VinAlc Id on both sides raises RepliImpossible, and the quality check below can
                // also fail in the same call.
                if (typeSortie == StockCst.TypeSortieDeclaRepliEnum.MemeArticle)
                {
                    //Ces deux propriétés forment la clé d'une ligne D4
                    //Le but du déclassement entre deux article de même nature est de changer la catégorie. 
                    //Donc si les deux propriétés de la ligne D4 sont constantes ce n'est pas possible
                    if (GuidHelper.IsEqual(vinAlcEntrant.Id, vinAlcSortant.Id))
                    {
                        gestionErreur.EntitiesRef[entiteAValider].Violations.Add(
                            BusinessErrorKindsGestionCom.DeclassementRepli.RepliImpossible,
                            BusinessViolationLevel.Error,
                            BusinessErrorResGestionCom.DeclassementRepli.RepliImpossible);
                    }
                    //l'article en sortie ne peut pas être dans une autre catégorie que l'entrée
                    //sauf en AOP => IGP --> se traduit par une qualité d'appellation entrant "SA" et sortant "IGP" et quelle est soit identique soit dans une appellation identique
                    if (string.Equals(vinAlcEntrant.QualiteAlcId, vinAlcSortant.QualiteAlcId, StringComparison.Ordinal) == false)
                    {
                        // The only mismatch of quality allowed is AOP entering with IGP exiting;
                        // the empty branch adds nothing, so that pair passes. For example, AOP to
                        // IGP gives no violation here, while IGP to AOP raises
                        // QualiteVinAlcDifferente.
                        if ((string.Equals(vinAlcEntrant.QualiteAlcId, ParametreCst.QualitesAlcCode.AOP, StringComparison.Ordinal) && string.Equals(vinAlcSortant.QualiteAlcId, ParametreCst.QualitesAlcCode.IGP, StringComparison.Ordinal)))
                        {
                            //on a une case blanche laissant le soin a la suite de verifier plus en détail
                        }
                        else
                        {
                            // Every other mismatch of quality, in either direction, gives this
                            // violation.
                            gestionErreur.EntitiesRef[entiteAValider].Violations.Add(
                           BusinessErrorKindsGestionCom.DeclassementRepli.QualiteVinAlcDifferente,
                           BusinessViolationLevel.Error,
                           BusinessErrorResGestionCom.DeclassementRepli.QualiteVinAlcDifferente,
                             codeArticleSortant,
                             codeArticleEntrant);
                        }
                    }
                }
            }

            // The result holds this method's violations together with those merged from the
            // vintage check. It is empty when the articles are compatible.
            return gestionErreur;
        }

        /// <summary>
        /// Controle de l'égalité des millésimes en entrée et sortie d'un declassement de replie.
        /// </summary>
        private static BusinessResult ControlerCompatibiliteMillesimeDesArticles(
           DeclassementRepli entiteAValider,
           Millesime millesimeProduitOrigine,
           string codeArticleOrigine,
           Millesime millesimeProduitObtenu,
           string codeArticleObtenu,
           bool estRepliAvecProduitDerive,
           VinAlc vinAlcOrigine,
           VinAlc vinAlcObtenu)
        {
            // A check is made only when the fallback is not with a derived product and the
            // obtained product has a real vintage: non-null, with a code other than
            // CodeSansMillesime, compared ignoring case. When the obtained product has no vintage,
            // any origin is accepted.
            var gestionErreur = new BusinessResult();
            if (estRepliAvecProduitDerive == false && millesimeProduitObtenu != null && string.Equals(millesimeProduitObtenu.Code, ParametreCst.Millesimes.CodeSansMillesime, StringComparison.OrdinalIgnoreCase) == false)
            {
                // A null origin vintage is treated the same as the explicit no-vintage code. This
                // is the non-vintage to vintage case.
                if (millesimeProduitOrigine == null || string.Equals(millesimeProduitOrigine.Code, ParametreCst.Millesimes.CodeSansMillesime, StringComparison.OrdinalIgnoreCase))
                {
                    // Going from non-vintage to vintage is refused unless both conditions hold:
                    // the origin appellation is Champagne or intended for Champagne, and the
                    // obtained one is Coteaux Champenois. A missing InaoAppelationId is passed as
                    // its default value. Example: Champagne origin to Coteaux Champenois gives no
                    // violation; Champagne origin to any other appellation raises
                    // NonMillesimeVersMillesimeImp.
                    if (VinAlcRules.EstChampagneOuPourElaborationChampagne(vinAlcOrigine.InaoAppelationId.GetValueOrDefault()) == false || VinAlcRules.EstCoteauxChampenois(vinAlcObtenu.InaoAppelationId.GetValueOrDefault()) == false)
                    {
                        gestionErreur.EntitiesRef[entiteAValider].Violations.Add(
                           BusinessErrorKindsGestionCom.DeclassementRepli.NonMillesimeVersMillesimeImp,
                           BusinessViolationLevel.Error,
                           BusinessErrorResGestionCom.DeclassementRepli.NonMillesimeVersMillesimeImp);
                    }
                }
                else
                {
                    // When both sides have a vintage, equality is judged on the MillesimeId of the
                    // two detail entities, not on the Millesime objects passed in. Here the
                    // arguments are origin first and obtained second, the reverse of the order
                    // used by the checks in the caller.
                    if (!GuidHelper.IsEqual(entiteAValider.ProduitEntrantDetail.MillesimeId, entiteAValider.ProduitSortantDetail.MillesimeId))
                    {
                        gestionErreur.EntitiesRef[entiteAValider].Violations
                         .Add(BusinessErrorKindsGestionCom.DeclassementRepli.MillesimeDifferent,
                              BusinessViolationLevel.Error,
                              BusinessErrorResGestionCom.DeclassementRepli.MillesimeDifferent,
                              codeArticleOrigine,
                              codeArticleObtenu);
                    }
                }
            }

            return gestionErreur;
        }
        /// <summary>
        /// Controle la compatibilité de la catégorie de produit impisable
        /// </summary>
        /// <param name="entiteAValider">Entité sur laquelle porte le controle</param>
        /// <param name="vinAlcEntrant">le produit de du mouvement initial (le produit que l'on sort)</param>
        /// <param name="vinAlcSortant">Le produit de l'unité de stockage sur laquelle le declassement de replie va etre effectué</param>
        /// <param name="gestionErreur">Le resultat du premier prevalider de l'entité</param>
        public static void ControlerCompatibiliteCategoriePdtImp(
            DeclassementRepli entiteAValider,
            VinAlc vinAlcEntrant,
            VinAlc vinAlcSortant,
            BusinessResult gestionErreur)
        {
            // Unlike the other rules, this one raises ArgumentNullException directly instead of
            // going through Requires.
            if (entiteAValider == null)
            {
                throw new ArgumentNullException("entiteAValider");
            }
            if (vinAlcEntrant == null)
            {
                throw new ArgumentNullException("vinAlcEntrant");
            }
            if (vinAlcSortant == null)
            {
                throw new ArgumentNullException("vinAlcSortant");
            }
            if (gestionErreur == null)
            {
                throw new ArgumentNullException("gestionErreur");
            }

            // These collect, for each side, the taxable product category Ids that still have at
            // least one rate at the movement date.
            var categoriesEntree = new List<String>();
            var categoriesSortie = new List<String>();

            //on filtre sur les lignes pour qui il existe des dates de taux imposables
            foreach (DroitsTaxesDouane item in vinAlcEntrant.DroitsTaxes)
            {
                //si c'est une ligne de sucre CHP on ne l'ajoute pas car il y a toujours des taux df taxe
                if (!string.Equals(item.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE, StringComparison.Ordinal))
                {
                    // Outdated rates are purged relative to the movement date Dt before counting.
                    // A category is therefore kept only if a rate remains after the purge. Sugar
                    // tax lines are excluded because they always carry rates.
                    DroitsTaxesDouaneRules.PurgerTauxObsolete(item, entiteAValider.Dt);
                    if (item.Taux.Count > 0)
                    {
                        categoriesEntree.Add(item.CategPdtImposableId);
                    }
                }
            }
            // The exiting side follows exactly the same filtering, so that both lists are built by
            // the same rule and can be compared.
            foreach (DroitsTaxesDouane item in vinAlcSortant.DroitsTaxes)
            {
                if (!string.Equals(item.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE, StringComparison.Ordinal))
                {
                    DroitsTaxesDouaneRules.PurgerTauxObsolete(item, entiteAValider.Dt);
                    if (item.Taux.Count > 0)
                    {
                        categoriesSortie.Add(item.CategPdtImposableId);
                    }
                }
            }
            // When ListHelper.Compare judges the two lists different, the violation is raised at
            // Critique level. It is the only check in these rules that uses a level other than
            // Error.
            if (ListHelper.Compare<string>(categoriesEntree, categoriesSortie) == false)
            {
                gestionErreur.EntitiesRef[entiteAValider].Violations.Add(
                   BusinessErrorKindsGestionCom.DeclassementRepli.CategoriePdtImpDifferente,
                   BusinessViolationLevel.Critique,
                   BusinessErrorResGestionCom.DeclassementRepli.CategoriePdtImpDifferente);
            }
        }
    }
}
