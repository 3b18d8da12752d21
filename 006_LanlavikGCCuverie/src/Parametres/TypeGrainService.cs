/*
 * Handles the TypeGrain code and label entries through CodeLibelleServiceBaseCV. Its only change
 * to the base context is the name of the Cuverie table.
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
    /// TypeGrainService.
    /// </summary>
    public class TypeGrainService : CodeLibelleServiceBaseCV<TypeGrain>, ITypeGrainService
    {
        /// <summary>
        /// InitialiserContexte.
        /// </summary>
        /// <param name="contexte">contexte</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // Calling the base first keeps its defaults and lets the table assignment below come
            // last.
            base.InitialiserContexte(contexte);
            // The table used by all inherited operations.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.TypeGrain;
        }
    }
}
