namespace Lanlavik.GC.Cuverie.Moulinette
{
    using System;

    /// <summary>
    /// Regles de gestion de l'entité MvtDetail.
    /// </summary>
    public static class MvtDetailRules1270
    {
        /// <summary>
        /// Initialise un MvtDetail.
        /// </summary>
        /// <param name="mvtDetailAInitialier">Le mvtDetail à initialier.</param>
        public static void Initialiser(MvtDetail1270 mvtDetailAInitialier)
        {
            mvtDetailAInitialier.Id = Guid.NewGuid();
            // A new empty Ecart is attached so the detail never has a null variance; its own id is
            // not set here.
            mvtDetailAInitialier.Ecart = new Ecart1270();
        }
    }
}
