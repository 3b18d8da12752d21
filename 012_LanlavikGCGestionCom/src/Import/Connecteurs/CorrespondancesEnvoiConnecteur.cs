using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant les correspondances d'un connecteur pour les documents à envoyer
    /// </summary>
    [DataContract]
    public class CorrespondancesEnvoiConnecteur
    {
        /// <summary>
        /// The field initializer does not run under DataContractSerializer, which skips
        /// constructors. After deserialization the list is therefore null when the member is
        /// absent.
        /// </summary>
        private List<CorrespondanceTiersConnecteur> _listeCorrespondanceTiers = new List<CorrespondanceTiersConnecteur>();

        /// <summary>
        /// Obtient ou définit l'id du connecteur
        /// </summary>
        [DataMember]
        public Guid ConnecteurId
        {
            // Every entry of ListeCorrespondanceTiers is meant to belong to this connector.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la liste des correspondances tiers de connecteur
        /// </summary>
        [DataMember]
        public List<CorrespondanceTiersConnecteur> ListeCorrespondanceTiers
        {
            // The setter accepts null, so callers must not assume the list always exists.
            get { return _listeCorrespondanceTiers; }
            set { _listeCorrespondanceTiers = value; }
        }
    }
}
