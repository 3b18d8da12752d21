/*
 * Serves TypeEcart code and label entries via CodeLibelleServiceBaseCV. Besides the table name, it
 * is the only CodeLibelle service here that also sets the two DonneeSystemeIdDescription flags.
 */
using System;
using IW.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// TypeEcartService.
    /// </summary>
    public class TypeEcartService : CodeLibelleServiceBaseCV<TypeEcart>, ITypeEcartService
    {
        /// <summary>
        /// InitialiserContexte.
        /// </summary>
        /// <param name="contexte">contexte</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // Base setup runs first so the values assigned below are the final ones.
            base.InitialiserContexte(contexte);
            // The table used by the inherited operations.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.TypeEcart;
            // Both flags are switched on here, while the sibling CodeLibelle services leave them
            // as the base sets them.
            contexte.DonneeSystemeIdDescription.EstDonneeSysteme = true;
            contexte.DonneeSystemeIdDescription.EstUnique = true;
        }
    }
}
