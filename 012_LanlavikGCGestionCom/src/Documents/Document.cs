using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// La structure des données représentant un document.
    /// </summary>
    [DataContract]
    public class Document : IDocument<DocDetail>
    {
        #region les propriétés

        /// <summary>
        /// Récupère ou définit l'identifiant du document.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Récupère ou définit la date du document.
        /// </summary>
        [DataMember]
        public DateTime Dt { get; set; }
        /// <summary>
        /// Récupère ou définit la date de livraison.
        /// </summary>
        [DataMember]
        public DateTime DtLivraison { get; set; }
        /// <summary>
        /// Récupère ou définit l'indicateur de gestion de stock.
        /// </summary>
        [DataMember]
        public bool GestionStock { get; set; }
        /// <summary>
        /// Récupère ou définit le lieu de taxation.
        /// </summary>
        [DataMember]
        public string LieuTaxation { get; set; }
        /// <summary>
        /// Récupère ou définit le numéro du document.
        /// </summary>
        [DataMember]
        public string NrDocument { get; set; }
        /// <summary>
        /// Récupère ou définit le code société.
        /// </summary>
        [DataMember]
        public string SocieteCode { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant de la societe.
        /// </summary>
        [DataMember]
        public Guid SocieteId { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant de l'individu.
        /// </summary>
        [DataMember]
        public Guid TiersId { get; set; }
        /// <summary>
        /// Récupère ou définit le type de document.
        /// </summary>
        [DataMember]
        public DocumentCst.TypeDocumentEnum TypeDocument { get; set; }
        /// <summary>
        /// Récupère ou définit le numéro de pièce.
        /// </summary>
        [DataMember]
        public int NrPiece { get; set; }
        /// <summary>
        /// Récupère ou définit le commentaire du document.
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }
        /// <summary>
        /// Récupère ou définit la date système du document.
        /// </summary>
        [DataMember]
        public DateTime DtSysteme { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant du mouvement du stock associé au document.
        /// </summary>
        [DataMember]
        public Guid? MvtStockId { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant du mouvement comptable associé au document.
        /// </summary>
        [DataMember]
        public Guid? MvtComptaMatId { get; set; }
        /// <summary>
        /// Récupère ou définit le statut du mvt client.
        /// </summary>
        [DataMember]
        public string StatutMvtAcciseClient { get; set; }
        /// <summary>
        /// Récupère ou définit le CPVente du client.
        /// </summary>
        [DataMember]
        public string CPVente { get; set; }
        /// <summary>
        /// Récupère ou définit la raison sociale du tiers du document.
        /// </summary>
        [DataMember]
        public string RaisonSocialeTiersDoc { get; set; }
        /// <summary>
        /// Récupère ou définit la situation TVA du client.
        /// </summary>
        [DataMember]
        public string SituationTVA { get; set; }
        /// <summary>
        /// Récupère ou définit le pays de la taxation du client.
        /// </summary>
        [DataMember]
        public string PaysTaxation { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant de la societe de destination.
        /// </summary>
        [DataMember]
        public Guid? SocieteDestinationId { get; set; }
        /// <summary>
        /// Récupère ou définit le montant BrutHT.
        /// </summary>
        [DataMember]
        public decimal MontantBrutHT { get; set; }
        /// <summary>
        /// Récupère ou définit le montant de taxes hors TVA.
        /// </summary>
        [DataMember]
        public decimal MontantTaxesHT { get; set; }
        /// <summary>
        /// Récupère ou définit le montant HT.
        /// </summary>
        [DataMember]
        public decimal MontantHT { get; set; }
        /// <summary>
        /// Récupère ou définit le montant TVA.
        /// </summary>
        [DataMember]
        public decimal MontantTVA { get; set; }
        /// <summary>
        /// Récupère ou définit le montant de taxes TTC.
        /// </summary>
        [DataMember]
        public decimal MontantTaxesTTC { get; set; }
        /// <summary>
        /// Récupère ou définit le montant TTC.
        /// </summary>
        [DataMember]
        public decimal MontantTTC { get; set; }
        /// <summary>
        /// Récupère ou définit le pourcentage de remise.
        /// </summary>
        [DataMember]
        public double PourcentageRemise { get; set; }
        /// <summary>
        /// Récupère ou définit le montant de remise.
        /// </summary>
        [DataMember]
        public decimal MontantRemise { get; set; }
        /// <summary>
        /// Correspond à la nature de facturation (le code Src du connecteur utilisé )
        /// </summary>
        [DataMember]
        public string TypeFacturation { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant du vendeur.
        /// </summary>
        [DataMember]
        public Guid? VendeurId { get; set; }
        /// <summary>
        /// Récupère ou définit l'objet métier du client.
        /// </summary>
        [DataMember]
        public Client Client { get; set; }
        /// <summary>
        /// Récupère ou définit l'objet métier du vendeur.
        /// </summary>
        [DataMember]
        public Vendeur Vendeur { get; set; }
        /// <summary>
        /// Récupère ou définit la liste des détails du document.
        /// </summary>
        [DataMember]
        public List<DocDetail> Details
        {
            // Returns the stored list itself; callers that add or remove lines change this
            // document's details in place.
            get { return _Details; }
            // Unlike the list properties on DocDetail, this setter is public, so a caller may swap
            // in another list or null, and readers of Details must allow for both.
            set { _Details = value; }
        }
        /// <summary>
        /// Starts empty so new documents can receive lines at once. Because the data contract
        /// serializer does not run initializers, a message without Details yields a null list.
        /// </summary>
        private List<DocDetail> _Details = new List<DocDetail>();

        /// <summary>
        /// Récupère ou définit la liste des consignes pour générer le document
        /// </summary>
        [DataMember]
        public List<DocDetailConsigne> Consignes
        {
            // Returns the stored list itself, so changes through it are made to this document's
            // consignments.
            get { return _Consignes; }
            // Public setter: the list can be replaced or set to null by callers or by
            // deserialization.
            set { _Consignes = value; }
        }
        /// <summary>
        /// Empty for a document built with new; null after deserializing a message that omits
        /// Consignes.
        /// </summary>
        private List<DocDetailConsigne> _Consignes = new List<DocDetailConsigne>();

        /// <summary>
        /// Récupère ou définit la catégorie tarifaire.
        /// </summary>
        [DataMember]
        public string CategorieTarifaire { get; set; }
        /// <summary>
        /// Récupère ou définit l'indicateur de remise globale quantitative.
        /// </summary>
        [DataMember]
        public bool EstRemiseQuantitative { get; set; }
        /// <summary>
        /// Récupère ou définit la quantité sur laquelle s'applique la remise
        /// </summary>
        [DataMember]
        public double QuantiteRemisee { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant du site.
        /// </summary>
        [DataMember]
        public Guid SiteId { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant du collaborateur pour lequel le document a été généré.
        /// </summary>
        [DataMember]
        public Guid CollaborateurId { get; set; }
        /// <summary>
        /// Récupère ou définit le mode de réglement.
        /// </summary>
        [DataMember]
        public String ModeReglement { get; set; }
        /// <summary>
        /// Récupère ou définit l'exercice comptable.
        /// </summary>
        [DataMember]
        public ExoComptaSocie Exercice { get; set; }

        /// <summary>
        /// Récupère ou définit la liste des echeances du document.
        /// </summary>
        [DataMember]
        public List<DocumentEcheance> Echeances
        {
            // Returns the stored instalment list, not a copy; editing it edits the document's
            // instalments.
            get { return _Echeances; }
            // Public setter, so the instalments may be replaced wholesale or set to null.
            set { _Echeances = value; }
        }
        /// <summary>
        /// Starts empty on construction only; a deserialized document whose message lacks Echeances
        /// has a null list here.
        /// </summary>
        private List<DocumentEcheance> _Echeances = new List<DocumentEcheance>();
         
        /// <summary>
        /// Récupère ou définit l'identifiant du transporteur.
        /// </summary>
        [DataMember]
        public Nullable<Guid> TransporteurId { get; set; }
        /// <summary>
        /// Récupère ou définit l'indicateur vente direct associé au document (un BL uniquement).
        /// </summary>
        [DataMember]
        public bool EstVenteDirecte { get; set; }
        /// <summary>
        /// Récupère ou définit la liste des documents liés (BL correspondants) à un BP.
        /// </summary>
        [DataMember]
        public List<DocumentExpedition> DocumentsExpeditions
        {
            // Returns the stored list of linked documents itself; changes through it apply to this
            // document.
            get { return _DocumentsExpeditions; }
            // Public setter: callers and deserialization may replace this list or leave it null.
            set { _DocumentsExpeditions = value; }
        }
        /// <summary>
        /// Empty on construction only; after deserialization without this member the field stays
        /// null, since the serializer skips initializers.
        /// </summary>
        private List<DocumentExpedition> _DocumentsExpeditions = new List<DocumentExpedition>();
        /// <summary>
        /// Récupère ou définit la date d'expédition
        /// </summary>
        [DataMember]
        public DateTime DtExpedition { get; set; }

        /// <summary>
        /// Récupère ou définit la date de préparation
        /// </summary>
        [DataMember]
        public DateTime DtPreparation { get; set; }

        /// <summary>
        /// Récupère ou définit l'identifiant de la période d'action commerciale (si applicable)
        /// </summary>
        [DataMember]
        public Guid? ActionCommercialePeriodeId { get; set; }

        /// <summary>
        /// Récupère ou définit le numéro de l'action commerciale (si applicable)
        /// </summary>
        [DataMember]
        public int? NumeroActionCommerciale { get; set; }

        /// <summary>
        /// Récupère ou définit si le document doit faire l'objet d'une compensation coopérative complémentaire
        /// </summary>
        [DataMember]
        public bool AvecCompensation { get; set; }

        /// <summary>
        /// Récupère ou définit la date de mois de paiement de la taxation à la validation d'un document d'avoir (CRD par exemple)
        /// </summary>
        [DataMember]
        public Nullable<DateTime> MoisPaiementTaxationOrigine { get; set; }

        /// <summary>
        /// Récupère ou définit des observations sur le document
        /// </summary>
        [DataMember]
        public String Observations { get; set; }
        /// <summary>
        /// Récupère ou définit la référence du client
        /// </summary>
        [DataMember]
        public String ReferenceClient { get; set; }
        /// <summary>
        /// Récupère ou définit l'adresse postale de livraison
        /// </summary>
        [DataMember]
        public AdressePostale AdresseLivraison { get; set; }
        /// <summary>
        /// Récupère ou définit l'adresse postale de facturation
        /// </summary>
        [DataMember]
        public AdressePostale AdresseFacturation { get; set; }
        /// <summary>
        /// Récupère ou définit le mode de gestion des frais de port (A payer / pompmée / gratuite)
        /// </summary>
        [DataMember]
        public String ModeFraisPort { get; set; }
        /// <summary>
        /// Récupère ou définit le montant de frais de port
        /// </summary>
        [DataMember]
        public decimal MontantPort { get; set; }
        /// <summary>
        /// Récupère ou définit le code du connecteur utilisé pour la gestion du document en session
        /// </summary>
        [DataMember]
        public String CodeConnecteur { get; set; }
        /// <summary>
        /// Récupère ou définit une balance est utilisée dans le DETAIL du DOCUMENT
        /// </summary>
        [DataMember]
        public bool EstLienBalanceUtilise { get; set; }
        /// <summary>
        /// Récupère ou définit le code du Tiers Livré utilisé pour les documents clients créés en interopérabilité
        /// </summary>
        [DataMember]
        public Guid? TiersLivreId { get; set; }
        /// <summary>
        /// Récupère ou définit le num de commande client en EDI
        /// </summary>
        [DataMember]
        public String EDINrCommandeClient { get; set; }
        /// <summary>
        /// Récupère ou définit la date de commande client en EDI
        /// </summary>
        [DataMember]
        public DateTime? EDIDtCommandeClient { get; set; }
        /// <summary>
        /// Récupère ou définit le gln de commande client en EDI
        /// </summary>
        [DataMember]
        public String EDIGLNCommandeClient { get; set; }
        /// <summary>
        /// Récupère ou définit la date d'avis d'expédition en EDI
        /// </summary>
        [DataMember]
        public DateTime? EDIDtAvisExpedition { get; set; }
        /// <summary>
        /// Récupère ou définit le code de l'acitivté commerciale à utilisé pour les règles 
        /// CRC et CRF des franco de port et remise globale du document
        /// </summary>
        [DataMember]
        public string ActCom { get; set; }
        /// <summary>
        /// Récupère ou définit si le document doit suivre les règles d'export TVA UE.
        /// Pays tiers de taxation dans taxation facturation si cochée.
        /// </summary>
        [DataMember]
        public bool EstExportTVAUE { get; set; }
        #endregion
    }
}
