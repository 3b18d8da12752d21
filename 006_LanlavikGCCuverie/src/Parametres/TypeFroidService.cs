/*
 * Serves the TypeFroid code and label entries through CodeLibelleServiceBaseCV. It only redirects
 * the base context to its own Cuverie table.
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
    /// TypeFroidService.
    /// </summary>
    public class TypeFroidService : CodeLibelleServiceBaseCV<TypeFroid>, ITypeFroidService
    {
        /// <summary>
        /// InitialiserContexte.
        /// </summary>
        /// <param name="contexte">contexte</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // The base initialisation comes first so that the table name below is the value that
            // remains.
            base.InitialiserContexte(contexte);
            // Selects the table for every inherited read and write.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.TypeFroid;
        }
    }
}
