/*
 * Serves DestinationSortie entries through the generic code/label service, pointing it at the
 * Cuverie DestinationSortie table.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class DestinationSortieService : CodeLibelleServiceBaseCV<DestinationSortie>, IDestinationSortieService
    {
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // Base initialisation runs first, and the table name is then set on the same context.
            base.InitialiserContexte(contexte);
            contexte.NomTable = CommonCst.TablesGC.Cuverie.DestinationSortie;
        }
    }
}
