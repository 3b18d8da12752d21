using Lanlavik.Data.SqlClient;
using Lanlavik.Data.UnitTesting;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de base pour accéder aux types de messages d'instances
    /// </summary>
    public class TypeMessInstService : CodeLibelleServiceBase<TypeMessInst>, ITypeMessInstService
    {
        /// <summary>
        /// Editer le contexte de la table décrivant les messages d'instance
        /// </summary>
        /// <param name="contexte">Contexte à éditer</param>
        protected override void InitialiserContexte(CodeLibelleContexte contexte)
        {
            contexte.CodeDescription.EstObligatoire = false;
            contexte.CodeDescription.EstSaisissable = false;
            contexte.LibelleDescription.EstObligatoire = true;
            contexte.LibelleDescription.EstSaisissable = true;
            contexte.LibelleDescription.EstUnique = true;
            contexte.NomTable = CommonCst.TablesGC.GCGestCom.TypeMessInst;
            contexte.SchemaBDD = CommonCst.SchemaBDDGC.GCGestCom;
        }
    }
}
