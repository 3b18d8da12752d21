using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using static Lanlavik.GC.GestionCom.Documents.DocumentCst;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Paramètre d'un connecteur pour la réception de documents
    /// </summary>
    [DataContractAttribute()]
    public class ParamReceptionDocumentsConnecteur
    {
        #region Variables
        /// <summary>
        /// Starts empty for locally built settings. After WCF deserialization the initializer has
        /// not run, so the list is null if the message did not include ListeEtatId.
        /// </summary>
        private List<Guid> _listeEtatId = new List<Guid>();
        #endregion
        #region Property

        /// <summary>
        /// Identifiant du dépot
        /// </summary>
        [DataMemberAttribute()]
        public Guid DepotAffecteId { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise
        /// </summary>
        [DataMemberAttribute()]
        public Guid EntrepriseAffecteeId { get; set; }

        /// <summary>
        /// Liste des états connecteurs
        /// </summary>
        [DataMemberAttribute()]
        public List<Guid> ListeEtatId
        {
            // Gives out the live list of state ids, so adding ids changes these settings directly.
            get { return _listeEtatId; }
            // Private so outside code cannot replace the list. DataContractSerializer assigns the
            // received list through it.
            private set { _listeEtatId = value; }
        }

        /// <summary>
        /// Identifiant de l'état connecteur
        /// </summary>
        [DataMemberAttribute()]
        public Guid? EtatAffecte { get; set; }

        /// <summary>
        /// Gerer les règlements
        /// </summary>
        [DataMemberAttribute()]
        public bool GenererReglement { get; set; }

        /// <summary>
        /// Site IW affecté
        /// </summary>
        [DataMemberAttribute()]
        public Guid SiteAffecteId { get; set; }

        /// <summary>
        /// Type de document à rechercher (Facture, bon de livraison...)
        /// </summary>
        [DataMemberAttribute()]
        public TypeDocumentEnum TypeDocumentGenere { get; set; }

        /// <summary>
        /// Identifiant transporteur IW affecté
        /// </summary>
        [DataMemberAttribute()]
        public Guid? TransporteurId { get; set; }
        #endregion
    }
}
