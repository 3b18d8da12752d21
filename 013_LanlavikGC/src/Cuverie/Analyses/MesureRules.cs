using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    ///  Ensemble de méthodes gérant les règles métier de la classe Mesure.
    ///  </summary>
    /// <version>MIA 9.58</version> 
    public static class MesureRules
    {
        #region Initialisation
        /// <summary>
        /// Initialiser une mesure
        /// </summary>
        /// <param name="mesureAInitialiser">mesure à initialiser</param>
        /// <version>MIA 9.70</version>
        public static void Initialiser(Mesure mesureAInitialiser)
        {
            mesureAInitialiser.Id = Guid.NewGuid();
        }
        #endregion
    }
}
