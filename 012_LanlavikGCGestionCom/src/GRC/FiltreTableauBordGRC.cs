using Lanlavik.Data.AdvancedFilter;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Dashboard filter. It combines advanced filter elements and fields with tiers, collaborator,
    /// date-range and event-type criteria.
    /// </summary>
    [DataContract]
    public class FiltreTableauBordGRC
    {
        #region Membres

        /// <summary>
        /// These initializers do not run on deserialization. A list absent from the message comes
        /// back null, not empty.
        /// </summary>
        private List<FilterElement> _listeElementsFiltrage = new List<FilterElement>();
        private List<FilterField> _listeChampsFiltrage = new List<FilterField>();

        /// <summary>
        /// An empty list means no restriction on tiers or collaborators, as far as these types
        /// show.
        /// </summary>
        private List<Guid> _listeTiersId = new List<Guid>();
        private List<Guid> _listeCollaborateursId = new List<Guid>();

        #endregion

        #region Accesseurs

        /// <summary>
        /// Rajout d'un filtre avancé sous forme d'élément [DataMember]
        /// </summary>
        [DataMember]
        public List<FilterElement> ListeElementsFiltrage
        {
            get { return this._listeElementsFiltrage; }
            // The private setter is kept so the serializer can set the list. Callers change only
            // its contents.
            private set { this._listeElementsFiltrage = value; }
        }

        /// <summary>
        /// Rajout d'un filtre avancé sous forme de champ [DataMember]
        /// </summary>
        [DataMember]
        public List<FilterField> ListeChampsFiltrage
        {
            get { return this._listeChampsFiltrage; }
            private set { this._listeChampsFiltrage = value; }
        }

        /// <summary>
        /// Liste des Id des tiers à filtrer [DataMember]
        /// </summary>
        [DataMember]
        public List<Guid> ListeTiersId
        {
            get { return this._listeTiersId; }
            private set { this._listeTiersId = value; }
        }

        /// <summary>
        /// Liste des Id des collaborateurs à filtrer [DataMember]
        /// </summary>
        [DataMember]
        public List<Guid> ListeCollaborateursId
        {
            get { return this._listeCollaborateursId; }
            private set { this._listeCollaborateursId = value; }
        }

        /// <summary>
        /// Date de début de la plage [DataMember]
        /// </summary>
        [DataMember]
        public DateTime? DateDebut { get; set; }

        /// <summary>
        /// Date de fin de la plage [DataMember]
        /// </summary>
        [DataMember]
        public DateTime? DateFin { get; set; }

        /// <summary>
        /// Type d'evenement d'un evenement [DataMember]
        /// </summary>
        [DataMember]
        public GRCTypeEvenementEnum? TypeEvenement { get; set; }

        #endregion
    }
}
