/*
 * Handles the UniteMesure code and label entries through CodeLibelleServiceBaseCV. It changes the
 * base context only by naming its own Cuverie table.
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
    /// UniteMesureService.
    /// </summary>
    public class UniteMesureService : CodeLibelleServiceBaseCV<UniteMesure>, IUniteMesureService
    {
        /// <summary>
        /// InitialiserContexte.
        /// </summary>
        /// <param name="contexte">contexte</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // The base call comes first so that the table name assigned next is the one kept.
            base.InitialiserContexte(contexte);
            // The table used by every inherited read and write.
            contexte.NomTable = CommonCst.TablesGC.Cuverie.UniteMesure;
        }
    }
}
