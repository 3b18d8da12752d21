using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// La structure des données représentant un détail de document.
    /// </summary>
    [DataContract]
    public class DocDetail : IDocDetail
    {
        #region les propriétés :

        /// <summary>
        /// Récupère ou définit l'identifiant du document détail.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Récupère ou définit le code activité.
        /// </summary>
        [DataMember]
        public string Activite { get; set; }
        /// <summary>
        /// Récupère ou définit le compte vente.
        /// </summary>
        [DataMember]
        public string CompteVente { get; set; }
        /// <summary>
        /// Récupère ou définit la découpe.
        /// </summary>
        [DataMember]
        public string Decoupe { get; set; }
        /// <summary>
        /// Récupère ou définit le degré.
        /// </summary>
        [DataMember]
        public double? Degre { get; set; }
        /// <summary>
        /// Récupère ou définit le numéro du dépôt destination.
        /// </summary>
        [DataMember]
        public Guid? DepotDestinationId { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant du dépôt.
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }
        /// <summary>
        /// Récupère ou définit la DLC.
        /// </summary>
        [DataMember]
        public DateTime? DLC { get; set; }
        /// <summary>
        /// Récupère ou définit la DLUO.
        /// </summary>
        [DataMember]
        public DateTime? DLUO { get; set; }
        /// <summary>
        /// Récupère ou définit la date de livraison.
        /// </summary>
        [DataMember]
        public DateTime DtLivraison { get; set; }
        /// <summary>
        /// Récupère ou définit la durée.
        /// </summary>
        [DataMember]
        public double? Duree { get; set; }
        /// <summary>
        /// Récupère ou définit l'emplacement destination.
        /// </summary>
        [DataMember]
        public Guid? EmplacementDestinationId { get; set; }
        /// <summary>
        /// Récupère ou définit l'emplacement.
        /// </summary>
        [DataMember]
        public Guid? EmplacementId { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant de l'emballage.
        /// </summary>
        [DataMember]
        public Guid? EmballageId { get; set; }
        /// <summary>
        /// Récupère ou définit l'indicateur de CRD tiers.
        /// </summary>
        [DataMember]
        public bool EstCRDTiers { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant de la gratuité associée.
        /// </summary>
        [DataMember]
        public Guid? GratuiteId { get; set; }
        /// <summary>
        /// Récupère ou définit le code GTIN.
        /// </summary>
        [DataMember]
        public string GTIN { get; set; }
        /// <summary>
        /// Récupère ou définit la désignation en grand teneur.
        /// </summary>
        [DataMember]
        public string LibelleLong { get; set; }
        /// <summary>
        /// Récupère ou définit le montant droits.
        /// </summary>
        [DataMember]
        public decimal MontantDroits { get; set; }
        /// <summary>
        /// Récupère ou définit le montant HT.
        /// </summary>
        [DataMember]
        public decimal MontantHT { get; set; }
        /// <summary>
        /// Récupère ou définit le montant remise HT.
        /// </summary>
        [DataMember]
        public decimal MontantRemiseHT { get; set; }
        /// <summary>
        /// Récupère ou définit le montant remise TTC.
        /// </summary>
        [DataMember]
        public decimal MontantRemiseTTC { get; set; }
        /// <summary>
        /// Récupère ou définit le montant TTC.
        /// </summary>
        [DataMember]
        public decimal MontantTTC { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant du détail du mouvement de produit associé.
        /// </summary>
        [DataMember]
        public Guid? MvtComptaMatDetailId { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant du détail du mouvement de produit associé pour la destination.
        /// </summary>
        [DataMember]
        public Guid? MvtComptaMatDetailDestId { get; set; }
        /// <summary>
        /// Récupère ou définit le nombre de colis.
        /// </summary>
        [DataMember]
        public int? NbColis { get; set; }
        /// <summary>
        /// Récupère ou définit le numéro de nomenclature.
        /// </summary>
        [DataMember]
        public Guid? NomenclatureId { get; set; }
        /// <summary>
        /// Récupère ou définit le numéro de ligne.
        /// </summary>
        [DataMember]
        public int NrLigne { get; set; }
        /// <summary>
        /// Récupère ou définit le numéro du document associé.
        /// </summary>
        [DataMember]
        public string OriNrDoc { get; set; }
        /// <summary>
        /// Récupère ou définit le numéro de ligne originale.
        /// </summary>
        [DataMember]
        public int OriNrLigne { get; set; }
        /// <summary>
        /// Récupère ou définit le type original du document associé.
        /// </summary>
        [DataMember]
        public string OriTypDoc { get; set; }
        /// <summary>
        /// Récupère ou définit le poids brut.
        /// </summary>
        [DataMember]
        public decimal? PoidsBrut { get; set; }
        /// <summary>
        ///Récupère ou définit  le poids net
        /// </summary>
        [DataMember]
        public decimal? PoidsNet { get; set; }
        /// <summary>
        /// Récupère ou définit le pourcentage de remise.
        /// </summary>
        [DataMember]
        public double PourcentageRemise { get; set; }
        /// <summary>
        /// Récupère ou définit le prix unitaire HT.
        /// </summary>
        [DataMember]
        public decimal PrixUnitaireHT { get; set; }
        /// <summary>
        /// Récupère ou définit le prix unitaire TTC.
        /// </summary>
        [DataMember]
        public decimal PrixUnitaireTTC { get; set; }
        /// <summary>
        /// Récupère ou définit la quantité par colis.
        /// </summary>
        [DataMember]
        public double? QtParColis { get; set; }
        /// <summary>
        /// Récupère ou définit la quantité.
        /// </summary>
        [DataMember]
        public double? Quantite { get; set; }
        /// <summary>
        /// Récupère ou définit la deuxième quantité utilisée en cas d'usage de 2ème unité de stock.
        /// </summary>
        [DataMember]
        public double? Quantite2 { get; set; }
        /// <summary>
        /// Récupère ou définit la quantité en unité de stock.
        /// </summary>
        [DataMember]
        public double QuantiteEnUniteStock { get; set; }
        /// <summary>
        /// Récupère ou définit la quantité unitaire.
        /// </summary>
        [DataMember]
        public double QuantiteUnitaire { get; set; }
        /// <summary>
        /// Récupère ou définit la surface.
        /// </summary>
        [DataMember]
        public double? Surface { get; set; }
        /// <summary>
        /// Récupère ou définit la tare.
        /// </summary>
        [DataMember]
        public decimal? Tare { get; set; }
        /// <summary>
        /// Récupère ou définit le taux de TVA.
        /// </summary>
        [DataMember]
        public double TauxTVA { get; set; }
        /// <summary>
        /// Récupère ou définit le code TVA.
        /// </summary>
        [DataMember]
        public string TVA { get; set; }
        /// <summary>
        /// Récupère ou définit le type de ligne.
        /// </summary>
        [DataMember]
        public string TypeLigne { get; set; }
        /// <summary>
        /// Récupère ou définit le type de pesée.
        /// </summary>
        [DataMember]
        public TPV.ModeFonctionnementBalanceEnum TypePeseeId { get; set; }
        /// <summary>
        /// Récupère ou définit le type de titre de mouvement.
        /// </summary>
        [DataMember]
        public string TypeTitreMvtId { get; set; }
        /// <summary>
        /// Récupère ou définit l'identifiant CodUV, unité de vente.
        /// </summary>
        [DataMember]
        public string UniteVenteCode { get; set; }
        /// <summary>
        /// Récupère ou définit le volume.
        /// </summary>
        [DataMember]
        public decimal? Volume { get; set; }

        /// <summary>
        /// Récupère ou définit un objet article du stock.
        /// </summary>
        [DataMember]
        public StockProduit Produit
        {
            // The getter hands out the stored instance itself, so changes made through it alter
            // this line's article directly, with no copy in between.
            get { return _produit; }
            // No null check is done here, so a caller or a serialized message can leave the line
            // without an article; readers of Produit must allow for null.
            set { _produit = value; }
        }
        /// <summary>
        /// Each new line starts with its own empty article so that code building a line can fill in
        /// fields without creating one. This initializer runs only with the constructor: the data
        /// contract serializer builds objects without calling it, so after deserialization the
        /// value comes only from the message.
        /// </summary>
        private StockProduit _produit = new StockProduit();

        /// <summary>
        /// La liste d'articles associées.
        /// </summary>
        [DataMember]
        public List<DocDetailArtAss> ArticlesAssocies { get { return _articlesAssocies; } private set { _articlesAssocies = value; } }
        /// <summary>
        /// Outside code cannot replace this list, only add to or remove from it; the private setter
        /// is still used by the data contract serializer. A new line starts with an empty list, but
        /// a message that leaves out the member deserializes with a null list, because field
        /// initializers are skipped.
        /// </summary>
        private List<DocDetailArtAss> _articlesAssocies = new List<DocDetailArtAss>();

        /// <summary>
        /// La liste des capsules des conteneurs pour migration Pret Matériel
        /// </summary>
        [DataMember]
        public List<Guid> ListeContenantId { get { return _listeContenantId; } private set { _listeContenantId = value; } }
        /// <summary>
        /// Same rule as the associated articles: callers change the contents, never the list
        /// itself. Duplicate identifiers are not filtered here. After deserialization without this
        /// member the list is null rather than empty.
        /// </summary>
        private List<Guid> _listeContenantId = new List<Guid>();

        /// <summary>
        /// Capusle
        /// </summary>
        [DataMember]
        public Guid? CapsuleId { get; set; }
        #endregion
    }
}
