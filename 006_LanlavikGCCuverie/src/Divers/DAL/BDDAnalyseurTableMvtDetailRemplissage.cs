using System;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;

namespace Lanlavik.GC.Cuverie.Divers.DAL
{
    /// <summary>
    /// Uses the shared movement-detail message logic. It only supplies the column name for the
    /// detail id.
    /// </summary>
    public class BDDAnalyseurTableMvtDetailRemplissage : BDDAnalyseurTableMvtDetailAcentre
    {
        #region Constructeurs

        public BDDAnalyseurTableMvtDetailRemplissage(BDDInfoTable infoTable)
            : base(infoTable) { }

        #endregion Constructeurs

        #region Methodes privées

        /// <summary>
        /// Donne le nom de la colonne de la contrainte référence
        /// </summary>
        /// <returns>Le nom de la colonne</returns>
        protected override String DonnerIdDetailMouvement()
        {
            // Must match the column name returned by the constraint command for this table.
            return "MvtDetailId";
        }

        #endregion Methodes privées
    }
}
