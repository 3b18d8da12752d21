/*
 * Serves the TypeChauffe code and label entries through CodeLibelleServiceBaseCV. It differs from
 * the base only by pointing the context at its own Cuverie table.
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
    /// TypeChauffeService.
    /// </summary>
    public class TypeChauffeService : CodeLibelleServiceBaseCV<TypeChauffe>, ITypeChauffeService
    {
        /// <summary>
        /// InitialiserContexte.
        /// </summary>
        /// <param name="contexte">contexte</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // Base initialisation comes first so the table name set below has the last word.
            base.InitialiserContexte(contexte);
            // Selects the table that every inherited read and write uses.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.TypeChauffe;
        }
    }
}
