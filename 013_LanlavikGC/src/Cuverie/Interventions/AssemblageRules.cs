using System;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Classe dont les méthodes correspondent à des règles de gestion indépendantes du support (WPF, Web, etc)
    /// </summary>
    public static class AssemblageRules
    {
        #region Méthodes Publiques

        /// <summary>
        /// Description des origines
        /// </summary>      
        /// <param name="interventionsRulesDataProvider">Interventions rules data provider</param>
        /// <param name="cultureInfo">Culture people</param>
        /// <param name="br">businessResult mis à jour</param>
        /// <param name="assemblage">Détail de l'assemblage</param>
        /// <returns>Description des origines</returns>
        public static string DonnerDescriptionOrigines(Assemblage assemblage, IInterventionsRulesDataProvider interventionsRulesDataProvider, System.IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            string descriptionOrigines = string.Empty;

            BusinessResult brOrigine;
            // Any error in building the description is copied to the caller's result; the text is
            // returned anyway.
            descriptionOrigines = MvtDetailRules.DonnerDescription(assemblage.Origines, interventionsRulesDataProvider, cultureInfo, out brOrigine);
            br.Merge(brOrigine);

            return descriptionOrigines;
        }

        /// <summary>
        /// Description des destinations 
        /// </summary>
        /// <param name="assemblage">Assemblage en cours</param>        
        /// <param name="interventionsRulesDataProvider">Interventions rules data provider</param>
        /// <param name="cultureInfo">culture people</param>
        /// <param name="br">le businessResult mis à jour</param>
        /// <returns>Description des destinations</returns>
        public static string DonnerDescriptionDestinations(Assemblage assemblage, IInterventionsRulesDataProvider interventionsRulesDataProvider, System.IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            string descriptionOrigines = string.Empty;

            BusinessResult brDestination;
            // Same pattern as the origins, applied to the destinations.
            descriptionOrigines = MvtDetailRules.DonnerDescription(assemblage.Destinations, interventionsRulesDataProvider, cultureInfo, out brDestination);
            br.Merge(brDestination);

            return descriptionOrigines;
        }
        #endregion           
    }
}
