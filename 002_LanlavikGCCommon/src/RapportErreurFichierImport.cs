using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{

    /// <summary>
    /// Classe représentant le rapport d'import des fichiers d'interface
    /// </summary>
    [DataContract]
    public class RapportErreurFichierImport
    {
        #region Variables

        /// <summary>
        /// Liste des codes client renommés lors de la génération du fichier
        /// </summary>
        [DataMember]
        public List<String> CodesRenommes
        {
            // The lists are created at construction, so readers never get null on a fresh
            // instance.
            get { return _codesRenommes; }
            // The private setter lets the serializer assign the list while callers can only add to
            // it.
            private set { _codesRenommes = value; }
        }

        /// <summary>
        /// Liste des erreurs sur les lignes du fichier import
        /// </summary>
        [DataMember]
        public List<String> ErreursFichier
        {
            get { return _erreursFichier; }
            private set { _erreursFichier = value; }
        }

        /// <summary>
        /// Dictionnaire listant les lignes en erreur renseignée d'une liste des erreurs associées
        /// </summary>
        [DataMember]
        public Dictionary<Int32, List<String>> ErreursLigne
        {
            // The key is the line number in the import file; each line maps to all of its error
            // messages.
            get { return _erreursLigne; }
            // A line with no errors has no entry, rather than an empty list.
            private set { _erreursLigne = value; }
        }

        /// <summary>
        /// Libellé du fichier import
        /// </summary>
        [DataMember]
        public String Libelle { get; set; }

        /// <summary>
        /// Statut du rapport d'import
        /// </summary>
        [DataMember]
        public StatutImportEnum StatutImport { get; set; }

        /// <summary>
        /// Liste des codes renommés
        /// </summary>
        private List<String> _codesRenommes = new List<String>();

        /// <summary>
        /// Liste des erreurs du fichier
        /// </summary>
        private List<String> _erreursFichier = new List<String>();

        /// <summary>
        /// Erreurs par ligne
        /// </summary>
        private Dictionary<Int32, List<String>> _erreursLigne = new Dictionary<Int32, List<String>>();

        #endregion
    }
}
