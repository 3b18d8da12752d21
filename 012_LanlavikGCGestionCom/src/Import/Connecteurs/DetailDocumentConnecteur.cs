using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant une ligne de document de connecteur
    /// </summary>
    [DataContract]
    public class DetailDocumentConnecteur
    {
        /// <summary>
        /// Obtient ou définit le code de l'activité
        /// </summary>
        [DataMember]
        public string Activite
        {
            // One document line, with both TTC and HT values. The nullable members tell "not
            // given" apart from zero.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code article
        /// </summary>
        [DataMember]
        public string CodeArticle
        {
            // Used with CodeDeclinaison to identify the article and its variant.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code de déclinaison article
        /// </summary>
        [DataMember]
        public string CodeDeclinaison
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code tva
        /// </summary>
        [DataMember]
        public string CodeTVA
        {
            // Kept next to TauxTVA, so the code and the rate can disagree if only one is updated.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le compte de vente
        /// </summary>
        [DataMember]
        public string CompteVente
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le conditionnement
        /// </summary>
        [DataMember]
        public string Conditionnement
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code de decoupe
        /// </summary>
        [DataMember]
        public string Decoupe
        {
            get;
            set;
        }

        /// <summary>
        /// Id du dépôt
        /// </summary>
        [DataMember]
        public Guid DepotIdLigne
        {
            // A Guid, so an unset value is Guid.Empty. DepotLigne carries the code of the same
            // depot.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le dépôt de la ligne
        /// </summary>
        [DataMember]
        public string DepotLigne
        {
            // Depot code. It goes with DepotIdLigne.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la désignation de l'article
        /// </summary>
        [DataMember]
        public string DesignationArticle
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la date limite de consommation
        /// </summary>
        [DataMember]
        public DateTime? DLC
        {
            // Null means no date was given. It does not mean DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la date limite d'utilisation optimale
        /// </summary>
        [DataMember]
        public DateTime? DLUO
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la duree
        /// </summary>
        [DataMember]
        public int? Duree
        {
            // Nullable. Null is not the same as a duration of 0.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'emballage
        /// </summary>
        [DataMember]
        public string Emballage
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le code GTIN externe de l'article
        /// </summary>
        [DataMember]
        public string GTIN
        {
            // External GTIN. It may be used instead of CodeArticle to find the article.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le montant TTC de la ligne
        /// </summary>
        [DataMember]
        public decimal Montant
        {
            // Line amount including tax. It is not nullable, so if it is never set it is 0.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le montant HT de la ligne
        /// </summary>
        [DataMember]
        public decimal MontantHT
        {
            // Line amount excluding tax. The difference from Montant is the line's VAT.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le nb de colis
        /// </summary>
        [DataMember]
        public decimal? NbColis
        {
            // Null when the line has no package count.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le numéro de lot
        /// </summary>
        [DataMember]
        public string NumeroLot
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le poids brut
        /// </summary>
        [DataMember]
        public decimal? PoidsBrut
        {
            // Nullable, like the other weights. Null means the weight is unknown.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le poids net
        /// </summary>
        [DataMember]
        public decimal? PoidsNet
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le prix de l'article en unité de vente TTC
        /// </summary>
        [DataMember]
        public decimal PUArticle
        {
            // Unit price including tax, in the sale unit. Example: with Quantite 2, PUArticle 12,
            // and no Remise, Montant is 24.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le prix de l'article en unité de vente HT
        /// </summary>
        [DataMember]
        public decimal PUArticleHT
        {
            // HT counterpart of PUArticle. It goes with MontantHT.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la quantité en unité de vente
        /// </summary>
        [DataMember]
        public decimal? Quantite
        {
            // Nullable, while QuantiteUnitaire is not. A line can have a stock quantity without a
            // sale quantity.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la seconde quantité
        /// </summary>
        [DataMember]
        public decimal? Quantite2
        {
            // Second quantity. Null when the article uses only one.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la quantité par colis
        /// </summary>
        [DataMember]
        public decimal? QuantiteParColis
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la quantitée en unité de stockage
        /// </summary>
        [DataMember]
        public decimal QuantiteUnitaire
        {
            // Quantity in the stock unit. It is not nullable, so if it is never set it is 0.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la remise
        /// </summary>
        [DataMember]
        public decimal? Remise
        {
            // Null means no discount was given, which is different from a discount of 0.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la surface
        /// </summary>
        [DataMember]
        public decimal? Surface
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la tare
        /// </summary>
        [DataMember]
        public decimal? Tare
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le taux de tva
        /// </summary>
        [DataMember]
        public decimal TauxTVA
        {
            // Not nullable, so a rate that is never set reads as 0.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'unité
        /// </summary>
        [DataMember]
        public string Unite
        {
            // Sale unit code. It can be translated through the unit mappings of the connector.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le volume
        /// </summary>
        [DataMember]
        public decimal? Volume
        {
            get;
            set;
        }
    }
}
