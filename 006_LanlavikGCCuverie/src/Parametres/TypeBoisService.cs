/*
 * Exposes the TypeBois code and label entries through the shared CodeLibelleServiceBaseCV. The
 * only thing this service changes in the base context is the table it targets.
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
    /// TypeBoisService.
    /// </summary>
    public class TypeBoisService : CodeLibelleServiceBaseCV<TypeBois>, ITypeBoisService
    {
        /// <summary>
        /// InitialiserContexte.
        /// </summary>
        /// <param name="contexte">contexte</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // The base runs first so that the table name assigned next is set last.
            base.InitialiserContexte(contexte);
            // Names the Cuverie table that the inherited operations work on.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.TypeBois;
        }
    }
}
