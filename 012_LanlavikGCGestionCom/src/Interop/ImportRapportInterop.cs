using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Résultat de l'import
    /// </summary>
    [DataContract(Namespace = "")]
    public class ImportRapportInterop
	{
        /// <summary>
        /// Rapport au format Json
        /// </summary>
        [DataMember(Order = 0)]
        public string Libelle { get; set; }

        /// <summary>
        /// Field initializers run only when the constructor runs. DataContractSerializer skips
        /// constructors, so after deserialization these lists are null unless their element was
        /// present.
        /// </summary>
        private StringCollectionContainer2 _listeCodesNonTraites = new StringCollectionContainer2();
        /// <summary>
        /// Liste des codes non traités
        /// </summary>
        [DataMember(Order = 1)]
        public StringCollectionContainer2 ListeCodesNonTraites
        {
            // Callers should still check for null, because the public setter below can store null.
            get { return _listeCodesNonTraites; }
            // Replaces the whole list, so earlier references to the previous container no longer
            // reflect this report.
            set { _listeCodesNonTraites = value; }
        }

        /// <summary>
        /// Starts empty so a report built in code can be filled without allocating first. The same
        /// caveat applies on deserialization.
        /// </summary>
        private StringCollectionContainer2 _listeCodesRenommes = new StringCollectionContainer2();
        /// <summary>
        /// Liste des codes renommés
        /// </summary>
        [DataMember(Order = 2)]
        public StringCollectionContainer2 ListeCodesRenommes
        {
            get { return _listeCodesRenommes; }
            set { _listeCodesRenommes = value; }
        }

        /// <summary>
        /// The file-level error list is kept apart from the per-line errors that follow.
        /// </summary>
        private StringCollectionContainer2 _listeErreursFichier = new StringCollectionContainer2();
        /// <summary>
        /// Liste des erreurs du fichier
        /// </summary>
        [DataMember(Order = 3)]
        public StringCollectionContainer2 ListeErreursFichier
        {
            get { return _listeErreursFichier; }
            set { _listeErreursFichier = value; }
        }

        private StringCollectionContainer2 _listeErreursLigne = new StringCollectionContainer2();
        /// <summary>
        /// Liste des erreurs des lignes
        /// </summary>
        [DataMember(Order = 4)]
        public StringCollectionContainer2 ListeErreursLigne
        {
            get { return _listeErreursLigne; }
            set { _listeErreursLigne = value; }
        }

        /// <summary>
        /// Status de l'import
        /// </summary>
        [DataMember(Order = 5)]
        public string StatusImport { get; set; }
	}
}
