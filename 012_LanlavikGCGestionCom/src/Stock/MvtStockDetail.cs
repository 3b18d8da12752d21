/*
 * One serializable line of a stock movement, for a product in a depot at a date. It carries a
 * quantity, volume, Centilisation and unit price, and a direction code (MvtStockSensId). Each
 * reference is kept twice: as an id property and as a public entity field, both data members. The
 * line can record a parent line, a document line, a degree, a sync-state code, a stock-quantity
 * type and a list of container ids. Its constructor sets the stock type to Physique.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;

using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;


namespace Lanlavik.GC.GestionCom.Stock
{
    #region class MvtStockDetail

    [DataContract]
    public class MvtStockDetail : ILocalisationStock
    {
        #region Accès BD
        /// <summary>
        /// Entity fields sit beside id properties below, for example Lot beside LotId and CompteAge
        /// beside ComptaAgeId. Nothing in this class keeps a field and its id in step, and a
        /// serialized line carries the whole object graph of each field that is set.
        /// </summary>
        [DataMember]
        public Lanlavik.GC.GestionCom.Tiers.Tiers FournisseurTiers;

        [DataMember]
        public Nomenclature Nomenclature;

        [DataMember]
        public CompteAge CompteAge;

        [DataMember]
        public Lot Lot;

        [DataMember]
        public Millesime Millesime;

        [DataMember]
        public EtatFiscalLoge EtatFiscal;

        /// <summary>
        /// MvtStockSens has a string key, matching the string MvtStockSensId below.
        /// </summary>
        [DataMember]
        public MvtStockSens MvtStockSens;

        [DataMember]
        public EntrepriseFacturante Societe;

        [DataMember]
        public Produit Condi;

        [DataMember]
        public DetentionDroit DetentionDroit;

        [DataMember]
        public Produit Produit;

        /// <summary>
        /// Typed as Tiers rather than a depot type, while DepotId below is a plain Guid.
        /// </summary>
        [DataMember]
        public Lanlavik.GC.GestionCom.Tiers.Tiers Depot;

        [DataMember]
        public UniteStock UniteStock;

        [DataMember]
        public Produit Embal;

        [DataMember]
        public Cuvee Cuvee;

        [DataMember, Key]
        public Guid Id { get; set; }
        #endregion


        [DataMember]
        public Guid DepotId { get; set; }

        [DataMember]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// UniteStockId, DetentionDroitId, EtatFiscalLogeId, ComptaAgeId and MvtStockSensId are
        /// string codes, while the other references are Guids.
        /// </summary>
        [DataMember]
        public string UniteStockId { get; set; }

        [DataMember]
        public Guid? CondiId { get; set; }

        [DataMember]
        public Guid? EmbalId { get; set; }

        [DataMember]
        public Guid? NomenclatureId { get; set; }

        [DataMember]
        public Guid? MillesimeId { get; set; }

        [DataMember]
        public Guid? LotId { get; set; }

        [DataMember]
        public string DetentionDroitId { get; set; }

        [DataMember]
        public string EtatFiscalLogeId { get; set; }

        [DataMember]
        public string ComptaAgeId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        /// <summary>
        /// Quantite is a double, but Volume and Centilisation are decimals, so combining them needs
        /// an explicit conversion.
        /// </summary>
        [DataMember]
        public double Quantite { get; set; }

        [DataMember]
        public String MvtStockSensId { get; set; }

        [DataMember]
        public DateTime DtSysteme { get; set; }

        [DataMember]
        public Guid? FournisseurTiersId { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public Guid? EmplacementId { get; set; }

        [DataMember]
        public Guid? CuveeId { get; set; }

        [DataMember]
        public decimal Volume { get; set; }

        [DataMember]
        public decimal Centilisation { get; set; }

        [DataMember]
        public double PrixUnitaire { get; set; }

        /// <summary>
        /// Nullable ids, so the list may hold null entries; it starts empty.
        /// </summary>
        private List<Guid?> _listeContenantId = new List<Guid?>();
        /// <summary>
        /// A line built with new starts as StockCst.TypeStockQte.Physique rather than the enum's
        /// default value.
        /// </summary>
        public MvtStockDetail()
        { TypeStockQteId = StockCst.TypeStockQte.Physique; }

        /// <summary>
        /// Gestion du cas des contenants multiples avec un parcours récursif des MVT stock detail.
        /// </summary>
        [DataMember]
        public List<Guid?> ListeContenantId { get { return _listeContenantId; } private set { _listeContenantId = value; } }

        /// <summary>
        /// Renseigner le mvt stock detail dont il se sépare
        /// </summary>
        [DataMember]
        public Guid? ParentMvtStockDetailId { get; set; }

        /// <summary>
        /// Renseigné dans le cas d'une séparation d'une facture, permet de connaître le produit et la quantité de separation 
        /// </summary>
        [DataMember]
        public Guid? DocDetailId { get; set; }

        /// <summary>
        /// Référence au degré du produit
        /// </summary>
        [DataMember]
        public double? Degre { get; set; }

        /// <summary>
        /// Etat Synchro du  Mvt
        /// </summary>
        [DataMember]
        public string EtatSynchroId { get; set; }

        /// <summary>
        /// Type de stock sur la ligne du mouvement
        /// </summary>
        [DataMember]
        public StockCst.TypeStockQte TypeStockQteId { get; set; }

        /// <summary>
        /// Parametre de regularisation de stock
        /// </summary>
        [DataMember]
        public Boolean RegularisationInventaireAZero { get; set; }
    }
    #endregion
}
