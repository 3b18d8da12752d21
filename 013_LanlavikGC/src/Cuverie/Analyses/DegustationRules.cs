using System;
using Lanlavik.Data.Internal;

namespace Lanlavik.GC.Cuverie.Analyses
{
    /// <summary>
    ///  Ensemble de méthodes gérant les règles métier sur les degustations.
    ///  </summary>
    /// <version>MIA 9.78</version> 
    public static class DegustationRules
    {

        #region Initialisation
        /// <summary>
        /// Initialiser un objet Degustation
        /// </summary>
        /// <param name="degustationAInitialiser">degustation à initialiser</param>
        /// <version>MIA 9.78</version>
        public static void Initialiser(DegustationBase degustationAInitialiser)
        {
            // Only the identifier is set; a new Guid replaces any existing one.
            degustationAInitialiser.Id = Guid.NewGuid();            
        }
        #endregion
        /// <summary>
        /// Controle permettant de savoir si la note donnée à une dégustation est dans l'intervalle de notes autorisé
        /// </summary>
        /// <param name="noteAControler">note à contrôler</param>
        /// <returns>true si la note est dans l'intervalle autorisé</returns>
        /// <version>MIA 9.78</version>
        public static bool NoteDansIntervalleAutorise(double noteAControler)
        {
            // Both bounds are inclusive: a note equal to NoteMin or NoteMax is accepted.
            return (noteAControler <= GC.Cuverie.CuverieCst.Degustation.NoteMax && noteAControler >= GC.Cuverie.CuverieCst.Degustation.NoteMin);
        }

    }
}
