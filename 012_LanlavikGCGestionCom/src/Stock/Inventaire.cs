using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Inventory header with its detail lines. Details starts as an empty list, so it is never null
    /// on a freshly constructed object.
    /// </summary>
    [DataContract]
    public class Inventaire
    {
        #region Attributs

        /// <summary>
        /// Initialised here, but DataContractSerializer does not run field initialisers, so after
        /// deserialization Details can be null if the payload omits it.
        /// </summary>
        private List<InventaireDetail> _details = new List<InventaireDetail>();

        #endregion Attributs

        #region Accesseurs

        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public StockCst.TypeInventaireEnum TypeInventaireId { get; set; }

        /// <summary>
        /// Plain int, so an unnumbered inventory carries 0.
        /// </summary>
        [DataMember]
        public int NrPiece { get; set; }

        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// A string id, unlike the other ids, which are Guids.
        /// </summary>
        [DataMember]
        public string DetentionDroitId { get; set; }

        [DataMember]
        public StockCst.StockTypeArticleEnum TypeArtInventaireId { get; set; }

        [DataMember]
        public bool EstValorisationPmpa { get; set; }

        /// <summary>
        /// Id de la société dans laquelle l'inventaire a été fait
        /// </summary>
        [DataMember]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// These links are nullable; null means no movement or closing inventory is attached.
        /// </summary>
        [DataMember]
        public Guid? MvtStockId { get; set; }

        [DataMember]
        public Guid? MvtComptaMatId { get; set; }

        [DataMember]
        public Guid? InventaireFinCpgId { get; set; }

        /// <summary>
        /// Id des dépots du tableau d'inventaire.
        /// </summary>
        [DataMember]
        public List<Guid> DepotsId { get; set; }

        /// <summary>
        /// Lignes d'inventaire
        /// </summary>
        [DataMember]
        public List<InventaireDetail> Details
        {
            get
            {
                return _details;
            }
            // The private setter leaves only the serializer and this class able to replace the
            // list; callers change its contents instead.
            private set
            {
                _details = value;
            }
        }

        /// <summary>
        /// Définit si le calcul se fait en "Stock comptable par état fiscal"
        /// </summary>
        [DataMember]
        public bool EstStockParEtatFiscal { get; set; }

        /// <summary>
        /// Stock sur le dépôt par état fiscal (vue entreprise) Ou Stock / état Fiscal (vue société) 
        /// </summary>
        [DataMember]
        public TypeEditionEnum TypeEdition { get; set; }

        /// <summary>
        /// Free text kept separate from Commentaire.
        /// </summary>
        [DataMember]
        public string Observations { get; set; }
        #endregion Accesseurs
    }
}
