using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet contenant le rapport d'une synchronisation avec un connecteur
    /// </summary>
    [DataContract]
    public class RapportSynchroConnecteur
    {
        /// <summary>
        /// Skipped on deserialization like every field initializer. After reading, the list is null
        /// if the member was absent.
        /// </summary>
        private List<string> _listeMessages = new List<string>();

        /// <summary>
        /// Obtient ou définit le code du connecteur
        /// </summary>
        [DataMember]
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit un booléen indiquant si la synchro est en erreur ou pas
        /// </summary>
        [DataMember]
        public bool EstEnErreur
        {
            // Set independently of ListeMessages. Messages can exist when there is no error.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la liste des messages conntenant le rapport de synchro
        /// </summary>
        [DataMember]
        public List<string> ListeMessages
        {
            // The setter takes null. Check for null before adding messages.
            get { return _listeMessages; }
            set { _listeMessages = value; }
        }

        /// <summary>
        /// Obtient ou définit le nom du fichier potentiellement généré par la synchro
        /// </summary>
        [DataMember]
        public string NomFichier
        {
            // Null when the synchronisation produced no file.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le type de données de synchro concernées
        /// </summary>
        [DataMember]
        public TypeDonneesSynchroConnecteurEnum TypeDonneesSyncho
        {
            // Says which kind of data this report covers.
            get;
            set;
        }
    }
}
