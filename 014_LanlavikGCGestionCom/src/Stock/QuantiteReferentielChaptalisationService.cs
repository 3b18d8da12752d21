using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// QuantiteRef chap
    /// </summary>    
    public class QuantiteReferentielChaptalisationService : ServiceBase, IQuantiteReferentielChaptalisationService
    {
        #region public 

        /// <summary>
        /// Charger la table lu quantite ref chap
        /// </summary>
        /// <returns></returns>
        public BusinessResult<List<QuantiteReferentielChaptalisation>> ChargerListeQuantiteReferentielChaptalisation()
        {
            // Passes the DAL result through unchanged, so errors and the loaded list reach the
            // caller exactly as the DAL returned them.
            return QuantiteReferentielChaptalisationDAL.ChargerListeQuantiteReferentielChaptalisation();
        }

        #endregion
    }
}
