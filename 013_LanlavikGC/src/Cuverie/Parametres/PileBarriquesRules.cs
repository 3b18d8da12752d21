/*
 * Rules for barrel stacks (PileBarriques). Validation and initialisation reuse the generic
 * container rules and then adjust them for stacks. Capacity errors from the shared check are
 * dropped, and a barrel model becomes required. Separate helpers check whether a stack shape fits
 * its floor and level counts, count the barrels for each stack shape, and derive the total volume.
 */
using System;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres {
    public static class PileBarriquesRules {

        public static void Controler(PileBarriques pileBarriquesAControler, BusinessResult br) {
            ContenantRules.Controler(pileBarriquesAControler, br);

            // Must run after ContenantRules.Controler, because it removes the Capacite violations
            // that call adds. It clears every Capacite violation recorded for this entity in br,
            // including any added before this method was called.
            br.EntitiesRef[pileBarriquesAControler].PropertiesRef["Capacite"].Violations.Clear();

            if (pileBarriquesAControler.ModeleBarriqueId.IsNullOrEmpty()) {
                br.EntitiesRef[pileBarriquesAControler].PropertiesRef["ModeleBarriqueId"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Contenants.ModeleBarriqueObligatoire);
            }
        }

        public static void Initialiser(IContenant pileBarriquesAInitialiser) {
            ContenantRules.Initialiser(pileBarriquesAInitialiser);
        }

        /// <summary>
        /// The violations are keyed on a throwaway PileBarriques, so they are not attached to any
        /// stored entity. A pyramid needs at least as many floor barrels as levels. A quincunx with
        /// more than one level needs at least two floor barrels.
        /// </summary>
        public static BusinessResult ControlerChangementNombreTotalBarriques(int nbEtages, int nbBarriquesSol, TypePileBarriquesEnum typePileBarriques) {
            var resControle = new BusinessResult();
            var pileBarriques = new PileBarriques();
            if (typePileBarriques == TypePileBarriquesEnum.Pyramide && nbBarriquesSol < nbEtages) {
                resControle.EntitiesRef[pileBarriques].PropertiesRef["TypePileBarriques"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Contenants.TypePyramideParametresIncorrectes);
            }
            if (typePileBarriques == TypePileBarriquesEnum.Quinconce && nbBarriquesSol < 2 && nbEtages > 1) {
                resControle.EntitiesRef[pileBarriques].PropertiesRef["TypePileBarriques"].Violations.Add(
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Contenants.TypeQuinconceParametresIncorrectes);
            }
            return resControle;
        }

        /// <summary>
        /// Each level of a pyramid has one barrel fewer, and counting stops after a level of 1. For
        /// example, floor 4 and 3 levels give 4+3+2=9, and floor 2 and 5 levels give 2+1=3. In a
        /// quincunx, even levels hold one fewer, so floor 4 and 3 levels give 4+3+4=11. Simple,
        /// Double and Palette give floor times levels. Libre and any other value give 0.
        /// </summary>
        public static int DonnerNombreTotalBarriques(int nbBarriquesSol, int nbEtage, TypePileBarriquesEnum typePileBarrique) {
            var nombreBarriques = 0;
            switch (typePileBarrique) { 
                case  TypePileBarriquesEnum.Pyramide:
                    for (int i = 1; i <= nbEtage; i++) {
                        nombreBarriques += nbBarriquesSol;
                        if (nbBarriquesSol <= 1) {
                            break;
                        }
                        nbBarriquesSol--;
                    } 
                    break;
                case  TypePileBarriquesEnum.Simple:
                    nombreBarriques = nbBarriquesSol * nbEtage; 
                    break;
                case  TypePileBarriquesEnum.Double:
                    nombreBarriques = nbBarriquesSol * nbEtage; 
                    break;
                case TypePileBarriquesEnum.Quinconce:
                    for (int i = 1; i <= nbEtage; i++) {
                        if (i % 2 == 0) {
                            nombreBarriques += nbBarriquesSol -1;
                        }
                        else {
                            nombreBarriques += nbBarriquesSol;
                        }
                    }
                    break;
                case TypePileBarriquesEnum.Palette:
                    nombreBarriques = nbBarriquesSol * nbEtage;
                    break;
                case TypePileBarriquesEnum.Libre:
                    break;
            }
            return nombreBarriques;
        }

        public static int DonnerNombreTotalBarriques(PileBarriques pileBarriquesATraiter) {
            return DonnerNombreTotalBarriques(pileBarriquesATraiter.NbBarriquesSol, pileBarriquesATraiter.NbEtages, pileBarriquesATraiter.TypePileBarriques);
        }

        /// <summary>
        /// Uses the NbBarriquesTotal read from the entity rather than recomputing it with
        /// DonnerNombreTotalBarriques.
        /// </summary>
        public static decimal DonnerVolumeTotal(PileBarriques pileBarriquesATraiter, decimal volumeBarrique) {
            return pileBarriquesATraiter.NbBarriquesTotal * volumeBarrique;
        }

        /// <summary>
        /// The copy is a separate instance, and ContenantRules.Initialiser is not applied to it
        /// here.
        /// </summary>
        public static PileBarriques DupliquerEntitePileBarriques(PileBarriques pileBarriquesADupliquer) {
            var entiteDupliquee = new PileBarriques();
            CloneableManager.DeepCopy(pileBarriquesADupliquer, entiteDupliquee);
            return entiteDupliquee;
        }
    }
}
