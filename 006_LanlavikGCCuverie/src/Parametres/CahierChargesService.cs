using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>
	/// Service de gestion des cahiers des charges.
	/// </summary>
    public class CahierChargesService : CodeLibelleServiceBaseCV<CahierCharges>, ICahierChargesService
	{
        /// <summary>
        /// Initialiser le contexte
        /// </summary>
        /// <param name="contexte">le contexte a initialiser</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // The base sets code and label rules and the schema first; only the table name is
            // specific to this reference list.
            base.InitialiserContexte(contexte);
            //Nom table
            contexte.NomTable = CommonCst.TablesGC.Cuverie.CahierCharges;
        }

	}
}
