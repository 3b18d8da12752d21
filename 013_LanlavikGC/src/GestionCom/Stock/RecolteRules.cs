using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary> Règles métier pour les récoltes </summary>
    public static class RecolteRules
    {
        /// <summary> Contrôle une récolte et ses lignes. </summary>
        /// <param name="entiteAValider"> La récolte à contrôler. </param>
        /// <param name="donnerProduit"> La méthode permettant de récupérer un produit. </param>
        /// <returns> Le résultat du contrôle. </returns>
        public static BusinessResult ControlerRecolte(Recolte entiteAValider, Func<Guid, BusinessResult<Produit>> donnerProduit)
        {
            // A missing site and a missing company are reported together with the line errors, not
            // instead of them, so the caller sees every problem at once.
            BusinessResult businessResult = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(entiteAValider.DepotId))
            {
                businessResult.AddError(() => entiteAValider.DepotId, BusinessErrorKindsGestionCom.Depot.DepotObligatoire,
                    BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }
            if (GuidHelper.IsNullOrEmpty(entiteAValider.SocieteId))
            {
                businessResult.AddError(() => entiteAValider.SocieteId, BusinessErrorKindsCommon.Societe.SocieteObligatoire,
                    BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            foreach (RecolteDetail detail in entiteAValider.Details)
            {
                BusinessResult<Produit> produitBR = donnerProduit(detail.ProduitId);
                // Lookup errors are carried into the result. A failed lookup skips that line's
                // checks, while a successful lookup with no product is reported as a missing
                // product.
                businessResult.Merge(produitBR);
                if (produitBR.IsSuccess)
                {
                    if (produitBR.Value == null)
                    {
                        businessResult.AddError(() => detail.ProduitId, BusinessErrorKindsGestionCom.Produit.ProduitInexistant,
                            BusinessErrorResGestionCom.Produit.ProduitInexistant);
                    }
                    else
                    {
                        // The header date is passed so the allocation message can name the
                        // previous vintage.
                        businessResult.Merge(ControlerRecolteDetailVCI(detail, entiteAValider.Dt, produitBR.Value));
                    }
                }
            }
            return businessResult;
        }

        /// <summary> Contrôle les informations VCI d'une ligne de récolte. </summary>
        /// <param name="recolteDetail"> La ligne de récolte à contrôler. </param>
        /// <param name="dtRecolte"> La date de la récolte. </param>
        /// <param name="produit"> Le produit de la ligne. </param>
        /// <returns> Le résultat du contrôle. </returns>
        private static BusinessResult ControlerRecolteDetailVCI(RecolteDetail recolteDetail, DateTime dtRecolte, Produit produit)
        {
            // The allocation checks run first, and their result carries the DPLC/VCI check added
            // below.
            BusinessResult businessResult = ControlerRecolteDetailVCIARepartir(recolteDetail, dtRecolte, produit);
            // The DPLC volume must be at least the reserve volume. For example, DPLC 5 with VCI 6
            // is rejected, while DPLC 6 with VCI 6 passes.
            if (recolteDetail.VolDPLC < recolteDetail.VolVCI)
            {
                businessResult.AddError(() => recolteDetail.VolDPLC, BusinessErrorKindsGestionCom.Recolte.VolDRAEtVci,
                    BusinessErrorResGestionCom.Recolte.VolDRAEtVci);
            }
            return businessResult;
        }

        /// <summary> Contrôle la répartition du VCI du millésime précédent sur une ligne de récolte. </summary>
        /// <param name="recolteDetail"> La ligne de récolte à contrôler. </param>
        /// <param name="dtRecolte"> La date de la récolte. </param>
        /// <param name="produit"> Le produit de la ligne. </param>
        /// <returns> Le résultat du contrôle. </returns>
        public static BusinessResult ControlerRecolteDetailVCIARepartir(RecolteDetail recolteDetail, DateTime dtRecolte, Produit produit)
        {
            BusinessResult businessResult = new BusinessResult();
            // This throws before any check runs. Callers must resolve the product first, even when
            // VolVCIARepartir is zero.
            Requires.NotNull(produit, "produit");
            // This branch applies only when there is a volume to allocate. With no allocation
            // entered yet, a nonzero volume is accepted without a lot or sum check.
            if (recolteDetail.VolVCIARepartir != 0)
            {
                if (PossedeSaisieVCIUtilise(recolteDetail))
                {
                    // The lot for the allocated reserve is required only if a product is set and
                    // the product demands a lot. That decision is made by
                    // ProduitRules.EstLotObligatoire, not by the IndicationLot and GestionStockLot
                    // flags used for the harvest lot further down.
                    if (!GuidHelper.IsNullOrEmpty(recolteDetail.ProduitId) && GuidHelper.IsNullOrEmpty(recolteDetail.LotVCIARepartir)
                        && ProduitRules.EstLotObligatoire(produit))
                    {
                        businessResult.AddError(() => recolteDetail.LotVCIARepartir, BusinessErrorKindsGestionCom.Lot.LotObligatoire,
                            BusinessErrorResGestionCom.Lot.LotObligatoire, produit.Code);
                    }
                    // All of the previous vintage's reserve volume must be allocated exactly:
                    // complement, destruction, replacement and quality substitution must add up to
                    // VolVCIARepartir. For example, 10 = 4 + 3 + 2 + 1 passes, while 4 + 3 + 2 + 0
                    // raises the partial-use error. The comparison is exact, with no tolerance for
                    // rounding.
                    if (recolteDetail.VolVCIARepartir != recolteDetail.VolVCIComplementRecolte + recolteDetail.VolVCIDestruction
                        + recolteDetail.VolVCIRemplacement + recolteDetail.VolVCISubstitutionQual)
                    {
                        // The message names the vintage the reserve comes from, which is the
                        // harvest vintage minus one. A harvest dated September 2024 (vintage 2024)
                        // reports 2023.
                        businessResult.AddError(() => recolteDetail, BusinessErrorKindsGestionCom.Recolte.VolVciPartiellementUtilise,
                            BusinessErrorResGestionCom.Recolte.VolVciPartiellementUtiliseFmt, DonnerAnneeMillesimeRecolte(dtRecolte) - 1);
                    }
                }
            }
            else if (PossedeSaisieVCIUtilise(recolteDetail))
            {
                businessResult.AddError(() => recolteDetail.VolVCIARepartir, BusinessErrorKindsGestionCom.Recolte.UtilisationVciSansVolume,
                    BusinessErrorResGestionCom.Recolte.UtilisationVciSansVolume);
            }
            return businessResult;
        }

        /// <summary> Contrôle une ligne de récolte. </summary>
        /// <param name="entiteAValider"> La ligne de récolte à contrôler. </param>
        /// <param name="produit"> Le produit de la ligne. </param>
        /// <param name="vinAlcCorrespondant"> La famille associée au produit. </param>
        /// <param name="dtRecolte"> La date de la récolte. </param>
        /// <param name="gestionErreur"> Le résultat recevant les erreurs. </param>
        public static void ControlerRecolteDetail(RecolteDetail entiteAValider, Produit produit, VinAlc vinAlcCorrespondant, DateTime dtRecolte, BusinessResult gestionErreur)
        {
            Requires.NotNull(gestionErreur, "gestionErreur");
            if (GuidHelper.IsNullOrEmpty(entiteAValider.ProduitId))
            {
                // Errors here are written through EntitiesRef/PropertiesRef on the caller's
                // result, keyed by the line and the property name, instead of being returned.
                gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["ProduitId"].Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitObligatoire,
                    BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.ProduitObligatoire);
            }

            if (!GuidHelper.IsNullOrEmpty(entiteAValider.ProduitId) && GuidHelper.IsNullOrEmpty(entiteAValider.LotId))
            {
                // A product is required only when the product id is set and no lot is given.
                // Otherwise produit may be null at this point.
                Requires.NotNull(produit, "produit");
                if (produit.IndicationLot || produit.GestionStockLot)
                {
                    gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["LotId"].Violations.Add(BusinessErrorKindsGestionCom.Lot.LotObligatoire,
                        BusinessViolationLevel.Error, BusinessErrorResGestionCom.Lot.LotObligatoire, produit.LibCourt);
                }
            }

            if (vinAlcCorrespondant != null)
            {
                // Un vin alcoolique fort ne peut pas être récolté
                if (VinAlcRules.EstConcerneParAlcoolPur(vinAlcCorrespondant.TypeVinAlcId.Value, vinAlcCorrespondant.QualiteAlcId, vinAlcCorrespondant.DematLibelleFiscal))
                {
                    gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["ProduitId"].Violations.Add(BusinessErrorKindsGestionCom.Recolte.ProduitRecolteAlcFort,
                        BusinessViolationLevel.Error, BusinessErrorResGestionCom.Recolte.ProduitRecolteAlcFort);
                }
            }

            // This is a warning, not an error, so a line whose family is an old reserve family can
            // still be saved.
            if (VinAlcRules.EstAncienneFamilleVCI(vinAlcCorrespondant))
            {
                gestionErreur.AddWarning(() => entiteAValider.ProduitId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible,
                    BusinessErrorResComptaMat.VinAlc.AncienneFamilleVCINonAutorise);
            }

            if (!GuidHelper.IsNullOrEmpty(entiteAValider.ProduitId))
            {
                // The reserve checks run only when a product id is set, and they throw if produit
                // is null. Callers must therefore pass the product whenever ProduitId is filled.
                gestionErreur.Merge(ControlerRecolteDetailVCI(entiteAValider, dtRecolte, produit));
            }
        }

        /// <summary> Récupère une ressource de la saisie des récoltes. </summary>
        /// <param name="resourceId"> Identifiant de la ressource. </param>
        /// <param name="arg1"> Argument de mise en forme. </param>
        /// <returns> Le texte de la ressource. </returns>
        public static string ObtenirResourceSaisieRecolte(string resourceId, object arg1 = null)
        {
            // Resource keys are built by prefixing the harvest entry screen's namespace. The
            // lookup uses the current UI culture.
            return ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieRecolte." + resourceId, CultureInfo.CurrentUICulture, arg1);
        }

        /// <summary> Récupère une ressource de la saisie VCI des récoltes. </summary>
        /// <param name="resourceId"> Identifiant de la ressource. </param>
        /// <param name="arg1"> Argument de mise en forme. </param>
        /// <returns> Le texte de la ressource. </returns>
        public static string ObtenirResourceSaisieRecolteVCI(string resourceId, int arg1)
        {
            // Same as above, but with the reserve entry form prefix and an integer argument,
            // typically a year.
            return ApplicationResources.Instance.GetStringByLanguage("GestionCom.Stock.SaisieRecolteVCIForm." + resourceId, CultureInfo.CurrentUICulture, arg1);
        }

        /// <summary> Indique si une ligne de récolte possède une saisie de VCI utilisé. </summary>
        /// <param name="recolteDetail"> La ligne de récolte. </param>
        /// <returns> Vrai si un volume de VCI utilisé est saisi. </returns>
        public static bool PossedeSaisieVCIUtilise(RecolteDetail recolteDetail)
        {
            Requires.NotNull(recolteDetail, "recolteDetail");
            // Any nonzero value counts, including negative ones. Destruction counts here but not
            // in PossedeSaisieVCIRevendique.
            return recolteDetail.VolVCIComplementRecolte != 0 || recolteDetail.VolVCIDestruction != 0
                || recolteDetail.VolVCIRemplacement != 0 || recolteDetail.VolVCISubstitutionQual != 0;
        }

        /// <summary> Indique si une ligne de récolte possède une saisie de VCI. </summary>
        /// <param name="recolteDetail"> La ligne de récolte. </param>
        /// <returns> Vrai si un volume de VCI est saisi. </returns>
        public static bool PossedeSaisieVCI(RecolteDetail recolteDetail)
        {
            Requires.NotNull(recolteDetail, "recolteDetail");
            // The volume to allocate counts only on regularisation lines. On ordinary lines it
            // comes from the previous harvest and does not count as an entry.
            return recolteDetail.VolVCI != 0 || PossedeSaisieVCIUtilise(recolteDetail)
                || (recolteDetail.EstRegularisationVCI && recolteDetail.VolVCIARepartir != 0);
        }

        /// <summary> Indique si une ligne de récolte possède une saisie de VCI revendiqué. </summary>
        /// <param name="recolteDetail"> La ligne de récolte. </param>
        /// <returns> Vrai si un volume de VCI revendiqué est saisi. </returns>
        public static bool PossedeSaisieVCIRevendique(RecolteDetail recolteDetail)
        {
            Requires.NotNull(recolteDetail, "recolteDetail");
            // Destruction is left out, because only the other three uses are claimed volumes.
            return recolteDetail.VolVCIComplementRecolte != 0 || recolteDetail.VolVCIRemplacement != 0
                || recolteDetail.VolVCISubstitutionQual != 0;
        }

        /// <summary> Indique si une récolte possède du VCI du millésime précédent. </summary>
        /// <param name="recolte"> La récolte. </param>
        /// <returns> Vrai si une ligne possède du VCI du millésime précédent. </returns>
        public static bool PossedeVCIMillesimePrecedent(Recolte recolte)
        {
            Requires.NotNull(recolte, "recolte");
            bool possedeVCIMillesimePrecedent = false;
            foreach (RecolteDetail recolteDetail in recolte.Details)
            {
                // This is the same test as PossedeSaisieVCI without the current-vintage VCI
                // volume, so only previous-vintage reserve makes it true. It stops at the first
                // matching line.
                if (PossedeSaisieVCIUtilise(recolteDetail) || (recolteDetail.EstRegularisationVCI && recolteDetail.VolVCIARepartir != 0))
                {
                    possedeVCIMillesimePrecedent = true;
                    break;
                }
            }
            return possedeVCIMillesimePrecedent;
        }

        /// <summary> Donne l'année du millésime de récolte (du 1er août au 31 juillet). </summary>
        /// <param name="dtRecolte"> La date de la récolte. </param>
        /// <returns> L'année du millésime. </returns>
        public static int DonnerAnneeMillesimeRecolte(DateTime dtRecolte)
        {
            // The harvest vintage runs from August 1 to July 31, so January through July belong to
            // the vintage of the previous calendar year. For example, March 15, 2024 gives 2023,
            // and September 10, 2024 gives 2024.
            if (dtRecolte.Month <= 7)
            {
                return dtRecolte.Year - 1;
            }
            return dtRecolte.Year;
        }

        /// <summary> Donne les dates de début et de fin du millésime de récolte. </summary>
        /// <param name="dtRecolte"> La date de la récolte. </param>
        /// <param name="dtDebut"> La date de début du millésime. </param>
        /// <param name="dtFin"> La date de fin du millésime. </param>
        public static void DonnerDtDebutFinMillesimeRecolte(DateTime dtRecolte, out DateTime dtDebut, out DateTime dtFin)
        {
            // Both bounds come from the same vintage year. For a harvest on October 3, 2024, the
            // vintage runs from August 1, 2024 to July 31, 2025. The end date has no time part, so
            // a timestamp later on July 31 lies after dtFin.
            dtDebut = new DateTime(DonnerAnneeMillesimeRecolte(dtRecolte), 8, 1);
            dtFin = new DateTime(DonnerAnneeMillesimeRecolte(dtRecolte) + 1, 7, 31);
        }

        /// <summary> Récupère le produit dérivé DPLC suivant la couleur. </summary>
        /// <param name="couleurId"> Couleur de l'élément. </param>
        /// <returns> Le code du produit dérivé DPLC correspondant si elle est rattachée à un produit dérivé sinon une chaine vide. </returns>
        public static string DonnerProduitDeriveIdDRACouleur( string couleurId)
        {
            string codeProduit = DonnerCodeProduitDRACouleur(couleurId);
            // The comparison ignores case, whereas DonnerCodeProduitDRACouleur compares colours
            // ordinally and with case.
            if (String.Equals(codeProduit, ProduitCst.CodeProduitCst.DRAB, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.ProduitDerive.DRAB.GetDataValue();
            }
            else if (String.Equals(codeProduit, ProduitCst.CodeProduitCst.DRAR, StringComparison.OrdinalIgnoreCase))
            {
                return ParametreCst.ProduitDerive.DRAR.GetDataValue();
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary> Récupère le code du produit (type DRA) suivant la couleur. </summary>
        /// <param name="couleurId"> Couleur de l'élément. </param>
        /// <returns> Le code du produit DRA si elle est de type DRA sinon une chaine vide. </returns>
        public static string DonnerCodeProduitDRACouleur( string couleurId)
        {
            // The colour codes must match exactly. Any colour not listed in either group, or a
            // null colour, gives an empty string.
            if (String.Equals(couleurId, ParametreCst.CouleurCode.Ambre) ||
                String.Equals(couleurId, ParametreCst.CouleurCode.Rancio) ||
                String.Equals(couleurId, ParametreCst.CouleurCode.Jaune) ||
                String.Equals(couleurId, ParametreCst.CouleurCode.Blanc))
            {
                return ProduitCst.CodeProduitCst.DRAB;
            }
            if (String.Equals(couleurId, ParametreCst.CouleurCode.Grena) ||
                String.Equals(couleurId, ParametreCst.CouleurCode.Gris) ||
                String.Equals(couleurId, ParametreCst.CouleurCode.Rose) ||
                String.Equals(couleurId, ParametreCst.CouleurCode.Rouge) ||
                String.Equals(couleurId, ParametreCst.CouleurCode.Tuile))
            {
                return ProduitCst.CodeProduitCst.DRAR;
            }
            return String.Empty;
        }

        #region Calcul de volume sur recolteDetail
        /// <summary> Recalcul du volume en cuvage. </summary>
        /// <param name="ligne"> Ligne en cours de récolte </param>
        /// <returns> Volume en cuvage. </returns>
        public static decimal RecalculVolEnCave(RecolteDetail ligne)
        {
            Requires.NotNull(ligne, "ligne");
            // As in RecalculDPLC, the quality-substitution and replacement reserve volumes are
            // subtracted here. With the numbers above and DPLC 10, this gives 100 − 10 − 5 −
            // 10 − 3 − 2 = 70.
            return ligne.VolRecolte - ligne.VolVendMoutVendu - ligne.VolLies - ligne.VolDPLC - ligne.VolVCISubstitutionQual
                - ligne.VolVCIRemplacement; // Vol.récolté - Vol.vendanges vendu en moûts - Vol.Lies - Vol.DPLC - Vci qual - Vci remplacés
        }

        /// <summary> Recalcul du volume de DPLC. </summary>
        /// <param name="ligne"> Ligne en cours de récolte </param>
        /// <returns> DPLC. </returns>
        public static decimal RecalculDPLC(RecolteDetail ligne)
        {
            Requires.NotNull(ligne, "ligne");
            // This is the inverse of RecalculVolumeRecolte: whatever is not in the vat, sold as
            // must, lees, quality substitution or replacement counts as DPLC. For example,
            // harvested 100 − must 10 − lees 5 − vat 70 − quality 3 − replacement 2 gives a DPLC
            // of 10.
            return ligne.VolRecolte - ligne.VolVendMoutVendu - ligne.VolLies - ligne.VolEnCave - ligne.VolVCISubstitutionQual 
                - ligne.VolVCIRemplacement; // Vol.récolté - Vol.vendanges vendu en moûts - Vol.Lies - Vol.en cuve - Vci qual- Vci remplacés
        }

        /// <summary> Recalcul du volume récolté. </summary>
        /// <param name="ligne"> Ligne en cours de récolte </param>
        /// <returns> Volume récolté. </returns>
        public static decimal RecalculVolumeRecolte(RecolteDetail ligne)
        {
            Requires.NotNull(ligne, "ligne");
            // Summing the same six terms that RecalculDPLC subtracts gives back the harvested
            // volume. For example, 70 + 5 + 10 + 10 + 3 + 2 = 100. The result can be negative if
            // the entered volumes are negative.
            return ligne.VolEnCave + ligne.VolLies + ligne.VolVendMoutVendu + ligne.VolDPLC + ligne.VolVCISubstitutionQual + ligne.VolVCIRemplacement; // Vol.cuvage + Vol.Lies + Vol.vendanges vendu en moûts + Vol.DPLC + vci qual + vci remplacés
        }

        /// <summary> Recalcul du nombre de kg récoltés. </summary>
        /// <param name="ligne"> Ligne en cours de récolte </param>
        /// <param name="calculCoeffVinif"> La méthode permettant de calculer le coefficient de vinification approprié. </param>
        /// <returns> Nombre de kg récoltés. </returns>
        public static decimal RecalculNbKgRecoltes(RecolteDetail ligne, Func<decimal> calculCoeffVinif)
        {
            Requires.NotNull(ligne, "ligne");
            Requires.NotNull(calculCoeffVinif, "calculCoeffVinif");
            // The result is rounded to whole kilograms. Math.Round without a mode rounds halves to
            // even, so 100 × 1.305 = 130.5 gives 130, and 131.5 gives 132. The coefficient
            // function is called once per recalculation.
            return Math.Round(ligne.VolRecolte * calculCoeffVinif());
        }
        #endregion

        /// <summary> Liste les catégories de produits que l'on doit récolter. </summary>
        /// <returns> Liste des catégories de produits. </returns>
        public static List<string> DonnerListeCategPdtImposableARecolter()
        {
            return new List<string>
            {
                ParametreCst.CategPdtImposableCode.VDN,
                ParametreCst.CategPdtImposableCode.Tranquille,
                ParametreCst.CategPdtImposableCode.Mousseux
            };
        }

        /// <summary> Permet de savoir si une catégorie possède une catégorie de produit imposable devant être récoltée. </summary>
        /// <param name="categPdtImposableId"> Category produit imposable dont l'on souhaite vérifier l'association. </param>
        /// <returns> Vrai si la catégorie possède une catégorie de produit imposable que l'on doit récolter. </returns>
        public static bool EstCategPdtImposableARecolter(string categPdtImposableId)
        {
            bool estCategPdtImposableARecolter = false;
            if (categPdtImposableId != null)
            {
                foreach (string categPdtImposableARecolter in DonnerListeCategPdtImposableARecolter())
                {
                    // The loop does not stop on a match. The result is the same, since the flag is
                    // only ever set to true. A null category gives false.
                    if (categPdtImposableId.Equals(categPdtImposableARecolter, StringComparison.OrdinalIgnoreCase))
                    {
                        estCategPdtImposableARecolter = true;
                    }
                }
            }
            return estCategPdtImposableARecolter;
        }

        /// <summary> Indique si la colonne d'excédent de récolte est visible. </summary>
        /// <param name="vinAlc"> La famille associée. </param>
        /// <returns> Vrai si la colonne d'excédent de récolte doit etre visible. </returns>
        public static bool EstColonneExcedentVisible(VinAlc vinAlc)
        {
            bool visibilite = false;
            if (vinAlc != null)
            {
                // Non visible dans le cas d'un vin alcoolique fort
                visibilite = vinAlc.QualiteAlcId.Equals(QualiteVinAlc.ALC.GetDataValue(), StringComparison.OrdinalIgnoreCase) || 
                    vinAlc.QualiteAlcId.Equals(QualiteVinAlc.VIN.GetDataValue(), StringComparison.OrdinalIgnoreCase);
            }
            return visibilite;
        }

        /// <summary> Indique si la colonne d'excédent de VCI est visible. </summary>
        /// <param name="vinAlc"> La famille associée. </param>
        /// <returns> Vrai si la colonne d'excédent de VCI doit etre visible. </returns>
        public static bool EstColonneExcedentVCIVisible(VinAlc vinAlc)
        {
            bool visibilite = false;
            if (vinAlc != null)
            {
                // The reserve excess column also needs the ordinary excess column to be visible,
                // so strong-alcohol families never show it.
                visibilite = EstColonneExcedentVisible(vinAlc) && vinAlc.GestionVCI;
            }
            return visibilite;
        }
        
        /// <summary> Indique si la colonne du lot est visible. </summary>
        /// <param name="famArt"> la famille d'article associé. </param>
        /// <returns> Vrai si la colonne du lot doit etre visible. </returns>
        public static bool EstColonneLotVisible(FamArt famArt)
        {
            // A null family hides the column.
            return famArt != null && LotRules.EstLotObligatoirePourVrac(famArt);
        }

        /// <summary> Indique si la colonne manipulation est visible. </summary>
        /// <param name="categPdtImposableId"> la catégorie de produit imposable associé. </param>
        /// <returns> Vrai si la colonne du lot doit etre visible. </returns>
        public static bool EstColonneManipulationsVisible(string categPdtImposableId)
        {
            bool estColonneManipulationsVisible = false;
            if (categPdtImposableId != null) 
            {
                // Only the still-wine category shows the manipulations column, compared without
                // case. A null category hides it.
                estColonneManipulationsVisible = categPdtImposableId.Equals(ParametreCst.CategPdtImposableCode.Tranquille, StringComparison.OrdinalIgnoreCase);
            }
            return estColonneManipulationsVisible;
        }

        /// <summary> Permet d'initialiser la liste des récoltes détails en fonction des familles de vrac. </summary>
        /// <param name="listeFamilleVrac"> La liste des familles d'articles de vrac. </param>
        /// <param name="donnerProduit"> La méthode permettant de récupérer un produit. </param>
        /// <param name="donnerVinAlcDuProduit"> La méthode permettant de récupérer un vinAlc. </param>
        /// <param name="donnerTypeVinAlc"> La méthode permettant de récupérer un type vin alcoolique. </param>
        /// <param name="estContexteRegistreDeCave"> Indique si le contexte appelant est le registre de cave. </param>
        /// <returns> La liste des récoltes détails. </returns>
        public static BusinessResult<List<RecolteDetail>> InitialiserListeRecolteDetail(IEnumerable<FamArtListe> listeFamilleVrac,
            Func<Guid, BusinessResult<Produit>> donnerProduit, Func<Guid, VinAlc> donnerVinAlcDuProduit,
            Func<int, BusinessResult<TypeVinAlc>> donnerTypeVinAlc, bool estContexteRegistreDeCave)
        {
            Requires.NotNull(listeFamilleVrac, "listeFamilleVrac");
            BusinessResult<List<RecolteDetail>> businessResultat = new BusinessResult<List<RecolteDetail>>()
            {
                Value = new List<RecolteDetail>(),
            };

            foreach (FamArtListe famArt in listeFamilleVrac)
            {
                BusinessResult<bool> estFamillePresenteSurRecolteResult = EstFamillePresenteSurRecolte(famArt, donnerProduit, donnerVinAlcDuProduit, donnerTypeVinAlc, estContexteRegistreDeCave, true);
                businessResultat.Merge(estFamillePresenteSurRecolteResult);
                // The first failed lookup stops the loop. The returned list then holds only the
                // lines built before the failing family, so callers must check IsSuccess before
                // using Value.
                if (!businessResultat.IsSuccess)
                {
                    break;
                }

                // Ajout de la ligne de recolte
                if (estFamillePresenteSurRecolteResult.Value)
                {
                    // Each line gets a fresh Id. ProduitId takes the family's Id, because families
                    // and products share identifiers here.
                    businessResultat.Value.Add(new RecolteDetail()
                    {
                        ProduitId = famArt.Id,
                        Id = Guid.NewGuid(),
                    });
                }
            }
            return businessResultat;
        }

        /// <summary> Méthode vérifiant que la famille est affichée ou non dans une récolte. </summary>
        /// <param name="famArt"> Famille article à vérifier. </param>
        /// <param name="donnerProduit"> La méthode permettant de récupérer un produit. </param>
        /// <param name="donnerVinAlcDuProduit"> La méthode permettant de récupérer un vinAlc. </param>
        /// <param name="donnerTypeVinAlc"> La méthode permettant d'obtenir un type vin alcoolique. </param>
        /// <param name="estContexteRegistreDeCave"> Indique si le contexte appelant est le registre de cave. </param>
        /// <param name="filtreCategPdtImposableARecolter"> Indique s'il faut ajouter le filtre sur la catégorie de produit imposable à récolter. </param>
        /// <returns> Vrai si la famille compatible sinon faux. </returns>
        public static BusinessResult<bool> EstFamillePresenteSurRecolte(FamArtListe famArt, Func<Guid, BusinessResult<Produit>> donnerProduit, Func<Guid, VinAlc> donnerVinAlcDuProduit, Func<int, BusinessResult<TypeVinAlc>> donnerTypeVinAlc, bool estContexteRegistreDeCave, bool filtreCategPdtImposableARecolter)
        {
            Requires.NotNull(famArt, "famArt");
            BusinessResult<bool> businessResultat = new BusinessResult<bool>();

            // gestion du filtre
            BusinessResult<Produit> produitBR = donnerProduit(famArt.Id);
            businessResultat.Merge(produitBR);

            if (!businessResultat.IsSuccess)
            {
                return businessResultat;
            }

            // Only bulk wine/alcohol products are kept, and reserve (VCI) families are always
            // excluded, so they never get a harvest line of their own.
            if (produitBR.Value != null && EstProduitVracAutorise(produitBR.Value) && !famArt.EstFamilleVCI)
            {
                // recup association
                VinAlc vinAlc = donnerVinAlcDuProduit(produitBR.Value.Id);
                // Families with no association, or used only for duty-paid goods, are never
                // offered for harvest.
                if (vinAlc != null && !vinAlc.UniquementAcquittes)
                {
                    if (vinAlc.TypeVinAlcId.HasValue)
                    {
                        // recup type 
                        BusinessResult<TypeVinAlc> typeVinAlcBr = donnerTypeVinAlc(vinAlc.TypeVinAlcId.Value);
                        businessResultat.Merge(typeVinAlcBr);

                        if (!businessResultat.IsSuccess)
                        {
                            return businessResultat;
                        }

                        // A missing type leaves Value false without an error, so the family is
                        // silently left out.
                        if (typeVinAlcBr.Value != null)
                        {
                            // gestion du filtre
                            if (!filtreCategPdtImposableARecolter || EstCategPdtImposableARecolter(typeVinAlcBr.Value.CategPdtImposableId))
                            {
                                // filtre supplémentaire pour le cas d'un registre de cave des produits champenois
                                BusinessResult<bool> estAppellationChampagneBr = VinAlcRules.EstAppellationChampagne(vinAlc.Id, _ => new BusinessResult<VinAlc>() { Value = vinAlc });
                                businessResultat.Merge(estAppellationChampagneBr);
                                // If the Champagne check fails, its errors are merged and Value
                                // stays false.
                                if (estAppellationChampagneBr.IsSuccess)
                                {
                                    // In the cellar-register context, Champagne-appellation
                                    // families are excluded. Everywhere else, the appellation does
                                    // not matter.
                                    if (!estContexteRegistreDeCave || !estAppellationChampagneBr.Value)
                                    {
                                        businessResultat.Value = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return businessResultat;
        }

        /// <summary> Permet d'initialiser le volume de vci a répartir suivant une récolte. </summary>
        /// <param name="listeRecolteDetail"> La liste des récoltes détails a initialisé. </param>
        /// <param name="recolteVCIARepartir"> La récolte contenant les volumes a répartir. </param>
        /// <param name="donnerProduit"> La méthode permettant de récupérer un produit. </param>
        /// <returns> La liste des récoltes détails. </returns>
        public static BusinessResult InitialiserVolumeVCIARepartir(List<RecolteDetail> listeRecolteDetail, Recolte recolteVCIARepartir, Func<Guid, BusinessResult<Produit>> donnerProduit)
        {
            Requires.NotNull(listeRecolteDetail, "listeRecolteDetail");
            Requires.NotNull(recolteVCIARepartir, "recolteVCIARepartir");
            BusinessResult businessResultat = new BusinessResult();

            foreach (RecolteDetail recolteDetail in listeRecolteDetail)
            {
                // The product fetched here is not used afterwards. Its only effect is to stop the
                // copy when the lookup fails.
                BusinessResult<Produit> produitBR = donnerProduit(recolteDetail.ProduitId);
                businessResultat.Merge(produitBR);
                // The loop returns on the first lookup failure. Lines processed earlier have
                // already been changed in place and stay changed.
                if (!businessResultat.IsSuccess)
                {
                    return businessResultat;
                }

                // Dans tous les cas on récupere les volumes de vci. On initialisera si la famille est dans la récolte
                RecolteDetail recolteDetailCorrespondant = recolteVCIARepartir.Details.Find(p => p.ProduitId.IsEqual(recolteDetail.ProduitId));
                if (recolteDetailCorrespondant != null)
                {
                    recolteDetail.VolVCIARepartir = recolteDetailCorrespondant.VolVCIARepartir;
                    recolteDetail.LotVCIARepartir = recolteDetailCorrespondant.LotVCIARepartir;
                }
            }
            return businessResultat;
        }

        /// <summary> Indique si le produit est un produit vin/alcool en vrac. </summary>
        /// <param name="produit"> Le produit à vérifier. </param>
        /// <returns> Vrai si le produit est un produit vin/alcool en vrac. </returns>
        public static bool EstProduitVracAutorise(Produit produit)
        {
            // The product type is compared ordinally and with case.
            return produit != null && String.Equals(produit.TypeProduitId, ParametreCst.TypeProduit.ProduitVinAlcVrac, StringComparison.Ordinal);
        }

        /// <summary> indique si le bouton actualiser millesime doit etre visible. </summary>
        /// <param name="vinAlc"> la famille associee. </param>
        /// <returns> Vrai si le bouton actualiser millesime doit etre visible. </returns>
        public static bool EstBoutonActualiserMutageVisible(VinAlc vinAlc)
        {
            bool estVisible = false;
            if (vinAlc != null)
            {
                // A null type id compares unequal, so the button stays hidden.
                estVisible = vinAlc.TypeVinAlcId == TypeVinAlcEnum.MD_Mutage.GetNumericValue();
            }
            return estVisible;
        }

        /// <summary> Permet de verifier si le tracé VCI a été identifié comme ayant un IPL qui a disparu. </summary>
        /// <param name="recolte"> La recolte à contrôler. </param>
        /// <returns> Le résultat du contrôle. </returns>
        public static BusinessResult VerifierPresenceVCIUtilise(Recolte recolte)
        {
            Requires.NotNull(recolte, "recolte");
            BusinessResult businessResult = new BusinessResult();
            // This raises a single warning for the whole harvest, however many lines carry reserve
            // uses. It never raises an error.
            if (recolte.Details.Exists(detail => PossedeSaisieVCIUtilise(detail)))
            {
                businessResult.AddWarning(BusinessErrorKindsGestionCom.Recolte.VolVCIUtiliseARefaire,
                    BusinessErrorResGestionCom.Recolte.VolVCIUtiliseARefaire);
            }
            return businessResult;
        }
    }
}
