using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Paramètre d'un connecteur pour la réception de tiers
    /// </summary>
    [DataContractAttribute()]
    public class ParamReceptionTiersConnecteur
    {
        #region Property

        /// <summary>
        ///  Identifiant de la famille clients
        /// </summary>
        [DataMemberAttribute()]
        public Guid FamilleClientId { get; set; }

        /// <summary>
        /// Famille fournisseur
        /// </summary>
        [DataMemberAttribute()]
        public Guid? FamilleFournisseurId { get; set; }

        /// <summary>
        /// Si vrai, importe les tiers qu'ils soient liés à une commande ou non
        /// </summary>
        [DataMemberAttribute()]
        public bool ReceptionnerTousLesClients { get; set; }
        #endregion
    }
}
