using System;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Classe représentant les codes INAO à regrouper quand on passe du code appellations aux codes des Typevins
    /// </summary>
    public class DrmDematCodeInaoRegroupement
    {
        #region Propriétés
        /// <summary>
        /// This is not a data contract, so it is not serialized as one. It maps a CodeInao to its
        /// CodeInaoRegroupement for a given portal type.
        /// </summary>
        public ParametreCst.TypeDRMPortailDemat TypeDrmPortailDemat { get; set; }
        public string CodeInao { get; set; }
        public string CodeInaoRegroupement{ get; set; }
        #endregion
    }
}
