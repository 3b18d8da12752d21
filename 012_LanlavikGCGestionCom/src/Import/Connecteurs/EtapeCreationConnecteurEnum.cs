namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les différentes étapes de création (remplissage de formulaire) d'un connecteur possibles.
    /// </summary>
    public enum EtapeCreationConnecteurEnum
    {
        /// <summary>
        /// A remplir pour les envois.
        /// </summary>
        ParamEnvois,

        /// <summary>
        /// A remplir pour les réceptions.
        /// </summary>
        ParamReceptions,

        /// <summary>
        /// A remplir pour les paramètres de base.
        /// </summary>
        ParamBase,

        // named by callers; no file shows its code (the connector service names the three steps so)
        Creation = ParamBase,
        ParametreEnvoi = ParamEnvois,
        ParametreReception = ParamReceptions,
        // named by the connector settings screen (SaisieParamConnecteurModule), whose steps 1, 2, 3 are the base, sending and
        // receiving settings
        Etape1 = ParamBase,
        Etape2 = ParamEnvois,
        Etape3 = ParamReceptions,
        // named by the connector's sending summary: the sending settings' step
        Envoi = ParamEnvois
    }
}
