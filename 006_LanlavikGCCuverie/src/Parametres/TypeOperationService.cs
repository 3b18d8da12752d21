/*
 * Serves the TypeOperation code and label entries via CodeLibelleServiceBaseCV. It does nothing
 * beyond pointing the base context at its own Cuverie table.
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
    /// TypeOperationService.
    /// </summary>
    public class TypeOperationService : CodeLibelleServiceBaseCV<TypeOperation>, ITypeOperationService
    {
        /// <summary>
        /// InitialiserContexte.
        /// </summary>
        /// <param name="contexte">contexte</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // Base setup runs first so that the table name set on the next line is not replaced
            // afterwards.
            base.InitialiserContexte(contexte);
            // Selects the table used by the inherited operations.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.TypeOperation;
        }
    }
}
