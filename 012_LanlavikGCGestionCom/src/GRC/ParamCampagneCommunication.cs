using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Campaign settings record. Its key IdFictifOutils is generated, not taken from the data.
    /// </summary>
    [DataContract]
    public class ParamCampagneCommunication
    {
        #region Membre privé
        
        /// <summary>
        /// Every instance built in code gets a new Guid. A deserialized instance instead keeps the
        /// id from the message, because the serializer skips initializers.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();
        
        #endregion
        
        #region Accesseurs

        /// <summary>
        /// Date de démarrage du lancement de la campagne [DataMember]
        /// </summary>
        [DataMember]
        public DateTime? DtDemarrage { get; set; }

        /// <summary>
        /// Email d'emission par defaut [DataMember]
        /// </summary>
        [DataMember]
        public string EmailEmetteurDefaut { get; set; }
        
        /// <summary>
        /// Email de reponse par defaut [DataMember]
        /// </summary>
        [DataMember]
        public string EmailReponseDefaut { get; set; }

        /// <summary>
        /// Identifiant Odyssey [DataMember]
        /// </summary>
        [DataMember]
        public string IdentifiantOdyssey { get; set; }
        
        /// <summary>
        /// Mot de passe Odyssey [DataMember]
        /// </summary>
        [DataMember]
        public string MdpOdyssey { get; set; }

        /// <summary>
        /// Nom d'emission par defaut [DataMember]
        /// </summary>
        [DataMember]
        public string NomEmetteurDefaut { get; set; }
        
        /// <summary>
        /// Cle primaire : Id de la fiche parametre [DataMember]
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            // The private setter lets the serializer restore the stored key. Callers cannot change
            // it.
            private set{_idFictifOutils=value;}
        }

        #endregion
    }
}
