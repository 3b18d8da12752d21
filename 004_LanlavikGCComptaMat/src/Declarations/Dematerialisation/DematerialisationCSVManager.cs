/*
 * Declares an abstract CSV manager on top of DematerialisationManager; its one static helper
 * passes rows and column names to DematerialisationCSVRules.CreerCsv and returns the resulting
 * bytes.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common.BusinessEntities;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Gère la démattérialisation d'une DRM ou d'une balance.
    /// </summary>
    public abstract class DematerialisationCSVManager : DematerialisationManager
    {
        #region Méthodes statiques

        internal static byte[] CreerCsv(List<string[]> lignes, string[] nomColonne)
        {
            return DematerialisationCSVRules.CreerCsv(lignes, nomColonne);
        }
        #endregion
    }
}
