using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Campaign search criteria. Nullable members express "no criterion", and empty lists likewise
    /// filter nothing.
    /// </summary>
    [DataContract]
    public class FiltreCampagneCommunication
    {
        /// <summary>
        /// The initializers only apply to objects built in code. After deserialization, a list
        /// missing from the message is null.
        /// </summary>
        private List<Guid?> _actionCommercialesPeriodesIds = new List<Guid?>();
        private List<Guid> _entrepriseIds = new List<Guid>();

        /// <summary>
        /// Ids des périodes d'ActionCommerciale
        /// </summary>
        [DataMember]
        public List<Guid?> ActionCommercialesPeriodesIds
        {
            get { return _actionCommercialesPeriodesIds; }
            // The private setters are for the serializer. Callers fill the existing lists instead
            // of replacing them.
            private set { _actionCommercialesPeriodesIds = value; }
        }
        /// <summary>
        /// Campagnes d'envoi dont le mail n'a pas encore ete soumis a Odyssey
        /// </summary>
        [DataMember]
        public bool CampagnesNonEnvoyees { get; set; }
        /// <summary>
        /// Canal d'envoi
        /// </summary>
        [DataMember]
        public CanalEnvoiEnum? CanalEnvoi { get; set; }
        /// <summary>
        /// Date de creation minimale
        /// </summary>
        [DataMember]
        public DateTime? DtCreationDebut { get; set; }
        /// <summary>
        /// Date de creation maximale
        /// </summary>
        [DataMember]
        public DateTime? DtCreationFin { get; set; }
        /// <summary>
        /// Date d'envoi minimale
        /// </summary>
        [DataMember]
        public DateTime? DtEnvoiDebut { get; set; }
        /// <summary>
        /// Date d'envoi maximale
        /// </summary>
        [DataMember]
        public DateTime? DtEnvoiFin { get; set; }
        /// <summary>
        /// Ids des entreprises
        /// </summary>
        [DataMember]
        public List<Guid> EntrepriseIds
        {
            get { return _entrepriseIds; }
            private set { _entrepriseIds = value; }
        }
        /// <summary>
        /// Id de la campagne d'envoi
        /// </summary>
        [DataMember]
        public Guid? CampagneId { get; set; }
        /// <summary>
        /// Type du tiers
        /// </summary>
        [DataMember]
        public TypeTiersEnum? TypeTiers { get; set; }
    }
}
