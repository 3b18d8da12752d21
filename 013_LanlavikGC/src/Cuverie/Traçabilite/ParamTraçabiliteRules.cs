namespace Lanlavik.GC.Cuverie.Traçabilite
{    
    /// <summary>
    /// Rules utilitaire sur les paramètres de traçabilité.
    /// </summary>
    public static class ParamTraçabiliteRules 
    {
        /// <summary>
        /// Initialation du paramètre de traçabilité
        /// </summary>
        /// <param name="paramTraçabiliteAInitialiser"></param>
        public static void Initialiser(ParamTraçabilite paramTraçabiliteAInitialiser)
        {
            // Replaces any existing start point with a new default instance.
            paramTraçabiliteAInitialiser.DepartTraçabilite = new DepartTraçabilite();
            paramTraçabiliteAInitialiser.ModeGraphiqueTraçabilite = ModeGraphiqueTraçabiliteEnum.Histories;
            // Three levels deep by default.
            paramTraçabiliteAInitialiser.NbNiveaux = 3;
            //A 0 par défaut ne pas cacher de branche
            paramTraçabiliteAInitialiser.PourcentageSignificatif = 0;
            // Analyses and operations are shown by default, maintenance records are not.
            paramTraçabiliteAInitialiser.VoirAnalyses = true;
            paramTraçabiliteAInitialiser.VoirOperations = true;
            paramTraçabiliteAInitialiser.VoirEntretiens = false;
        }
    }
}
