/*
 * Prepares, validates and describes a Degorgement and moves its supplies to and from a consumption
 * nomenclature. Initialiser gives a new entity its identifiers, its five movement details
 * (LotOrigine, Liqueur, LotObtenu, BVD, RetourDoseuse) and a blank supply row, which the Controler
 * checks then read. Each check builds its own BusinessResult and Controler merges them, so all
 * violations are reported together. The description methods hand the details to MvtDetailRules in
 * a fixed order. ChargerNomencConso turns the supplies into a NomencConso line, and
 * AlimenterFournitures copies a NomencConso's supplies back over the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public static class DegorgementRules
    {
        /// <summary>
        /// Id and LotObtenuLotId are regenerated on every call, so calling this on an existing
        /// entity gives it new identifiers. LotOrigine and LotObtenu are kept when already set, but
        /// Liqueur, BVD and RetourDoseuse are always replaced by empty details. Fournitures must
        /// already exist, and each call appends one more blank DegorgementFourniture.
        /// </summary>
        public static void Initialiser(Degorgement degorgement)
        {
            degorgement.Id = Guid.NewGuid();
            degorgement.LotObtenuLotId = Guid.NewGuid();

            degorgement.QuantitePerte = 0;

            if (degorgement.LotOrigine == null)
            {
                degorgement.LotOrigine = new MvtDetail { TypeMvtDetail = TypeMvtDetailEnum.LotOrigine };
            }
            degorgement.Liqueur = new MvtDetail { TypeMvtDetail = TypeMvtDetailEnum.Liqueur };
            if (degorgement.LotObtenu == null)
            {
                degorgement.LotObtenu = new MvtDetail { TypeMvtDetail = TypeMvtDetailEnum.LotObtenu };
            }
            degorgement.BVD = new MvtDetail { TypeMvtDetail = TypeMvtDetailEnum.BVD };
            degorgement.RetourDoseuse = new MvtDetail { TypeMvtDetail = TypeMvtDetailEnum.RetourDoseuse };

            degorgement.Fournitures.Add(new DegorgementFourniture());
        }

        #region Controles et PI
        /// <summary>
        /// Runs the four detail checks, then compares bottle counts across lots. For example, 120
        /// bottles obtained from a 100-bottle origin lot raises the error on
        /// LotObtenu.NbBouteilles.
        /// </summary>
        public static BusinessResult Controler(Degorgement degorgement)
        {
            var br = new BusinessResult();

            br.Merge(ControlerLotOrigine(degorgement));
            br.Merge(ControlerLotObtenu(degorgement));
            br.Merge(ControlerBVD(degorgement));
            br.Merge(ControlerRetourDeDoseuse(degorgement));
            // When either count is null the lifted comparison is false, so only the sub-checks
            // report the missing value.
            if (degorgement.LotObtenu.NbBouteilles > degorgement.LotOrigine.NbBouteilles)
            {
                br.AddError(() => degorgement.LotObtenu.NbBouteilles, BusinessErrorKindsCuverie.Degorgement.NbBouteilleLotOrigineSuperieurNbBouteilleLotObtenu,
                        BusinessErrorResCuverie.Degorgement.NbBouteilleLotOrigineSuperieurNbBouteilleLotObtenu);
            }
            return br;
        }

        private static BusinessResult ControlerBVD(Degorgement degorgement)
        {
            var br = new BusinessResult();
            // The BVD container is optional. Only when one is chosen must it differ from the
            // before-movement containers of the dosing return and the liqueur.
            if (!degorgement.BVD.ContenuAvantMvtId.IsNullOrEmpty())
            {
                if (degorgement.BVD.ContenuAvantMvtId.Equals(degorgement.RetourDoseuse.ContenuAvantMvtId) ||
                    degorgement.BVD.ContenuAvantMvtId.Equals(degorgement.Liqueur.ContenuAvantMvtId))
                {
                    br.AddError(() => degorgement.BVD.ContenuAvantMvtId, BusinessErrorKindsCuverie.Degorgement.ContenantBDVDoitEtreDifferentContenantsLiqueurRetourDoseuse,
                        BusinessErrorResCuverie.Degorgement.ContenantBDVDoitEtreDifferentContenantsLiqueurRetourDoseuse);
                }
            }
            return br;
        }

        private static BusinessResult ControlerRetourDeDoseuse(Degorgement degorgement)
        {
            var br = new BusinessResult();
            if (!degorgement.RetourDoseuse.ContenuAvantMvtId.IsNullOrEmpty())
            {
                // The dosing return is compared with the container the BVD holds after the
                // movement and with the liqueur's container before it. Either match raises one
                // error on the dosing return's field.
                if (degorgement.RetourDoseuse.ContenuAvantMvtId.IsEqual(degorgement.BVD.ContenuApresMvtId) ||
                    degorgement.RetourDoseuse.ContenuAvantMvtId.IsEqual(degorgement.Liqueur.ContenuAvantMvtId))
                {
                    br.AddError(() => degorgement.RetourDoseuse.ContenuAvantMvtId, BusinessErrorKindsCuverie.Degorgement.ContenantRetourDoseuseDifferentContenantsLiqueurBVD,
                        BusinessErrorResCuverie.Degorgement.ContenantRetourDoseuseDifferentContenantsLiqueurBVD);
                }
            }
            return br;
        }

        private static BusinessResult ControlerLotOrigine(Degorgement degorgement)
        {
            var br = new BusinessResult();
            // A missing origin container is reported against ContenusDuGroupeAvantMvt rather than
            // against the id itself. A null or non-positive bottle count, such as 0, adds a second
            // error.
            if (degorgement.LotOrigine.ContenuAvantMvtId.IsNullOrEmpty())
            {
                br.AddError(() => degorgement.LotOrigine.ContenusDuGroupeAvantMvt, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                        BusinessErrorResCuverie.ErreursCommunesCV.ContenantObligatoire);
            }
            if (degorgement.LotOrigine.NbBouteilles == null || degorgement.LotOrigine.NbBouteilles <= 0)
            {
                br.AddError(() => degorgement.LotOrigine.NbBouteilles, BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtreSupZero,
                        BusinessErrorResCuverie.Degorgement.NbBouteillesADegorgerObligatoire);
            }
            return br;
        }

        private static BusinessResult ControlerLotObtenu(Degorgement degorgement)
        {
            var br = new BusinessResult();

            // The obtained lot needs a code, a positive bottle count and a depot. Each missing
            // item adds its own error, so all three can appear together.
            if (degorgement.CodeLotObtenu.IsNullOrEmpty())
            {
                br.AddError(() => degorgement.CodeLotObtenu, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                        BusinessErrorResCuverie.Degorgement.LotDeBouteillesObligatoire);
            }
            if (degorgement.LotObtenu.NbBouteilles == null || degorgement.LotObtenu.NbBouteilles <= 0)
            {
                br.AddError(() => degorgement.LotObtenu.NbBouteilles, BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtreSupZero,
                        BusinessErrorResCuverie.Degorgement.NbBouteillesDegorgeesObligatoire);
            }
            if (degorgement.DepotId.IsNullOrEmpty())
            {
                br.AddError(() => degorgement.DepotId, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                        BusinessErrorResCuverie.Degorgement.DepotBouteillesObligatoire);
            }
            return br;
        }
        
        public static BusinessResult ControlerProduitLieALotDeTracabilite(List<Guid> listeProduitId, Degorgement degorgement)
        {
            var br = new BusinessResult();

            // Fails when the destination product is not in the given list, so an empty list always
            // yields the error. The error is attached to CodeLotObtenu.
            if (!listeProduitId.Exists(x => x.IsEqual(degorgement.ProduitCommercialisableDestId)))
            {
                br.AddError(() => degorgement.CodeLotObtenu, BusinessErrorKindsCuverie.Degorgement.ArticleLotDegorgeDifferentArticleGCDestination,
                        BusinessErrorResCuverie.Degorgement.ArticleLotDegorgeDifferentArticleGCDestination);
            }

            return br;
        }

        #endregion Controles et PI

        public static String DonnerDescriptionDestinations(Degorgement degorgement, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();

            // Description obtenue par concaténation Bouteille + Ligne de trace du RetourDoseuse + ligne de trace du BVD
            var desc = string.Empty;

            BusinessResult brLoc;
            // Errors from MvtDetailRules reach the caller through the out result, and the initial
            // empty string is always replaced by the returned description.
            desc = MvtDetailRules.DonnerDescription(new List<MvtDetail> { degorgement.LotObtenu, degorgement.RetourDoseuse, degorgement.BVD }, interventionsRulesDataProvider, cultureInfo, out brLoc);
            br.Merge(brLoc);

            return desc;
        }

        public static String DonnerDescriptionOrigines(Degorgement degorgement, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();

            // Description obtenue par concaténation des traces de la liqueur et du lot origine
            var desc = string.Empty;

            BusinessResult brLoc;
            // Liqueur comes before LotOrigine in the concatenated text, and description errors are
            // merged into the out result.
            desc = MvtDetailRules.DonnerDescription(new List<MvtDetail> { degorgement.Liqueur, degorgement.LotOrigine }, interventionsRulesDataProvider, cultureInfo, out brLoc);
            br.Merge(brLoc);

            return desc;
        }

        public static bool DegorgementPossedeArticlesGC(Intervention intervention)
        {
            // The null test short-circuits first, so an intervention without a Degorgement returns
            // false instead of throwing. All four product and depot ids must be set.
            return intervention.Degorgement != null
                && !intervention.Degorgement.ProduitCommercialisableDestId.IsNullOrEmpty()
                && !intervention.Degorgement.ProduitCommercialisableOrigId.IsNullOrEmpty()
                && !intervention.Degorgement.DepotGCOrigId.IsNullOrEmpty()
                && !intervention.Degorgement.DepotGCDestId.IsNullOrEmpty();
        }

        public static bool DegorgementPossedeFournitures(Intervention intervention)
        {
            // This is already true right after Initialiser, because Initialiser adds a blank
            // supply row.
            return intervention.Degorgement != null
                && intervention.Degorgement.Fournitures.Any();
        }

        #region Consommation

        public static Degorgement AlimenterFournitures(Degorgement degorgement, NomencConso nomenclature)
        {
            // A null degorgement, or a nomenclature without lines, leaves the supplies untouched
            // and returns the argument as is. Otherwise the existing supplies are cleared first,
            // including any blank row from Initialiser.
            if (degorgement != null && nomenclature.Ligne.Any())
            {
                degorgement.Fournitures.Clear();

                var nouvellesFournitures = new List<DegorgementFourniture>();

                // Every supply of every line is flattened into one list, with QtDispo mapped onto
                // QuantiteDispo. For example, two lines of three supplies each give six rows.
                foreach (var ligne in nomenclature.Ligne)
                {
                    foreach (var fourniture in ligne.Fourniture)
                    {
                        var resultat = new DegorgementFourniture
                        {
                            Id = fourniture.Id,
                            ProduitId = fourniture.ProduitId,
                            DepotId = fourniture.DepotId,
                            FournisseurId = fourniture.FournisseurId,
                            LotId = fourniture.LotId,
                            Qt = fourniture.Qt,
                            UniteStockId = fourniture.UniteStockId,
                            QuantiteDispo = fourniture.QtDispo,
                            EmplacementId = fourniture.EmplacementId
                        };
                        nouvellesFournitures.Add(resultat);
                    }
                }
                degorgement.Fournitures.AddRange(nouvellesFournitures);
            }
            return degorgement;
        }

        public static NomencConso ChargerNomencConso(Intervention intervention)
        {
            // Requires intervention.Degorgement to be set. The nomenclature is built from the
            // company id and the Degorgement's depot.
            var nomenclature = InterventionRules.InitialiserEntiteConsommation(intervention.EntrepriseId, intervention.Degorgement.DepotId);
            var ligne = new NomencConsoLigne
            {
                Id = intervention.Id,
                Qt = Convert.ToDouble(intervention.Degorgement.LotObtenu.NbBouteilles)
            };
            // ProduitId stays at its default when no destination product is set.
            if (!intervention.Degorgement.ProduitCommercialisableDestId.IsNullOrEmpty())
            {
                ligne.ProduitId = intervention.Degorgement.ProduitCommercialisableDestId.Value;
            }
            nomenclature.Ligne.Add(ligne);

            // Each supply is mapped back as the reverse of AlimenterFournitures (QuantiteDispo
            // onto QtDispo, Qt converted to double) and added to that single line.
            foreach (var fourniture in intervention.Degorgement.Fournitures)
            {
                var resultat = new NomencConsoFourniture
                {
                    Id = fourniture.Id,
                    ProduitId = fourniture.ProduitId,
                    DepotId = fourniture.DepotId,
                    FournisseurId = fourniture.FournisseurId,
                    LotId = fourniture.LotId,
                    Qt = Convert.ToDouble(fourniture.Qt),
                    EmplacementId = fourniture.EmplacementId,
                    QtDispo = fourniture.QuantiteDispo,
                    UniteStockId = fourniture.UniteStockId
                };
                ligne.Fourniture.Add(resultat);
            }

            return nomenclature;
        }

        #endregion

    }
}
