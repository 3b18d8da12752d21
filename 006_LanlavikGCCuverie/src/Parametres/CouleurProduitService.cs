using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service de gestion des couleur de produits.
    /// </summary>
    public class CouleurProduitService : CodeLibelleServiceBaseCV<CouleurProduit>, ICouleurProduitService
	{
        /// <summary>
        /// Initialiser le contexte
        /// </summary>
        /// <param name="contexte">le contexte a initialiser</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            // The base sets code and label rules and the schema; this override only names the
            // table for product colours.
            base.InitialiserContexte(contexte);
            //Nom table
            contexte.NomTable = CommonCst.TablesGC.Cuverie.CouleurProduit;
        }
	}
}
