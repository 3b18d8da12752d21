using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Filtre sur la recherche ClientVentes
    /// </summary>
    [DataContract]
    public class ClientVentesFiltre
    {
        /// <summary>
        /// Types de document
        /// </summary>
        [DataMember]
        public Lanlavik.GC.Common.CommonCst.TypeDocumentEnum? TypesDocument { get; set; }

        /// <summary>
        /// FiltreArticle
        /// </summary>
        [DataMember]
        public ClientDocumentFiltre FiltreArticle { get; set; }

        /// <summary>
        /// Aucun document depuis le...
        /// </summary>
        [DataMember]
        public DateTime? AucunDocumentDepuisLe { get; set; }


        /// <summary>
        /// The list starts empty rather than null, so callers can add to it without a null check. A
        /// deserialized message may still carry null if the sender sends no list.
        /// </summary>
        private List<Guid> _listeEntrepriseId = new List<Guid>();
        /// <summary>
        /// Liste des identifiants des différentes entreprises
        /// </summary>
        [DataMember]
        public List<Guid> ListeEntrepriseId
        {
            // The setter is private so callers keep this list and only change its contents; the
            // data contract serializer can still set it.
            get { return _listeEntrepriseId; }
            private set { _listeEntrepriseId = value; }
        }
    }
}
