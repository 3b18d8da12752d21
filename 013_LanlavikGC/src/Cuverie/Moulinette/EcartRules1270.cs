namespace Lanlavik.GC.Cuverie.Moulinette
{
    using System;

    /// <summary>
    /// Regles de gestion de l'entité Ecart.
    /// </summary>
    public static class EcartRules1270
    {
        /// <summary>
        /// Initialise un écart.
        /// </summary>
        /// <param name="ecartAInitialiser">L'écart à initialiser.</param>
        public static void Initialiser(Ecart1270 ecartAInitialiser)
        {
            // Only a new id is set here; all other fields keep the values they already had.
            ecartAInitialiser.Id = Guid.NewGuid();
        }
    }
}
