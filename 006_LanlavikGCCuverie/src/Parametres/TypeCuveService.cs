/*
 * Provides the TypeCuve code and label entries via CodeLibelleServiceBaseCV. Its only change to
 * the base context is the name of the Cuverie table it uses.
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
    /// TypeCuveService.
    /// </summary>
    public class TypeCuveService : CodeLibelleServiceBaseCV<TypeCuve>, ITypeCuveService
    {
        /// <summary>
        /// InitialiserContexte.
        /// </summary>
        /// <param name="contexte">contexte</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // Calling the base first keeps its setup and lets the next line set the table last.
            base.InitialiserContexte(contexte);
            // The table used by all inherited operations.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.TypeCuve;
        }
    }
}
