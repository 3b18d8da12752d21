using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    #region Classe
    /// <summary>
    /// Evenement GRC.
    /// Un événement peut concerner plusieurs tiers
    /// </summary>
    [DataContract]
    [KnownType(typeof(RendezVousGRC))]
    [KnownType(typeof(TacheGRC))]
    [KnownType(typeof(AutreGRC))]
    public class EvenementGRC
    {
        #region Attributs et Accesseurs

        #region Clef primaire [DataMember]
        /// <summary>
        /// Identifiant de la fiche Evenement GRC [DataMember]
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }
        #endregion

        #region SocietId
        /// <summary>
        /// SocieteId is not nullable, so an unset value is Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid SocieteId { get; set; }
        #endregion

        #region Liste d'Id des tiers concernes [DataMember]
        /// <summary>
        /// The field initializers in this class run only for objects built in code. After
        /// deserialization, a list missing from the message is null.
        /// </summary>
        private List<Guid> _listeTiersId = new List<Guid>();
        /// <summary>
        /// Liste d'Id des tiers concernes lapar l'Evenement GRC[DataMember]
        /// </summary>
        [DataMember]
        public List<Guid> ListeTiersId
        {
            get { return this._listeTiersId; }
            // Lists are assigned only by the serializer, through the private setters. Callers fill
            // them.
            private set { this._listeTiersId = value; }
        }
        #endregion

        #region Id de l'action commerciale

        /// <summary>
        /// Id de l'action commerciale [DataMember]
        /// </summary>
        [DataMember]
        public Guid? ActionComPeriodeId { get; set; }

        #endregion

        #region Objet de l'opération [DataMember]
        /// <summary>
        /// Objet de l'opération [DataMember]
        /// </summary>
        [DataMember]
        public string Objet { get; set; }
        #endregion

        #region Libellé
        /// <summary>
        /// Libellé de l'opération [DataMember]
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
        #endregion

        #region CategorieId
        /// <summary>
        /// Catégorie de l'opération [DataMember]
        /// </summary>
        [DataMember]
        public Guid? CategorieId { get; set; }
        #endregion

        #region Liste d'Id des collaborateurs [DataMember]
        /// <summary>
        /// One event can have several responsible collaborators and several tiers, so each is a
        /// list.
        /// </summary>
        private List<Guid> _listeCollaborateurId = new List<Guid>();
        /// <summary>
        /// Liste d'Id des collaborateurs responsables de l'Evenement GRC[DataMember]
        /// </summary>
        [DataMember]
        public List<Guid> ListeCollaborateurId
        {
            get { return this._listeCollaborateurId; }
            private set { this._listeCollaborateurId = value; }
        }
        #endregion

        #region Liste d'Id des contacts clients/fournisseurs [DataMember]
        private List<Guid> _listeContactCliFourId = new List<Guid>();
        /// <summary>
        /// Liste d'Id des contacts clients ou fournisseurs select l'Evenement GRC[DataMember]
        /// </summary>
        [DataMember]
        public List<Guid> ListeContactCliFourId
        {
            get { return this._listeContactCliFourId; }
            private set { this._listeContactCliFourId = value; }
        }
        #endregion

        #region Liste des Pieces Jointes
        /// <summary>
        /// The attachments and their ids are two separate lists. Nothing here keeps them in step.
        /// </summary>
        private List<PieceJointe> _listePieceJointe = new List<PieceJointe>();
        /// <summary>
        /// Liste des Pieces Jointes [DataMember]
        /// </summary>
        [DataMember]
        public List<PieceJointe> ListePieceJointe
        {
            get { return this._listePieceJointe; }
            private set { this._listePieceJointe = value; }
        }
        #endregion

        #region Liste des Identifiants Pieces Jointes
        private List<Guid> _listePieceJointeId = new List<Guid>();
        /// <summary>
        /// Liste des Identifiants Pieces Jointes [DataMember]
        /// </summary>
        [DataMember]
        public List<Guid> ListePieceJointeId
        {
            get { return this._listePieceJointeId; }
            private set { this._listePieceJointeId = value; }
        }
        #endregion

        /// <summary>
        /// Type des tiers traités par l'événement GRC
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }

        #region Etat de la synchronisation Store
        /// <summary>
        /// Etat de la synchronisation Store d'un entité [DataMember]
        /// </summary>
        [DataMember]
        public string EtatSynchroId { get; set; }
        #endregion
        #endregion
    }
    #endregion
}
