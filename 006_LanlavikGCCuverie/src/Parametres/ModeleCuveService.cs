/*
 * Reuses the generic code/label service for ModeleCuve entities; its only own step is to point the
 * shared context at the ModeleCuve table constant.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public class ModeleCuveService : CodeLibelleServiceBaseCV<ModeleCuve>, IModeleCuveService
    {
        /// <summary>
        /// Initialiser contexte
        /// </summary>
        /// <param name="contexte">Contexte à initialiser</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            base.InitialiserContexte(contexte);

            // Assigned after the base call so that this table name is what the context holds,
            // whatever value the base may have set.
            contexte.NomTable = Lanlavik.GC.Common.CommonCst.TablesGC.Cuverie.ModeleCuve;
        }
    }
}
