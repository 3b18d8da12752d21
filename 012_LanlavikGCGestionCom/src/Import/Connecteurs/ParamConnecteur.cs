using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité représemtant un paramétrage de connecteur pour Magento ou PrestaShop
    /// </summary>
    [DataContractAttribute()]
    public class ParamConnecteur
    {
        #region Property

        /// <summary>
        /// Date d'actualisation
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? DtActualisation { get; set; }

        /// <summary>
        /// Date de la première synchronisation
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? DtDemarrage { get; set; }

        #endregion
    }
}
