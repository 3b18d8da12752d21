/*
 * Maps wine, alcohol, capsule and by-product records onto the codes and product entries used for
 * the Centre electronic declaration. DonnerDRMDematVinAlcActualys finds the Actualys product for a
 * VinAlc through the data provider, by INAO code or by fiscal label. The by-product and capsule
 * helpers turn GC values into Actualys labels, colours, categories and volume codes, and
 * ControlerCapsule writes to the error report when a capsule cannot be mapped.
 * DonnerTypeMouvementVinAlc and DonnerTypeMouvementProduitsDerives pick the Actualys movement type
 * for a balance iteration and, as a side effect, set the iteration's CodeBalise. Callers must read
 * CodeBalise only after one of those two methods has run.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System;
    using System.Text;
    using System.Globalization;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Centre;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
    using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// Stateless rules: every method works only on its arguments and the provider passed in, and
    /// only the movement-type methods change their input (iteration.CodeBalise).
    /// </summary>
    public static class DematerialisationCentreRules
    {
        /// <summary>
        /// Donne le produit Actualys correspondant à un VinAlc
        /// </summary>
        /// <param name="typeContenant">Le type de contenant</param>
        /// <param name="vinAlc">Le produit concernee</param>
        /// <param name="fournisseurDonnees">Le fournisseur de donnees, qui va chercher les produits Actualys</param>
        /// <returns>Le produit Actualys</returns>
        public static Data.BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(string typeContenant, Parametre.VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // typeContenant is not checked, because it is only ever compared with string.Equals,
            // which accepts null.
            Requires.NotNull(vinAlc, "vinAlc");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            var resultat = new Data.BusinessResult<DRMDematVinAlcActualys>();

            // Recherche des résultats à partir du code INAO si <VinAlc> est considéré comme recherche par Code INAO (non générique) && Code INAO non vide.
            if (DematerialisationActualysRules.EstVinAlcIdentifieParCodeINAO(vinAlc.DematLibelleFiscal) && !String.IsNullOrEmpty(vinAlc.DematCodeINAO))
            {
                // Work on a local copy so the VinAlc's own code is left unchanged when a code is
                // derived below.
                var codeINAO = vinAlc.DematCodeINAO;
                if (codeINAO.StartsWith("4", StringComparison.OrdinalIgnoreCase))
                {
                    // Si le code INAO du VinAlc est propre aux produits sans IG, on déduit le code INAO pour l'IG associé
                    codeINAO = DematerialisationActualysRules.DonnerCodeINAOPourVinSansIG(vinAlc);
                }

                // The lookup uses the derived code when the original started with "4", otherwise
                // the VinAlc's own code.
                var resultatActualys = fournisseurDonnees.DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat.CENTR, codeINAO);
                resultat.Merge(resultatActualys);

                // When no Actualys product matches, fall back to the INAO variant table before
                // giving up. The messages from both lookups are merged into the result.
                if (resultatActualys.Value == null)
                {
                    // The variant lookup uses the VinAlc's original INAO code, not the code
                    // derived above. If this also finds nothing, resultat.Value stays unset and
                    // only the merged messages reach the caller.
                    Data.BusinessResult<DRMDematCodeINAO> resultatVarianteInao = fournisseurDonnees.DonnerInformationVarianteInao(vinAlc.DematCodeINAO);
                    resultat.Merge(resultatVarianteInao);

                    if (resultatVarianteInao.Value != null)
                    {
                        // The product is built from the VinAlc itself: the fiscal label becomes Id
                        // and the variant's label becomes Complement.
                        resultat.Value = new DRMDematVinAlcActualys() { Id = vinAlc.DematLibelleFiscal, Complement = resultatVarianteInao.Value.Libelle };
                    }
                }
                else
                {
                    // Store what DeepCopy returns rather than the provider's object, so the
                    // caller's result is not handed the provider's instance directly.
                    resultat.Value = Data.CloneableManager.DeepCopy(resultatActualys.Value);
                }
            }
            else
            {
                // Path for VinAlc not identified by INAO code, or identified by INAO code but with
                // an empty DematCodeINAO.
                string libelleFiscal = string.Empty;

                // Both conditions are needed: an alcohol in any container other than bulk keeps
                // its own fiscal label.
                if (DematerialisationActualysRules.EstVinAlcContexteAlcool(vinAlc.DematLibelleFiscal) && string.Equals(typeContenant, Data.EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase))
                {
                    // Si le <VinAlc> est un alcool en vrac, on construit l'autre produit à partir des données connues des produits d'alcool
                    libelleFiscal = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
                }
                else
                {
                    // Le libellé fiscal de VinAlc correspond déjà à un code produit Actualys
                    libelleFiscal = vinAlc.DematLibelleFiscal;
                }

                // resultat is replaced here, not merged, so the messages come only from this
                // lookup.
                resultat = fournisseurDonnees.DonnerAutreProduitActualys(ParametreCst.TypeDRMPortailDemat.CENTR, libelleFiscal);
            }

            return resultat;
        }

        /// <summary>
        /// Donne l'appellation d'un produit dérivé utilisé en Centre
        /// </summary>
        /// <returns>L'appellation du produit dérivé</returns>
        public static string DonnerAppellationProduitDerive(string produitDerive)
        {
            // Only the white lees value maps to the lees appellation, and both DPLC colours share
            // one appellation. Any other value, null included, gives an empty string.
            if (string.Equals(produitDerive, Data.EnumHelper.GetDataValue(ParametreCst.ProduitDerive.LiesBourbesBlancs), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematCentreCst.AppellationPD.LiesBourbes;
            }
            else if (string.Equals(produitDerive, Data.EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DPLCBlancs), StringComparison.OrdinalIgnoreCase) || string.Equals(produitDerive, Data.EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DPLCRouges), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematCentreCst.AppellationPD.DPLC;
            }

            return string.Empty;
        }

        /// <summary>
        /// Donne la couleur d'un produit dérivé utilisé en Centre
        /// </summary>
        /// <returns>La couleur du produit dérivé</returns>
        public static string DonnerCouleurProduitDerive(string produitDerive)
        {
            // Only DPLC carries a colour. Lees and any unknown value give an empty string, so an
            // empty result does not mean the product is unknown.
            if (string.Equals(produitDerive, Data.EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DPLCBlancs), StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Blanc;
            }
            else if (string.Equals(produitDerive, Data.EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DPLCRouges), StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.CouleurCode.Rouge;
            }

            return string.Empty;
        }

        /// <summary>
        /// Joins the appellation and the colour code with one space for DPLC, for example DPLC plus
        /// " " plus the white colour code for DPLCBlancs. Lees return the appellation alone and any
        /// other value returns an empty string.
        /// </summary>
        public static string DonnerLibelleCompletProduitDerive(string produitDerive)
        {
            if (string.Equals(produitDerive, Data.EnumHelper.GetDataValue(ParametreCst.ProduitDerive.LiesBourbesBlancs), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematCentreCst.AppellationPD.LiesBourbes;
            }
            else if (string.Equals(produitDerive, Data.EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DPLCBlancs), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematCentreCst.AppellationPD.DPLC + " " + ParametreCst.CouleurCode.Blanc;
            }
            else if (string.Equals(produitDerive, Data.EnumHelper.GetDataValue(ParametreCst.ProduitDerive.DPLCRouges), StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematCentreCst.AppellationPD.DPLC + " " + ParametreCst.CouleurCode.Rouge;
            }

            return string.Empty;
        }
        #region Méthodes helpers pour les Capsules

        /// <summary>
        /// Donne la catégorie fiscale d'une capsule
        /// </summary>
        /// <returns>TRANQUILLES ou MOUSSEUX</returns>
        public static string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            // Classification depends only on iteration.Couleur.
            Requires.NotNull(iteration, "iteration");

            // Sparkling is tested first, so a colour that meets both predicates is classed as
            // Mousseux. An empty return means neither predicate matched.
            if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(iteration.Couleur))
            {
                return DRMDematCentreCst.CategorieFiscaleCapsule.Mousseux;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(iteration.Couleur))
            {
                return DRMDematCentreCst.CategorieFiscaleCapsule.Tranquille;
            }

            return string.Empty;
        }

        /// <summary>
        /// Donne la centilisation d'une capsule
        /// </summary>
        /// <param name="iteration">L'itération capsule DRMDemat</param>
        /// <returns>La centilisation formatte pour Actualys</returns>
        public static string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // The volume in litres is compared with exact double equality against the listed
            // sizes, so only those exact values map to a code.
            var centilisation = Convert.ToDouble(iteration.Centilisation);

            // The same volume maps to a different code for each packaging type. For example, 1.5
            // gives CL_150 for a Bouteille and BIB_150 for a Godet, and 22 gives BIB_2200 for a
            // Godet but nothing for a Bouteille.
            if (iteration.TypeConditionnement == TypeConditionnementEnum.Bouteille)
            {
                // 0.37 and 0.375 are separate sizes with separate codes.
                if (centilisation == 0.37)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_37;
                }
                else if (centilisation == 0.375)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_37_5;
                }
                else if (centilisation == 0.5)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_50;
                }
                else if (centilisation == 0.75)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_75;
                }
                else if (centilisation == 1)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_100;
                }
                else if (centilisation == 1.5)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_150;
                }
                else if (centilisation == 3)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_300;
                }
                else if (centilisation == 5)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_500;
                }
                else if (centilisation == 6)
                {
                    return DRMDematActualysCst.CentilisationCapsule.CL_600;
                }
            }
            else if (iteration.TypeConditionnement == TypeConditionnementEnum.Godet)
            {
                // Godet sizes run from 1.5 to 33 litres, and 1.5, 3, 5 and 6 also appear in the
                // bottle list above.
                if (centilisation == 1.5)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_150;
                }
                else if (centilisation == 2)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_200;
                }
                else if (centilisation == 2.25)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_225;
                }
                else if (centilisation == 3)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_300;
                }
                else if (centilisation == 5)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_500;
                }
                else if (centilisation == 6)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_600;
                }
                else if (centilisation == 10)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_1000;
                }
                else if (centilisation == 15)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_1500;
                }
                else if (centilisation == 20)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_2000;
                }
                else if (centilisation == 22)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_2200;
                }
                else if (centilisation == 30)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_3000;
                }
                else if (centilisation == 32)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_3200;
                }
                else if (centilisation == 33)
                {
                    return DRMDematActualysCst.CentilisationCapsule.BIB_3300;
                }
            }

            // Reached for any other packaging type or unlisted volume. ControlerCapsule treats
            // this empty string as "centilisation not referenced".
            return string.Empty;
        }

        /// <summary>
        /// Checks that a capsule iteration can be exported and writes each problem to
        /// rapportErreur, which is not null-checked here. An unmapped centilisation is reported but
        /// does not change the result. Only an unmapped colour makes the method return false.
        /// </summary>
        public static bool ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, DateTime dtFinDeclaration, RapportErreurDematerialisation rapportErreur)
        {
            Requires.NotNull(iteration, "iteration");

            // Contrôle que la centilisation correspond à un cas parmi les cas d'Actualys mappés depuis les cas de GC
            if (Data.EnumerableHelper.IsEmpty(DonnerCentilisationCapsule(iteration)))
            {
                // The label names the capsule by its colour resource, product category and volume
                // in litres. The "0.###" format drops trailing zeros and keeps up to three
                // decimals, so 0.375 prints as 0.375, 1.50 as 1.5, and 0.3754 as 0.375 (with a
                // decimal comma under a French UI culture).
                var libelleCapsule = DematerialisationRules.ConstruireLibelleCapsule(ApplicationResources.Instance.GetString("ReferenceResources.GCComptaMat.CouleurCapsule." + iteration.Couleur),
                    iteration.CategPdt,
                    string.Format(CultureInfo.CurrentUICulture, "{0:0.###}", iteration.Centilisation),
                    DRMDematActualysCst.UniteVolume.Litre);

                // Reported with the flag set to true. No return follows, so the colour check below
                // still runs and can add a second entry.
                DematerialisationRules.CompleterRapportErreur(rapportErreur, true, libelleCapsule, dtFinDeclaration, string.Empty, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CentilisationNonReferencee"), null, null, null);
            }

            // Contrôle que la couleur de la capsule peux être chargée, sinon msg d'erreur bloquant
            if (Data.EnumerableHelper.IsEmpty(DematerialisationActualysRules.DonnerCouleurCapsule(iteration)))
            {
                // Builds the same label as the centilisation error so both entries name the
                // capsule in the same way.
                var libelleCapsule = DematerialisationRules.ConstruireLibelleCapsule(ApplicationResources.Instance.GetString("ReferenceResources.GCComptaMat.CouleurCapsule." + iteration.Couleur),
                    iteration.CategPdt,
                    string.Format(CultureInfo.CurrentUICulture, "{0:0.###}", iteration.Centilisation),
                    DRMDematActualysCst.UniteVolume.Litre);

                // Reported with the flag set to false, unlike the centilisation entry above.
                DematerialisationRules.CompleterRapportErreur(rapportErreur, false, libelleCapsule, dtFinDeclaration, string.Empty, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CouleurCapsuleNonReferencee"), null, null, null);

                // Returns false only for the colour check. A capsule whose only problem is its
                // centilisation still returns true.
                return false;
            }

            // True means the colour check passed. Entries may still have been added for the
            // centilisation.
            return true;
        }
        #endregion

        /// <summary>
        /// Donne le type de mouvement 
        /// Le type mouvement correspond à la balise Actualys 'categorieAcces1'
        /// </summary>
        /// <param name="iteration">L'itération de DRM Vin/Alc</param>
        /// <returns>Le type de mouvement Actualys</returns>
        public static string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Splits on two axes: duties suspended or not, then entry or exit. Each private helper
            // sets iteration.CodeBalise as well as returning the type.
            Requires.NotNull(iteration, "iteration");

            // Any DetentionDroit other than Suspendu, null included, is handled as duty-paid.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // Any Sens other than the entry value, null included, is handled as an exit.
                if (string.Equals(iteration.Sens, Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtEntreeSuspVinAlc(iteration);
                }
                else
                {
                    return DonnerTypeMvtSortieSuspVinAlc(iteration);
                }
            }
            else
            {
                if (string.Equals(iteration.Sens, Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    return DonnerTypeMvtEntreeAcqVinAlc(iteration);
                }
                else
                {
                    return DonnerTypeMvtSortieAcqVinAlc(iteration);
                }
            }
        }

        /// <summary>
        /// Donne le type de mouvement 
        /// Le type mouvement correspond à la balise Actualys 'categorieAcces1'
        /// </summary>
        /// <param name="iteration">L'itération DRM DPLC</param>
        /// <param name="estMvtRecolte">Indique si le mouvement est une récolte</param>
        /// <returns>Le type de mouvement Actualys</returns>
        public static string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            // Same split as DonnerTypeMouvementVinAlc, but by-products have only a few outcomes
            // and CodeBalise is set inline.
            Requires.NotNull(iteration, "iteration");

            // As for wine, anything not Suspendu goes to the duty-paid branch.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(iteration.Sens, Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    // A suspended entry counts as a harvest only for a lees harvest entry (which
                    // depends on estMvtRecolte) or a lees loss. Any other suspended entry gets an
                    // empty type and an empty balise.
                    if (DematerialisationActualysRules.EstEntreeRecolteLiesDRA(iteration, estMvtRecolte) || MvtComptaMatNatureRules.EstPerteLies(iteration))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.RecolteComptabilisee; // 408
                        return DRMDematActualysCst.TypeMouvement.Recolte;
                    }
                    else
                    {
                        iteration.CodeBalise = CodeBaliseEnum.Vide; // 0
                        return string.Empty;
                    }
                }
                else
                {
                    // Every suspended exit of a by-product is reported as destruction or loss,
                    // whatever its nature.
                    iteration.CodeBalise = CodeBaliseEnum.DestructionCommerciale; // 427
                    return DRMDematActualysCst.TypeMouvement.DestructionPerte;
                }
            }
            else
            {
                // Both duty-paid directions return the same Autre type. Only CodeBalise tells an
                // entry from an exit.
                if (string.Equals(iteration.Sens, Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    // Duty-paid entries always get the Divers balise.
                    iteration.CodeBalise = CodeBaliseEnum.Divers; // 430
                    return DRMDematActualysCst.TypeMouvement.Autre;
                }
                else
                {
                    // Duty-paid exits always get the BlodavesStockees balise, the same one used
                    // for unknown duty-paid wine exits.
                    iteration.CodeBalise = CodeBaliseEnum.BlodavesStockees; // 433
                    return DRMDematActualysCst.TypeMouvement.Autre;
                }
            }
        }

        #region Méthodes privées pour DonnerTypeMouvementVinAlc

        /// <summary>
        /// Tests the natures in a fixed order and the first match wins. For example, a harvest or
        /// bottling movement that is also a reclassification still gets Recolte. A nature that
        /// matches none of the tests falls through to an empty type.
        /// </summary>
        private static string DonnerTypeMvtEntreeSuspVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Bottling or unbottling of alcohol is grouped with harvest, purchase and claim
            // movements under the harvest type.
            if (DematerialisationActualysRules.EstRecolteAchat5PRevendication(iteration) || DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RecolteComptabilisee; // 408
                return DRMDematActualysCst.TypeMouvement.Recolte;
            }
            else if (MvtComptaMatNatureRules.EstDeclassementRepli(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.Declassement; // 409;
                return DRMDematActualysCst.TypeMouvement.Declassement;
            }
            else if (MvtComptaMatNatureRules.EstRelogement(iteration) || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.RetourEmbouteillage; // 410
                return DRMDematActualysCst.TypeMouvement.RetourEmbouteillage;
            }
            else if (MvtComptaMatNatureRules.EstEntreeTravailAFacon(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.Transformation; // 411
                return DRMDematActualysCst.TypeMouvement.TravailAFacon;
            }
            else if (MvtComptaMatNatureRules.EstChangementCompte(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.TransfertComptaMatiereCession; // 440
                return DRMDematActualysCst.TypeMouvement.TransfertComptaMatiereCession;
            }
            else if (MvtComptaMatNatureRules.EstReintegration(iteration))
            {
                // AvecCompensation alone decides between the taxed and the non-taxed return of
                // goods.
                if (iteration.AvecCompensation)
                {
                    iteration.CodeBalise = CodeBaliseEnum.RetourMarchandiseTaxees; // 412
                    return DRMDematActualysCst.TypeMouvement.RetourMarchandiseTaxees;
                }
                else
                {
                    iteration.CodeBalise = CodeBaliseEnum.RetourMarchandiseNonTaxees; // 413
                    return DRMDematActualysCst.TypeMouvement.RetourMarchandiseNonTaxees;
                }
            }
            else if (MvtComptaMatNatureRules.EstAchat(iteration))
            {
                // Si le titre de mouvement est CRD
                if (object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.CRD))
                {
                    // Compared with object.Equals, so the circulation mode must equal the CRD
                    // constant exactly. Any other mode, null included, is treated as a purchase
                    // without CRD.
                    iteration.CodeBalise = CodeBaliseEnum.AchatTitreCRD; // 414
                    return DRMDematActualysCst.TypeMouvement.AchatCRD;
                }
                else
                {
                    iteration.CodeBalise = CodeBaliseEnum.AchatSansCRD; // 415
                    return DRMDematActualysCst.TypeMouvement.AchatNonCRD;
                }
            }
            else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.Regularisation; // 416
                return DRMDematActualysCst.TypeMouvement.Regularisation;
            }
            else if (MvtComptaMatNatureRules.EstEntreeMouvementVCI(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.AchatConsommationImmediate; // 438
                return DRMDematActualysCst.TypeMouvement.VCI;
            }

            // Sinon Inconnu -> Vide appelé par la suite
            iteration.CodeBalise = CodeBaliseEnum.Vide; // 0;
            return string.Empty;
        }

        /// <summary>
        /// Two families of tests: untaxed expedition exits that are not business entries with a
        /// movement document go through the first block, and every other suspended exit goes
        /// through the ordered list in the else block.
        /// </summary>
        private static string DonnerTypeMvtSortieSuspVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Reset first so that any path ending in the empty return, including an expedition
            // that matches no sub-case, leaves CodeBalise at Vide.
            iteration.CodeBalise = CodeBaliseEnum.Vide; // 0;

            // Si le titre de mouvement est une expédition
            if (object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.Expedition) && !string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration))
            {
                // Si PaysTaxation est non vide, la Balise Actualys est à Export
                if (!iteration.PaysTaxation.IsNullOrEmptyWithTrim() && PaysRules.EstCodeIsoFrance(iteration.PaysTaxation) == false)
                {
                    // Export needs a non-blank taxation country that is not France. A blank
                    // country or France goes on to the contract check.
                    iteration.CodeBalise = CodeBaliseEnum.Export; // 417
                    return DRMDematActualysCst.TypeMouvement.Export;
                }
                else if (!iteration.NrContratAchat.IsNullOrEmptyWithTrim())
                {
                    // Uses the default ordinal, case-sensitive comparison, unlike the
                    // case-insensitive checks elsewhere. Any container other than bulk counts as
                    // bottles for trade.
                    if (string.Equals(iteration.TypeContenant, Data.EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac)))
                    {
                        iteration.CodeBalise = CodeBaliseEnum.FacturationVin; // 418
                        return Centre.DRMDematCentreCst.TypeMouvement.VracNegoce;
                    }
                    else
                    {
                        iteration.CodeBalise = CodeBaliseEnum.FacturationBouteille; // 419
                        return Centre.DRMDematCentreCst.TypeMouvement.BouteillesNegoce;
                    }
                }
                else if (MvtComptaMatNatureRules.EstRelogement(iteration) && string.Equals(iteration.NatureMvt, Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.SortieRelogement), StringComparison.OrdinalIgnoreCase) || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
                {
                    // && binds tighter than ||, so this matches either a relogement whose nature
                    // is SortieRelogement, or a relogement entered as a miscellaneous movement.
                    iteration.CodeBalise = CodeBaliseEnum.Relogement; // 422
                    return Centre.DRMDematCentreCst.TypeMouvement.Relogement;
                }
            }
            else
            {
                // Reached by any exit that is not an untaxed expedition: another circulation mode,
                // a taxable exit, or a business entry with a movement document.
                if (EstVracPart(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.VracSansNegoce; // 420
                    return DRMDematActualysCst.TypeMouvement.VracSansContratAcquitte;
                }
                else if (EstVenteCRD(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.VenteFrancais; // 421
                    return DRMDematActualysCst.TypeMouvement.VenteFranceCRD;
                }
                else if (MvtComptaMatNatureRules.EstDeclassementRepli(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.Declassement; // 423
                    return DRMDematActualysCst.TypeMouvement.Declassement;
                }
                else if (MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration))//doit etre avant TravailFaçonHorsEmbou
                {
                    // Both bottling and other contract work set the Transformation balise. Only
                    // the returned type tells them apart, which is why this test comes first.
                    iteration.CodeBalise = CodeBaliseEnum.Transformation; // 425
                    return DRMDematActualysCst.TypeMouvement.Embouteillage;
                }
                else if (DematerialisationActualysRules.EstSortieTravailAFaconHorsEmbou(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.Transformation; // 424
                    return DRMDematActualysCst.TypeMouvement.TravailAFacon;
                }
                else if (MvtComptaMatNatureRules.EstDegustationConsoFam(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.Gratuits; // 426
                    return DRMDematActualysCst.TypeMouvement.Degustation;
                }
                else if (MvtComptaMatNatureRules.EstPerte(iteration) || MvtComptaMatNatureRules.EstDestructionVCI(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.DestructionCommerciale; // 427
                    return DRMDematActualysCst.TypeMouvement.DestructionPerte;
                }
                else if (MvtComptaMatNatureRules.EstInventairePerteDouane(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.Manquant; // 428
                    return DRMDematActualysCst.TypeMouvement.Manquant;
                }
                else if (string.Equals(iteration.NatureMvt, Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.SortieVCI), StringComparison.OrdinalIgnoreCase))
                {
                    // The VCI exit is matched on the raw nature value rather than a
                    // MvtComptaMatNatureRules predicate. A VCI destruction has already been caught
                    // by the loss test above.
                    iteration.CodeBalise = CodeBaliseEnum.SortieConsommationImmediate; // 439
                    return DRMDematActualysCst.TypeMouvement.VCI;
                }
                else if (DematerialisationRules.EstMiseBtDecondiBtAlcool(iteration) || MvtComptaMatNatureRules.EstChangementCompte(iteration))
                {
                    iteration.CodeBalise = CodeBaliseEnum.TransfertComptaMatiere; // 441
                    return DRMDematActualysCst.TypeMouvement.TransfertComptaMatiere;
                }
            }

            // Sinon Inconnu -> Vide appelé par la suite
            return string.Empty;
        }

        /// <summary>
        /// True for a taxable exit under the DSA or ALAlmba circulation mode whose fiscal state is
        /// not SousCRD. For example, a DSA taxable exit under SousCRD is rejected here and is then
        /// picked up by EstVenteCRD.
        /// </summary>
        private static bool EstVracPart(DRMBalanceIterationBALAN iteration)
        {
            // ModeCircu is compared with object.Equals and SortieTaxable case-insensitively
            // against the yes code. A null SortieTaxable fails the test.
            if ((object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.DSA) || object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.ALAlmba)) && string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) && !string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does not check the circulation mode: any taxable exit in the SousCRD fiscal state
        /// qualifies.
        /// </summary>
        private static bool EstVenteCRD(DRMBalanceIterationBALAN iteration)
        {
            // EtatFiscal must be SousCRD here but must not be SousCRD in EstVracPart, so no
            // iteration can satisfy both.
            if (string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For duty-paid entries, any nature that is neither a purchase nor a relogement entered as
        /// a miscellaneous movement ends up as Autre rather than empty.
        /// </summary>
        private static string DonnerTypeMvtEntreeAcqVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // Purchases are tested first, so they win over the relogement check below.
            if (MvtComptaMatNatureRules.EstAchat(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.Achat; // 429
                return DRMDematActualysCst.TypeMouvement.Achat;
            }
            else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                // Relogements entered as miscellaneous movements are left out of the duty-paid
                // declaration, with an empty type and an empty balise.
                iteration.CodeBalise = CodeBaliseEnum.Vide; // 0
                return string.Empty;
            }

            // Sinon Inconnu -> Balise = Divers et appelé par la suite
            iteration.CodeBalise = CodeBaliseEnum.Divers; // 430
            // Unlike the suspended helpers, an unknown duty-paid entry is still declared, as
            // Autre.
            return DRMDematActualysCst.TypeMouvement.Autre;
        }

        /// <summary>
        /// Order: sale, then reintegration, then relogement entered as miscellaneous. Any other
        /// duty-paid exit falls back to Autre.
        /// </summary>
        private static string DonnerTypeMvtSortieAcqVinAlc(DRMBalanceIterationBALAN iteration)
        {
            // A sale is tested before reintegration, so a movement that meets both is declared as
            // a sale.
            if (MvtComptaMatNatureRules.EstVente(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.VenteTitreAcquitte; // 431
                return DRMDematActualysCst.TypeMouvement.Vente;
            }
            else if (MvtComptaMatNatureRules.EstReintegration(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.Replacement; // 432
                return DRMDematActualysCst.TypeMouvement.ReplacementSuspension;
            }
            else if (MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                iteration.CodeBalise = CodeBaliseEnum.Vide; // 0
                return string.Empty;
            }

            // Sinon Inconnu -> type Autre et appelé par la suite
            iteration.CodeBalise = CodeBaliseEnum.BlodavesStockees; // 433
            // Unknown duty-paid exits share the BlodavesStockees balise with by-product duty-paid
            // exits.
            return DRMDematActualysCst.TypeMouvement.Autre;
        }

        #endregion
    }
}
