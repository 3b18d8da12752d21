using System;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// Règles concernant les fiches information client.
    /// </summary>
    public static class FicheInfoClientFournisseurRules
    {
        /// <summary>
        /// Permet d'initialiser une fiche info client.
        /// </summary>
        /// <returns>ficheInfoClient</returns>
        public static FicheInfoClient InitialiserFicheInfoClient()
        {
            // Both initialisers return a new, empty card with no fields set.
            return new FicheInfoClient();
        }

        /// <summary>
        /// Permet d'initialiser fiche info fournisseur
        /// </summary>
        /// <returns>ficheInfoFournisseur</returns>
        public static FicheInfoFournisseur InitialiserFicheInfoFournisseur()
        {
            return new FicheInfoFournisseur();
        }
    }
}
