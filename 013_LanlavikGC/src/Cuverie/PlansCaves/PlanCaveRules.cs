using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    /// <summary>
    /// Classe contenant des méthodes métier concernant les plans de cave, comme son initialisation.
    /// </summary>
    public static class PlanCaveRules
    {
        /// <summary>
        /// Contrôle applicatif de l'objet
        /// </summary>
        public static void Controler(Lanlavik.GC.Cuverie.PlansCaves.PlanCave planCaveAControler, BusinessResult br)
        {
            // A label made only of spaces counts as missing. Errors go into the caller's result;
            // nothing is thrown.
            if (Lanlavik.GC.Common.StringHelperGc.IsNullOrEmptyWithTrim(planCaveAControler.Libelle))
            {
                br.AddError(() => planCaveAControler.Libelle, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, Lanlavik.GC.Cuverie.BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }
        }

        /// <summary>
        /// Initialise le plan de cave avec les valeurs par défaut.
        /// </summary>
        /// <param name="planCaveAInitialiser"></param>
        public static void Initialiser(PlanCave planCaveAInitialiser)
        {
            planCaveAInitialiser.Id = Guid.NewGuid();
            // A new plan always starts with one default layer. Calling this twice adds a second
            // layer and changes the ID.
            Calque calqueParDefaut = new Calque();
            CalqueRules.Initialiser(calqueParDefaut);
            planCaveAInitialiser.Calques.Add(calqueParDefaut);
        }



        /// <summary>
        /// Retoune une copie d'un plan de cave.
        /// </summary>
        /// <param name="planCaveADupliquer"></param>
        /// <returns></returns>
        public static Lanlavik.GC.Cuverie.PlansCaves.PlanCave DupliquerEntitePlanCave(Lanlavik.GC.Cuverie.PlansCaves.PlanCave planCaveADupliquer)
        {
            Lanlavik.GC.Cuverie.PlansCaves.PlanCave copieDePlanCave = new Lanlavik.GC.Cuverie.PlansCaves.PlanCave();
            // The copy keeps the source's IDs, including the layer IDs. Call Initialiser or reset
            // the IDs before saving it as a new plan.
            CloneableManager.DeepCopy(planCaveADupliquer, copieDePlanCave);
            return copieDePlanCave;
        }
    }
}
