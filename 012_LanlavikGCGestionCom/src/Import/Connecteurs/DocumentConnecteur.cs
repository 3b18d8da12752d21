using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité générique pour un document présent sur un connecteur
    /// </summary>
    [DataContractAttribute()]
    public class DocumentConnecteur
    {
        #region Variables
        /// <summary>
        /// Backing list for Details, created empty so lines can be added right after construction.
        /// DataContractSerializer does not run this initializer. A received document whose message
        /// lacks Details ends up with null here, not an empty list.
        /// </summary>
        private List<DetailDocumentConnecteur> _details = new List<DetailDocumentConnecteur>();
        #endregion
        
        #region Property

        /// <summary>
        /// Détail de l'adresse de facturation
        /// </summary>
        [DataMemberAttribute()]
        public string AdresseFacturation { get; set; }

        /// <summary>
        /// Détail de l'adresse de livraison
        /// </summary>
        [DataMemberAttribute()]
        public string AdresseLivraison { get; set; }

        /// <summary>
        /// Categorie tarifaire du document
        /// </summary>
        [DataMemberAttribute()]
        public string CategorieTarifaire { get; set; }

        /// <summary>
        /// Code du client
        /// </summary>
        [DataMemberAttribute()]
        public string CodeClient { get; set; }

        /// <summary>
        /// Code de livraison
        /// </summary>
        [DataMemberAttribute()]
        public string CodeLiv { get; set; }

        /// <summary>
        /// Commune de l'adresse de facturation
        /// </summary>
        [DataMemberAttribute()]
        public string CommuneFacturation { get; set; }

        /// <summary>
        /// Commune de l'adresse de livraison
        /// </summary>
        [DataMemberAttribute()]
        public string CommuneLivraison { get; set; }

        /// <summary>
        /// Code postal de l'adresse de facturation
        /// </summary>
        [DataMemberAttribute()]
        public string CPFacturation { get; set; }

        /// <summary>
        /// Code postal de l'adresse de livraison
        /// </summary>
        [DataMemberAttribute()]
        public string CPLivraison { get; set; }

        /// <summary>
        /// Date d'édition du document
        /// </summary>
        [DataMemberAttribute()]
        public DateTime DateDocumentExterne { get; set; }

        /// <summary>
        /// Code du dépôt de livraison
        /// </summary>
        [DataMemberAttribute()]
        public string Depot { get; set; }

        /// <summary>
        /// Montant des frais de port TTC
        /// </summary>
        [DataMemberAttribute()]
        public decimal? FraisPort { get; set; }

        /// <summary>
        /// Montant des frais de port HT
        /// </summary>
        [DataMemberAttribute()]
        public decimal? FraisPortHT { get; set; }

        /// <summary>
        /// Identifiant unique du document
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Nom du mode de règlement s'il est géré par l'extérieur
        /// </summary>
        [DataMemberAttribute()]
        public string ModeDeReglement { get; set; }

        /// <summary>
        /// Nom du mode de règlement du frais de port
        /// </summary>
        [DataMemberAttribute()]
        public string ModeFraisPort { get; set; }

        /// <summary>
        /// Montant du document en TTC
        /// </summary>
        [DataMemberAttribute()]
        public decimal MontantDocument { get; set; }

        /// <summary>
        /// Montant du document en HT
        /// </summary>
        [DataMemberAttribute()]
        public decimal MontantHTDocument { get; set; }

        /// <summary>
        /// Montant restant dû sur le document
        /// </summary>
        [DataMemberAttribute()]
        public decimal MontantRestantDu { get; set; }

        /// <summary>
        /// Nom du client (externe)
        /// </summary>
        [DataMemberAttribute()]
        public string NomClient { get; set; }

        /// <summary>
        /// Nom de la pièce jointe contenant le fichier d'import
        /// </summary>
        [DataMemberAttribute()]
        public string NomFichier { get; set; }

        /// <summary>
        /// Détails du document
        /// </summary>
        [DataMemberAttribute()]
        public List<DetailDocumentConnecteur> Details
        {
            // Returns the same list instance every time. Adding lines through this getter changes
            // the document itself, with no copy made.
            get { return _details; }
            // Private so callers cannot replace or null the line list. The data contract
            // serializer writes the deserialized list through this setter.
            private set { _details = value; }
        }

        /// <summary>
        /// Numéro du document sur le logiciel externe
        /// </summary>
        [DataMemberAttribute()]
        public string NumeroDocumentExterne { get; set; }

        /// <summary>
        /// Pays de l'adresse de facturation
        /// </summary>
        [DataMemberAttribute()]
        public string PaysFacturation { get; set; }

        /// <summary>
        /// Pays de l'adresse de livraison
        /// </summary>
        [DataMemberAttribute()]
        public string PaysLivraison { get; set; }

        /// <summary>
        /// Prenom du client (externe)
        /// </summary>
        [DataMemberAttribute()]
        public string PrenomClient { get; set; }

        /// <summary>
        /// Si vrai, le règlement sera généré
        /// </summary>
        [DataMemberAttribute()]
        public bool ReglementAGenerer { get; set; }

        /// <summary>
        /// Ristourne du pied en TTC
        /// </summary>
        [DataMemberAttribute()]
        public decimal? RistournePied { get; set; }

        /// <summary>
        /// Ristourne du pied en HT
        /// </summary>
        [DataMemberAttribute()]
        public decimal? RistournePiedHT { get; set; }

        /// <summary>
        /// Situation de TVA du document
        /// </summary>
        [DataMemberAttribute()]
        public string SituationTVA { get; set; }

        /// <summary>
        /// Code du transporteur (externe)
        /// </summary>
        [DataMemberAttribute()]
        public string Transporteur { get; set; }

        /// <summary>
        /// Type de facturation
        /// </summary>
        [DataMemberAttribute()]
        public string TypeFacturation { get; set; }

        /// <summary>
        /// Nom du client à la facturation (externe)
        /// </summary>
        [DataMemberAttribute()]
        public string NomClientFacturation { get; set; }

        /// <summary>
        /// Nom du client à la livraison (externe)
        /// </summary>
        [DataMemberAttribute()]
        public string NomClientLivraison { get; set; }

        /// <summary>
        /// Prenom du client à la facturation (externe)
        /// </summary>
        [DataMemberAttribute()]
        public string PrenomClientFacturation { get; set; }

        /// <summary>
        /// Prenom du client à la livraison (externe)
        /// </summary>
        [DataMemberAttribute()]
        public string PrenomClientLivraison { get; set; }

        /// <summary>
        /// Téléphone fixe ou portable du client associé au document
        /// </summary>
        [DataMemberAttribute()]
        public string Telephone1 { get; set; }
        #endregion

    }
}
