using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
	/// <summary>
	/// Service de gestion des catégories de matériel.
	/// </summary>
    public class CategorieMaterielService : CodeLibelleServiceBaseCV<CategorieMateriel>, ICategorieMaterielService
	{
        /// <summary>
        /// Initialiser le contexte
        /// </summary>
        /// <param name="contexte">le contexte a initialiser</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // The base sets code and label rules and the schema; this override only supplies the
            // table name for equipment categories.
            base.InitialiserContexte(contexte);
            //Nom table
            contexte.NomTable = CommonCst.TablesGC.Cuverie.CategorieMateriel;
        }
	}
}
