using System;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    /// <summary>
    /// Classe contenant des méthodes métier concernant les calques, comme son initialisation.
    /// </summary>
    public static class CalqueRules
    {        
        /// <summary>
        /// Initialiser l'objet Calque avec les valeures par défaut.
        /// </summary>
        /// <param name="calqueAInitialiser"></param>
        public static void Initialiser(Calque calqueAInitialiser)
        {
            // Only the ID is set; every other property keeps the value given by the constructor.
            calqueAInitialiser.Id = Guid.NewGuid();
        }
    }
}
