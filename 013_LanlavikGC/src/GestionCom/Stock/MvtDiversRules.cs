/*
 * Checks a miscellaneous stock movement before it is saved, one line (DiversDetail) at a time,
 * plus one header-level check on Divers. Each check builds its own BusinessResult, with errors or
 * warnings attached to the property at fault. ControlerEntiteLigneDetail is the line entry point:
 * it runs the private validators in a fixed order and merges their results. The caller must
 * preload everything the checks need (depot/company link, fiscal warehouse, product, capsule,
 * flags) into the parameter object. The class keeps no state, and the only outside logic it calls
 * is the delegate in EstObservationObligatoirePourLigne and the static Capsule, EntrFisc and
 * Dematerialisation rules.
 */
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Parametres;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Achat;
using Lanlavik.GC.GestionCom.Analyses.QualiteVigne;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Linq.Expressions;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de gestion de la saisie des mouvements de stock divers
    /// </summary>
    public static class MvtDiversRules
    {
        #region Fonctions de contrôle

        /// <summary>
        /// Fonction de contrôle des lignes de détails avant création
        /// </summary>
        /// <param name="entiteDiversDetailAValider">Ligne à valider</param>
        /// <param name="controlerEntiteLigneDetailParams">Paramètres de contrôle</param>
        /// <returns>Liste d'erreurs</returns>
        public static BusinessResult ControlerEntiteLigneDetail(DiversDetail entiteDiversDetailAValider, ParamControleEntiteLigneDetail controlerEntiteLigneDetailParams)
        {
            // The parameter object and the line are checked first, because nearly every validator
            // below reads through them without its own null test.
            Lanlavik.Requires.NotNull(controlerEntiteLigneDetailParams, "controlerEntiteLigneDetailParams");
            Lanlavik.Requires.NotNull(entiteDiversDetailAValider, "entiteDiversDetailAValider");
            // These three sub-objects are required, but Produit, Capsule, VinAlcool and
            // TypeTraitementPdtOeno may be null, and each check that uses them handles that case.
            Lanlavik.Requires.NotNull(controlerEntiteLigneDetailParams.InfoAppliContext, "InfoAppliContext");
            Lanlavik.Requires.NotNull(controlerEntiteLigneDetailParams.InformationsNecessaireEntiteLigneDetails, "InformationsNecessaireEntiteLigneDetails");
            Lanlavik.Requires.NotNull(controlerEntiteLigneDetailParams.InfosEntrFiscNecessairesEntiteLigneDetails, "InfosEntrFiscNecessairesEntiteLigneDetails");

            var businessResult = new BusinessResult();
            // A null product gives a null type, so the type comparisons in ValiderJustification
            // simply fail and skip the product-specific rules.
            var typeProduit = controlerEntiteLigneDetailParams.Produit != null ? controlerEntiteLigneDetailParams.Produit.TypeProduitId : null;

            // Computed once and passed as a bool, so ValiderProduitAdditionnel only has to combine
            // it with the line's accounting flag.
            var estProduitAdditionnelOuAssimile = EstProduitAdditionnelOuAssimile(controlerEntiteLigneDetailParams.Produit); //IAs les produits dérivés

            // Every validator runs, even when an earlier one has failed, and their results are
            // merged into one, so the user gets all errors for the line at once. Because of this,
            // a later validator cannot assume an earlier one passed. For example,
            // ValiderUniteStock and ValiderAlcoolFort still read ProduitDetail whatever the depot
            // checks found.
            businessResult.Merge(ValiderDepotSocieteEmplacement(entiteDiversDetailAValider, controlerEntiteLigneDetailParams.InfosEntrFiscNecessairesEntiteLigneDetails.DepotSociete, controlerEntiteLigneDetailParams.InformationsNecessaireEntiteLigneDetails.EstEmplacementObligatoire));
            businessResult.Merge(ValiderJustification(controlerEntiteLigneDetailParams.InformationsNecessaireEntiteLigneDetails.EstJustificationObligatoire, entiteDiversDetailAValider, typeProduit));
            businessResult.Merge(ValiderQuantite(entiteDiversDetailAValider, controlerEntiteLigneDetailParams.InformationsNecessaireEntiteLigneDetails.EstQteSortieObligatoire));
            businessResult.Merge(ValiderEntrepotFiscal(entiteDiversDetailAValider, controlerEntiteLigneDetailParams.InfosEntrFiscNecessairesEntiteLigneDetails.EntrFiscUtilise, controlerEntiteLigneDetailParams.InfoAppliContext.EstLogicielViti, controlerEntiteLigneDetailParams.InformationsNecessaireEntiteLigneDetails.EstAssocieFamVinAlc));
            businessResult.Merge(ValiderUniteStock(entiteDiversDetailAValider));
            // The purchase check needs the application context (France, wine software) as well as
            // the fiscal warehouse and wine/alcohol data, because it only applies in that setup.
            businessResult.Merge(ValiderJustificationAchat(entiteDiversDetailAValider, controlerEntiteLigneDetailParams.InfoAppliContext.EstAppliFrance, controlerEntiteLigneDetailParams.InfoAppliContext.EstLogicielViti, controlerEntiteLigneDetailParams.InfosEntrFiscNecessairesEntiteLigneDetails.EntrFiscUtilise, controlerEntiteLigneDetailParams.InformationsNecessaireEntiteLigneDetails.EstAssocieFamVinAlc,controlerEntiteLigneDetailParams.VinAlcool));
            businessResult.Merge(ValiderJustificationAutre(entiteDiversDetailAValider, controlerEntiteLigneDetailParams.InfosEntrFiscNecessairesEntiteLigneDetails.ParamEntrFisc));
            businessResult.Merge(ValiderJustificationBailleur(entiteDiversDetailAValider, controlerEntiteLigneDetailParams.Capsule, controlerEntiteLigneDetailParams.InfosEntrFiscNecessairesEntiteLigneDetails.EntrFiscUtilise));
            businessResult.Merge(ValiderAlcoolFort(controlerEntiteLigneDetailParams.InformationsNecessaireEntiteLigneDetails.EstAlcoolFort, entiteDiversDetailAValider));
            businessResult.Merge(ValiderProduitAdditionnel(estProduitAdditionnelOuAssimile, entiteDiversDetailAValider));
            businessResult.Merge(ValiderProduitDerive(entiteDiversDetailAValider, controlerEntiteLigneDetailParams.Produit));

            // In tank software, any line linked to a wine/alcohol record is rejected outright,
            // whatever the other checks found.
            if (controlerEntiteLigneDetailParams.InfoAppliContext.EstLogicielCuve && (controlerEntiteLigneDetailParams.VinAlcool != null))
            {
                businessResult.Violations.Add(BusinessErrorKindsGestionCom.MvtDivers.NonModifiableEnCuve, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MvtDivers.NonModifiableEnCuve);
            }

            // Only a treatment type that is present and explicitly not posted to material
            // accounting can clash with a line that does post to it. A null treatment type never
            // raises this error.
            if (controlerEntiteLigneDetailParams.TypeTraitementPdtOeno != null && !controlerEntiteLigneDetailParams.TypeTraitementPdtOeno.MouvementeComptaMat
                && entiteDiversDetailAValider.EstMvterComptaMat)
            {
                businessResult.Violations.Add(BusinessErrorKindsGestionCom.MvtDivers.TypeTraitementPdtOenoNeMouvementePasComptaMat, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MvtDivers.TypeTraitementPdtOenoNeMouvementePasComptaMat);
            }

            return businessResult;
        }

        /// <summary>
        /// Returns true only when all three hold: the line posts to material accounting, its nature
        /// is "Autre" (compared case-insensitively), and the delegate reports that the
        /// depot/company pair needs an observation.
        /// </summary>
        public static bool EstObservationObligatoirePourLigne(Guid depotId, Guid societeId, string mvtComptaMatNature, bool estMvterComptaMat, Func<Guid, Guid, bool> estDepotDRMDematAvecObservation)
        {
            // The && chain stops early, so the delegate, which may do a lookup, is only called
            // once the two cheap in-memory tests have passed.
            if (estMvterComptaMat && StringComparer.OrdinalIgnoreCase.Equals(mvtComptaMatNature, ParametreCst.MvtComptaMatNature.Autre.GetDataValue())
                && estDepotDRMDematAvecObservation(depotId, societeId)) //depot DRM dematérialisé et avec observation obligatoire
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Header-level check: it applies only if at least one detail line has the relogement
        /// nature. In that case the movement must post to material accounting and its title type
        /// must be DAA.
        /// </summary>
        public static BusinessResult ControlerRelogement(Divers divers)
        {
            var businessResult = new BusinessResult();
            // Any() stops at the first matching line, so one relogement line is enough to apply
            // the rule to the whole movement.
            if (divers.DiversDetail.Any(a => StringComparer.OrdinalIgnoreCase.Equals(a.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.Relogement.GetDataValue())))
            {
                if (!divers.EstMvterComptaMat)
                {
                    // Returns at once, so a movement that does not post to accounting gets a
                    // single error on that flag and not a second one on the title type.
                    businessResult.AddError<bool>(() => divers.EstMvterComptaMat, BusinessErrorKindsGestionCom.MvtDivers.DAAObligatoireNatureRelogement, BusinessErrorResGestionCom.MvtDivers.DAAObligatoireNatureRelogement);
                    return businessResult;
                }
                else if (!StringComparer.OrdinalIgnoreCase.Equals(divers.TypeTitreMvtsId, ParametreCst.TypeTitreMvtEnum.DAA.GetDataValue()))
                {
                    // The same error kind is reused but attached to TypeTitreMvtsId, which points
                    // the user at the title field and not the accounting flag.
                    businessResult.AddError<string>(() => divers.TypeTitreMvtsId, BusinessErrorKindsGestionCom.MvtDivers.DAAObligatoireNatureRelogement, BusinessErrorResGestionCom.MvtDivers.DAAObligatoireNatureRelogement);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Valider la nature de mouvement « Autre » suivant le paramétrage de l'état physique "Sous CRD"
        /// Contrôle bloquant lors de l'enregistrement
        /// </summary>
        /// <param name="entiteDiversDetailAValider">La ligne à valider</param>
        /// <param name="paramEntrFisc">Le paramêtre</param>
        /// <returns>Le de contrôle en erreur</returns>
        private static BusinessResult ValiderJustificationAutre(DiversDetail entiteDiversDetailAValider, ParamEntrFisc paramEntrFisc)
        {
            // All five conditions must hold for the error. For example, a line with nature "Autre"
            // that posts to accounting, is under CRD with duty suspended, and whose warehouse uses
            // the Helix DRM portal is rejected. The same line with duty paid passes.
            var businessResult = new BusinessResult();
            // ProduitDetail is read without a null test here, so every line reaching this check
            // must have its product detail filled in.
            if (string.Equals(entiteDiversDetailAValider.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.Autre.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                && entiteDiversDetailAValider.EstMvterComptaMat
                && string.Equals(entiteDiversDetailAValider.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
                && string.Equals(entiteDiversDetailAValider.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                && (paramEntrFisc != null) && paramEntrFisc.EstDematDRM && DematerialisationRules.EstPortailHelix(paramEntrFisc.PortailDematDRM))
            {
                businessResult.AddError<string>(() => entiteDiversDetailAValider.ProduitDetail.EtatFiscalId, BusinessErrorKindsGestionCom.MvtDivers.JustificationAutreEtCRDInterdite, BusinessErrorResGestionCom.MvtDivers.JustificationAutreEtCRDInterdite);
            }

            return businessResult;
        }

        /// <summary>
        /// Indique si le produit est un produit addtionnel ou assimilé
        /// </summary>
        /// <param name="produitCourant">Le produit dont on doit déterminer si oui ou non il est un produit additionnel ou assimilé</param>
        /// <returns>Résultat du test</returns>
        private static bool EstProduitAdditionnelOuAssimile(Produit produitCourant)
        {
            // Defaults to false, so a null product or any type besides the two tested counts as
            // not additional.
            bool estProduitAdditionnelOuAssimile = false;
            if (produitCourant == null)
            {
                return estProduitAdditionnelOuAssimile;
            }
            // Any product of the additional-product tank type counts.
            if (produitCourant.TypeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL)
            {
                estProduitAdditionnelOuAssimile = true;
            }
            else if (produitCourant.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_DERIVE)
            {
                // A derived product counts only when its derived-product id equals the EauVie
                // value, and the comparison is case-sensitive. Every other derived product counts
                // as not additional.
                estProduitAdditionnelOuAssimile = produitCourant.ProduitDeriveId == ParametreCst.ProduitDerive.EauVie.GetDataValue();
            }
            return estProduitAdditionnelOuAssimile;
        }

        /// <summary>
        /// Contrôle sur la nature de mouvement "Achat vin en CRD"
        /// </summary>
        /// <param name="mvtComptaMatNatureId">La nature de mouvement "Achat vin en CRD"</param>
        /// <param name="uniquementAcquittes">Indique si on doit warner s'il y a des produits sous CRD</param>
        /// <param name="diversDetail">Le mouvement à contrôler</param>
        /// <param name="statutDeclarant">Le statut du déclarant</param>
        /// <param name="estDematDRM">Paramétrage "Avec dématérialisation DRM"</param>
        /// <param name="typeDRMPortailDemat">Paramétrage "Portail de dématérialisation DRM" </param>
        /// <returns>Les erreurs sur la nature de mouvement "Achat vin en CRD"</returns>
        public static BusinessResult ControlerSiMvtComptaMatNatureAchatPossible(string mvtComptaMatNatureId, bool uniquementAcquittes, DiversDetail diversDetail,
                                                                                ParametreCst.StatutDeclarantEnum statutDeclarant, bool estDematDRM,
                                                                                ParametreCst.TypeDRMPortailDemat typeDRMPortailDemat)
        {
            // Public so it can also be called outside the line pipeline, for example when the
            // nature is picked.
            var businessResult = new BusinessResult();
            // object.Equals on two strings compares their values, so the nature match is exact and
            // case-sensitive, unlike most checks in this class. The error fires for a harvester
            // who is not limited to duty-paid goods, unless DRM dematerialisation is on through
            // the Helix portal.
            if (object.Equals(mvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.AchatVinCRD.GetDataValue()) &&
                        object.Equals(statutDeclarant, ParametreCst.StatutDeclarantEnum.Recoltant)
                        && !uniquementAcquittes && (!estDematDRM || (typeDRMPortailDemat != ParametreCst.TypeDRMPortailDemat.Helix)))
            {
                businessResult.AddError<string>(() => diversDetail.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.JustificationAchatImpossibleEnRecoltant, BusinessErrorResGestionCom.MvtDivers.JustificationAchatImpossibleEnRecoltant);
            }

            return businessResult;
        }

        private static BusinessResult ValiderProduitDerive(DiversDetail entiteDiversDetailAValider, Produit produit)
        {
            // Applies only to derived products. The type match is ordinal, and a null product
            // skips the check.
            var businessResult = new BusinessResult();
            if (produit != null && string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.Ordinal))
            {
                // La sortie des lies est interdite en fiche Stock divers
                if (entiteDiversDetailAValider.QteSortie != null && entiteDiversDetailAValider.QteSortie != 0)
                {
                    // On utilise pas ces valeurs pour les produits dérivés de vin; a la place on passe par l'elaboration ou on met a jour les quantités
                    // On peut en revanche le faire pour ces produits la
                    if (string.Equals(produit.Code, ProduitCst.CodeProduitCst.BOURBES, StringComparison.Ordinal) ||
                        string.Equals(produit.Code, ProduitCst.CodeProduitCst.BVD, StringComparison.Ordinal) ||
                        string.Equals(produit.Code, ProduitCst.CodeProduitCst.DRAB, StringComparison.Ordinal) ||
                        string.Equals(produit.Code, ProduitCst.CodeProduitCst.DRAR, StringComparison.Ordinal) ||
                        string.Equals(produit.Code, ProduitCst.CodeProduitCst.LIES, StringComparison.Ordinal) ||
                        string.Equals(produit.Code, ProduitCst.CodeProduitCst.REBECHES, StringComparison.Ordinal)
                        )
                    {
                        // Rejected for the six listed codes. The menu label is passed as a message
                        // argument, presumably so the text can name the stock entry screen to use.
                        businessResult.AddError<double?>(() => entiteDiversDetailAValider.QteSortie, BusinessErrorKindsGestionCom.MvtDivers.SortieLiesInterdite,
                                                         BusinessErrorResGestionCom.MvtDivers.SortieLiesInterdite,
                                                         ApplicationResources.Instance.GetString("Menu.StocksDistillerieSaisie"));
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Valider la quantité
        /// </summary>
        /// <param name="entiteDiversDetailAValider">La ligne à valider</param>
        /// <param name="estQteSortieObligatoire">Si la quantité de sortie est obligatoire</param>
        /// <returns>Les contrôles en erreur</returns>
        private static BusinessResult ValiderQuantite(DiversDetail entiteDiversDetailAValider, bool estQteSortieObligatoire)
        {
            // Quantities are nullable, so "empty" means null or zero on both sides.
            var businessResult = new BusinessResult();

            // The four clauses together mean: no side has a non-zero value. For example, (0,0),
            // (null,null), (0,null) and (null,0) all fail. (5,null), (null,3) and (-2,0) pass,
            // because only zero or null count as empty and negative values are not rejected here.
            if ((((entiteDiversDetailAValider.QteEntree == 0) && (entiteDiversDetailAValider.QteSortie == 0))
                || ((entiteDiversDetailAValider.QteEntree == null) && (entiteDiversDetailAValider.QteSortie == null)))
                || ((entiteDiversDetailAValider.QteEntree == 0) && (entiteDiversDetailAValider.QteSortie == null))
                || ((entiteDiversDetailAValider.QteSortie == 0) && (entiteDiversDetailAValider.QteEntree == null)))
            {
                // The same error is put on both fields, so the user can fix either one.
                businessResult.AddError<double?>(() => entiteDiversDetailAValider.QteEntree, BusinessErrorKindsGestionCom.MvtDivers.QteEntreeOuSortieObligatoire,
                    BusinessErrorResGestionCom.MvtDivers.QteEntreeOuSortieObligatoire);

                businessResult.AddError<double?>(() => entiteDiversDetailAValider.QteSortie, BusinessErrorKindsGestionCom.MvtDivers.QteEntreeOuSortieObligatoire,
                    BusinessErrorResGestionCom.MvtDivers.QteEntreeOuSortieObligatoire);
            }
            else if (estQteSortieObligatoire && ((entiteDiversDetailAValider.QteSortie == 0) || (entiteDiversDetailAValider.QteSortie == null)))
            {
                businessResult.AddError<DiversDetail>(() => entiteDiversDetailAValider, BusinessErrorKindsGestionCom.MvtDivers.QteSortieObligatoireSuiteJustification,
                    BusinessErrorResGestionCom.MvtDivers.QteSortieObligatoireSuiteJustification);
            }

            return businessResult;
        }

        private static BusinessResult ValiderJustification(bool estJustificationObligatoire, DiversDetail entiteDiversDetailAValider, string typeProduit)
        {
            var businessResult = new BusinessResult();
            // Every check inside this block applies only when the setup requires a justification.
            // The derived-product distillation check further down applies whatever the setting.
            if (estJustificationObligatoire)
            {
                if (string.IsNullOrEmpty(entiteDiversDetailAValider.MvtComptaMatNatureId))
                {
                    businessResult.AddError<string>(() => entiteDiversDetailAValider.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.JustificationObligatoire,
                        BusinessErrorResGestionCom.MvtDivers.JustificationObligatoire);
                }
                else if ((typeProduit == ProduitCst.TypeProduit.PRODUIT_DERIVE || typeProduit == ProduitCst.TypeProduit.CAPSULE))
                {
                    if(entiteDiversDetailAValider.MvtComptaMatNatureId != ParametreCst.MvtComptaMatNature.Autre.GetDataValue())
                    {
                        businessResult.AddError<string>(() => entiteDiversDetailAValider.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.JustificationInterdite,
                            BusinessErrorResGestionCom.MvtDivers.JustificationInterdite);
                    }
                }

                #region avertissements à coté de certaines natures de mvt
                // Only a warning, so VSI add or remove natures do not block saving on lines that
                // post to accounting.
                if (entiteDiversDetailAValider.EstMvterComptaMat)
                {
                    if (StringComparer.OrdinalIgnoreCase.Equals(entiteDiversDetailAValider.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.VSIAjout.GetDataValue())
                        || StringComparer.OrdinalIgnoreCase.Equals(entiteDiversDetailAValider.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.VSIRetrait.GetDataValue()))
                    {
                        businessResult.AddWarning<string>(() => entiteDiversDetailAValider.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.AvertissementJustificationVSI,
                            BusinessErrorResGestionCom.MvtDivers.AvertissementJustificationVSI);
                    }
                }
                #endregion
            }

            // A derived product may never use the distillation-entry nature. This check runs even
            // when no justification is required, so it can add a second error next to the
            // "Autre"-only rule.
            if (typeProduit == ProduitCst.TypeProduit.PRODUIT_DERIVE && entiteDiversDetailAValider.MvtComptaMatNatureId == ParametreCst.MvtComptaMatNature.EntreeDist.GetDataValue())
            {
                businessResult.AddError<string>(() => entiteDiversDetailAValider.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.AssociationProduitDeriveDistillation,
                BusinessErrorResGestionCom.MvtDivers.AssociationProduitDeriveDistillation);
            }
            return businessResult;
        }

        /// <summary>
        /// Valider les associations dépot/ société
        /// </summary>
        /// <param name="entiteDiversDetailAValider">La ligne à valider</param>
        /// <param name="depotSociete">Association dépot / société</param>
        /// <param name="estEmplacementObligatoire">Si l'emplacement est obligatoire</param>
        /// <returns>Les contrôles en erreurs</returns>
        private static BusinessResult ValiderDepotSocieteEmplacement(DiversDetail entiteDiversDetailAValider, DepotSociete depotSociete, bool estEmplacementObligatoire)
        {
            var businessResult = new BusinessResult();

            // GuidHelper.IsNullOrEmpty treats an empty Guid as missing, so a default-valued
            // SocieteId or DepotId fails here.
            if (Lanlavik.GuidHelper.IsNullOrEmpty(entiteDiversDetailAValider.SocieteId))
            {
                businessResult.AddError<Guid>(() => entiteDiversDetailAValider.SocieteId, BusinessErrorKindsCommon.Societe.SocieteObligatoire,
                    BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            if (Lanlavik.GuidHelper.IsNullOrEmpty(entiteDiversDetailAValider.DepotId))
            {
                businessResult.AddError<Guid>(() => entiteDiversDetailAValider.DepotId, BusinessErrorKindsGestionCom.Depot.DepotObligatoire,
                    BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            // The location is checked only when the setup requires one. Otherwise an empty
            // EmplacementId is accepted.
            if (estEmplacementObligatoire && Lanlavik.GuidHelper.IsNullOrEmpty(entiteDiversDetailAValider.EmplacementId))
            {
                businessResult.AddError<Guid?>(() => entiteDiversDetailAValider.EmplacementId, BusinessErrorKindsGestionCom.MvtDivers.EmplacementObligatoire,
                    BusinessErrorResGestionCom.MvtDivers.EmplacementObligatoire);
            }

            //contrôle de l'association dépot/societe
            if (depotSociete == null)
            {
                businessResult.AddError<Guid>(() => entiteDiversDetailAValider.DepotId, BusinessErrorKindsGestionCom.MvtDivers.AssociationDepotSocieteIncompatible,
                    BusinessErrorResGestionCom.MvtDivers.AssociationDepotSocieteIncompatible);
                businessResult.AddError<Guid>(() => entiteDiversDetailAValider.SocieteId, BusinessErrorKindsGestionCom.MvtDivers.AssociationDepotSocieteIncompatible,
                    BusinessErrorResGestionCom.MvtDivers.AssociationDepotSocieteIncompatible);
            }

            return businessResult;
        }

        private static BusinessResult ValiderAlcoolFort(bool estAlcoolFort, DiversDetail entiteDiversDetailAValider)
        {
            var businessResult = new BusinessResult();

            // For spirits, a missing degree and a degree of 0 both count as absent. Any non-zero
            // value, including a negative one, passes.
            if (estAlcoolFort)
            {
                if (!entiteDiversDetailAValider.ProduitDetail.Degre.HasValue || entiteDiversDetailAValider.ProduitDetail.Degre.Value == 0)
                {
                    businessResult.AddError<double?>(() => entiteDiversDetailAValider.ProduitDetail.Degre, BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire,
                        BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                }
            }

            return businessResult;
        }

        private static BusinessResult ValiderProduitAdditionnel(bool estProduitAdditionnelOuAssimile, DiversDetail entiteDiversDetailAValider)
        {
            var businessResult = new BusinessResult();

            // An additional or assimilated product may exist in stock but may not post to material
            // accounting.
            if (estProduitAdditionnelOuAssimile && entiteDiversDetailAValider.EstMvterComptaMat)
            {
                businessResult.AddError<bool>(() => entiteDiversDetailAValider.EstMvterComptaMat, BusinessErrorKindsGestionCom.MvtDivers.PdtAdditionnelEtComptaMatiereInterdit,
                    BusinessErrorResGestionCom.MvtDivers.PdtAdditionnelEtComptaMatiereInterdit);
            }

            return businessResult;
        }

        private static BusinessResult ValiderJustificationAchat(DiversDetail entiteDiversDetailAValider, bool estAppliFrance, bool estLogicielViti, EntrFisc entrFiscUtilise, bool estAssocieFamVinAlc, VinAlc vinAlcool)
        {
            var businessResult = new BusinessResult();

            // The three flags use non-short-circuit &, so all of them are always evaluated. This
            // is harmless since they are plain bools. The rule covers a duty-paid "Achat vin en
            // CRD" line, on wine software in France with a fiscal warehouse, whose fiscal state is
            // anything but under CRD.
            if (entiteDiversDetailAValider.EstMvterComptaMat & estAppliFrance & estLogicielViti
                & entiteDiversDetailAValider.MvtComptaMatNatureId == ParametreCst.MvtComptaMatNature.AchatVinCRD.GetDataValue()
                && entrFiscUtilise != null && entiteDiversDetailAValider.ProduitDetail != null
                && entiteDiversDetailAValider.ProduitDetail.DetentionDroitId == ParametreCst.DetentionDroitCode.Acquitte
                && entiteDiversDetailAValider.ProduitDetail.EtatFiscalId != ParametreCst.EtatFiscalLogeCode.SousCRD)
            {
                // The line is accepted only if the product is in the wine/alcohol family and its
                // wine/alcohol record is marked as having no CRD capsule. In every other case the
                // fiscal state must be under CRD.
                if (!estAssocieFamVinAlc || !vinAlcool.EstSansCapsuleCRD)
                {
                    businessResult.AddError<string>(() => entiteDiversDetailAValider.ProduitDetail.EtatFiscalId, BusinessErrorKindsGestionCom.MvtDivers.FiscalisationIncompatible, BusinessErrorResGestionCom.MvtDivers.FiscalisationSousCRD);
                }
            }
            return businessResult;
        }

        private static BusinessResult ValiderJustificationBailleur(DiversDetail diversDetail, Lanlavik.GC.GestionCom.Produits.Capsule capsule, EntrFisc entrFisc)
        {
            var businessResult = new BusinessResult();
            // The main branch covers an outgoing quantity on a duty-suspended line that posts to
            // accounting with the capsule nature. Every other line falls to the else branch, where
            // supplying a capsule is itself an error.
            if (string.Equals(diversDetail.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
                && diversDetail.EstMvterComptaMat && string.Equals(diversDetail.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.Capsule.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                && diversDetail.QteSortie != null && diversDetail.QteSortie != 0)
            {
                if (capsule != null)
                {
                    // A CRD capsule requires the line to be under CRD. A non-CRD capsule requires
                    // the neutral fiscal state, in the else-if below.
                    if (CapsuleRules.EstCapsuleCRD(capsule.TypeDeCapsule))
                    {
                        if (!string.Equals(diversDetail.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                        {
                            businessResult.AddError<string>(() => diversDetail.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.CapsuleEtEtatFiscalIncoherent, BusinessErrorResGestionCom.MvtDivers.CapsuleEtEtatFiscalIncoherent);
                        }
                        else
                        {
                            #region contrôles en fonction du paiement des droits
                            // The payment mode comes from the capsule type and the fiscal
                            // warehouse. Only payment on delivery requires the line to carry a
                            // duty payment, and a null mode skips the check.
                            ParametreCst.ModePaieCapsEnum? paiementCapsule = EntrFiscRules.PaiementCapsule(capsule.TypeDeCapsule, entrFisc);
                            if (paiementCapsule != null && paiementCapsule == ParametreCst.ModePaieCapsEnum.Livraison && !diversDetail.EstPaiementDroit)
                            {
                                businessResult.AddError<string>(() => diversDetail.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.CapsuleSansPaiementDroit, BusinessErrorResGestionCom.MvtDivers.CapsuleSansPaiementDroit);
                            }
                            #endregion
                        }
                    }
                    else if (!string.Equals(diversDetail.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
                    {
                        businessResult.AddError<string>(() => diversDetail.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.CapsuleEtEtatFiscalIncoherent, BusinessErrorResGestionCom.MvtDivers.CapsuleEtEtatFiscalIncoherent);
                    }
                }
                else
                {
                    // With no capsule, a line under CRD is rejected, because a CRD exit needs a
                    // capsule. Lines in any other state pass.
                    if (string.Equals(diversDetail.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                    {
                        businessResult.AddError<string>(() => diversDetail.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.LigneCRDCapsuleObligatoire, BusinessErrorResGestionCom.MvtDivers.LigneCRDCapsuleObligatoire);
                    }
                }
            }
            else
            {
                if (capsule != null)
                {
                    businessResult.AddError<string>(() => diversDetail.MvtComptaMatNatureId, BusinessErrorKindsGestionCom.MvtDivers.CapsuleRenseigneeNonPrevue, BusinessErrorResGestionCom.MvtDivers.CapsuleRenseigneeNonPrevue);
                }
            }
            return businessResult;
        }

        private static BusinessResult ValiderUniteStock(DiversDetail entiteDiversDetailAValider)
        {
            var businessResult = new BusinessResult();
            // A product detail with no stock unit cannot be moved in stock, so the error covers
            // the whole line and not just one field.
            if (string.IsNullOrEmpty(entiteDiversDetailAValider.ProduitDetail.UniteStockId))
            {
                businessResult.AddError<DiversDetail>(() => entiteDiversDetailAValider, BusinessErrorKindsGestionCom.MvtDivers.ProduitImpossibleAMvterEnStock, BusinessErrorResGestionCom.MvtDivers.ProduitImpossibleAMvterEnStock);
            }
            return businessResult;
        }

        private static BusinessResult ValiderEntrepotFiscal(DiversDetail entiteDiversDetailAValider, EntrFisc entrFiscUtilise, bool estLogicielViti, bool estAssocieFamVinAlc)
        {
            var businessResult = new BusinessResult();
            // Applies only in wine software and for the wine/alcohol family. Outside that, a
            // missing fiscal warehouse is ignored.
            if (estLogicielViti & estAssocieFamVinAlc)
            {
                // A warehouse object with an empty Id counts as missing, just like null. This
                // matters only for lines that post to material accounting.
                if (entrFiscUtilise == null || Lanlavik.GuidHelper.IsNullOrEmpty(entrFiscUtilise.Id))
                {
                    if (entiteDiversDetailAValider.EstMvterComptaMat)
                    {
                        businessResult.AddError<DiversDetail>(() => entiteDiversDetailAValider, BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant, BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
                    }
                }
            }
            return businessResult;
        }

        #endregion Fonctions de contrôle
    }
}
