using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Service traitant les types de mouvements.
    /// </summary>
    public class TypeMvtService 
        : CodeResourceServiceBaseCV<TypeMvt>, ITypeMvtService
    {
        #region Constructeur
        /// <summary>
        /// Constructeur.
        /// </summary>
        public TypeMvtService()
            : base(TypeMvtDAL.ChargerTypeMouvements, TypeMvtDAL.ChargerEnTantQueReference)
        {
        }
        #endregion
    }
}
