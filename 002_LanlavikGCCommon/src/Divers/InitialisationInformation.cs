using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Divers
{
    /// <summary>
    /// Classe contenant les informations nécessaires à l'initialisation d'une terminaison.
    /// </summary>
    [DataContract]
    public class InitialisationInformation
    {
        /// <summary>
        /// Chemin du fichier à importer pour la reprise de données(Optionnel).
        /// </summary>
        [DataMember]
        public string CheminFichierAImporter { get; set; }

        /// <summary>
        /// Contient les chemins vers les DLL contenant les tables des paramètres utilisateur.
        /// </summary>
        [DataMember]
        public List<string> CheminsDLLRessource
        {
            // The list is never null after construction. Callers add DLL paths to it rather than
            // assigning a new list.
            get { return _cheminsDLLRessource; }
            // The private setter lets the data contract serializer replace the list on receipt.
            // Field initializers do not run during deserialization.
            private set { _cheminsDLLRessource = value; }
        }
        private List<string> _cheminsDLLRessource = new List<string>();

        /// <summary>
        /// Chemin de l'exécution du script d'initialisation.
        /// </summary>
        [DataMember]
        public string CheminScriptSQL { get; set; }

        /// <summary>
        /// Nom de la base de données.
        /// </summary>
        [DataMember]
        public string NomBDD { get; set; }

        /// <summary>
        /// The backing field keeps the enum's default value until LogicielType is set, so an unset
        /// request carries that first value.
        /// </summary>
        private CommonCst.LogicielGC _logicielType;
        /// <summary>
        /// Type de logiciel.
        /// </summary>
        [DataMember]
        public CommonCst.LogicielGC LogicielType
        {
            get { return _logicielType; }
            set { _logicielType = value; }
        }

        /// <summary>
        /// Booleen qui indique si il faut initialiser les données propres à la compta seulement.
        /// </summary>
        [DataMember]
        public bool InitialiserCompta { get; set; }

        /// <summary>
        /// Booleen qui indique si il faut initialiser les données propres au dossier super dossier
        /// </summary>
        [DataMember]
        public bool InitialiserDossierSD { get; set; }

        /// <summary>
        /// Raison sociale du dossier à créer
        /// </summary>
        [DataMember]
        public string RaisonSocial { get; set; }

		/// <summary>
		/// Pays de l'application
		/// </summary>
		[DataMember]
		public string PaysAppli { get; set; }

        /// <summary>
        /// Indique que si le dossier est un logiciel Viticole
        /// </summary>
		[DataMember]
        public bool EstLogicielViticole { get; set; }


    }
}
