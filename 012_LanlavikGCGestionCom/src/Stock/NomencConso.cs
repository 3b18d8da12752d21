using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// The four Boolean switches and ChgtMultiNomenclatures have no DataMember, so they are not
    /// sent and the receiver sees false and PasDeChargement.
    /// </summary>
    [DataContract]
    public class NomencConso
    {
        [DataMember]
        public NomencConsoEnum.SaisieMetier SaisieMetierId { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public Guid DepotParDefautId { get; set; }

        /// <summary>
        /// Automatisation de la consommation de capsule - utilisée par le facturant d'un produit cuvée alcool
        /// </summary>
        public Boolean AutoConsoCapsule { get; set; }

        /// <summary>
        /// Automatisation de la consommation du conditionnement - utilisée par le facturant d'un produit cuvée alcool
        /// </summary>
        public Boolean AutoConsoConditionnement { get; set; }

        /// <summary>
        /// Automatisation de la consommation de l'emballage - utilisée par le facturant d'un produit cuvée alcool
        /// </summary>
        public Boolean AutoConsoEmballage { get; set; }

        /// <summary>
        /// Ligne vin alcool à l'affectation d'une nomenclature
        /// </summary>
        public Boolean LigneVinAlcAutorisee { get; set; }


        [DataMember]
        public System.Collections.Generic.List<NomencConsoLigne> Ligne { get { return _Ligne; } private set { _Ligne = value; } }
        private System.Collections.Generic.List<NomencConsoLigne> _Ligne = new System.Collections.Generic.List<NomencConsoLigne>();

        public NomencConsoEnum.TypeChgtMultiNomenclatures ChgtMultiNomenclatures { get; set; }
    }


    #region NomencConsoEnum

    /// <summary>
    /// A holder for the nested enums, with no members of its own.
    /// </summary>
    public class NomencConsoEnum
    {
        #region  DonneeModifiee

        /// <summary>
        /// The values follow declaration order from 0, so inserting a member shifts every later
        /// number.
        /// </summary>
        public enum DonneeModifiee
        {
            SocieteId,
            DepotParDefautId,
            ProduitId,
            CondiId,
            NomencId,
            LigneId,
            Qt,
            CapsuleId,
            Client,
            CapsuleLotId,
            AppositionSeule,
            // named by callers; no file shows its code
            AutoConsoEmballage,
            ClientID,
            ConditionnementID,
            DepotID,
            NomenclatureId,
            ProduitID,
            ProduitModifie,
            QuantiteAFabriquer,
            SocieteID,
            // Appended: named by the consumption views and the bottling, dressing, disgorging and repackaging screens (015); no file shows their values: the next free numbers.
            AfficherArticle = 20,
            AfficherClient = 21,
            AfficherNbClavage = 22,
            AfficherNomenclature = 23,
            Capsule = 24,
            CapsuleLot = 25,
            ChangementClientId = 26,
            ChangementCondiId = 27,
            ChangementMiseBtId = 28,
            ChangementNomencItemId = 29,
            ChangementProduitId = 30,
            ChangementQuantiteNomencItem = 31,
            Colle = 32,
            Condi = 33,
            ConsoTotale = 34,
            Contenant = 35,
            Depot = 36,
            DepotIdChangee = 37,
            DépotParDéfaut = 38,
            Habillage = 39,
            Ligne = 40,
            Nomenc = 41,
            Nomenclature = 42,
            Quantite = 43,
            QuantiteConso = 44,
            Societe = 45,
            SocieteIdChangee = 46,
            Société = 47,
            TermeProduit = 48,
            VinAlc = 49,
            // Appended: named by the fortification entry (015); no file shows their values: the next free numbers.
            Produit = 50,
            ClientId = 51,
        }
        #endregion

        #region SaisieMetier

        /// <summary>
        /// The explicit numbers keep each value fixed if members are reordered. The
        /// DataContractSerializer still sends enums by member name, so renaming a member breaks
        /// peers.
        /// </summary>
        public enum SaisieMetier
        {
            MiseBt = 0,
            Habillage = 1,
            Livraison = 2,
            Fabrication = 3,
            OrdreFabrication = 4,
            Degorgement = 5,
            Mutage = 6,
            Reconditionnement = 7,
            // Appended: no file shows its value (ReconditionnementRules reads it); the next number.
            StockConsommation = 8,
            // Appended: no file shows its value (InterventionRules reads it); the next number.
            CHAI = 9,
            // No file shows the codes of the members below: their names stand as their codes.
            ConsommmationMutage,
            // Appended: named by the consumption views and the bottling and dressing modules (015); no file shows their values: the next free numbers.
            Assemblage = 11,
            Aucun = 12,
            CommeSortieAtelier = 13,
            CommeSortieRetiraison = 14,
            ConditionnementVracInterne = 15,
            Desossage = 16,
            Destruction_sil = 17,
            Encuvage = 18,
            EnsachageVracEnZoneDeConditionnement = 19,
            EnsachageVracEnZoneDeVrac = 20,
            FiltrationPureEnZoneTraitement = 21,
            InventaireStock = 22,
            NonProduits = 23,
            OperationLie = 24,
            Produits = 25,
            ReformeViticole = 26,
            SaisieHabillage = 27,
            Soutirage = 28,
            VariationQt = 29,
            Vendanges = 30,
        }
        #endregion

        #region TypeChgtMultiNomenclatures

        public enum TypeChgtMultiNomenclatures
        {
            PasDeChargement,
            ChgtNomenclatureParDefaut,
            // No file shows the codes of the members below: their names stand as their codes.
            Consommation,
            SaisieMetierCorrection,
            // Appended: named by the consumption line view and the bottling, dressing and manufacturing modules (015); no file shows their values: the next free numbers.
            Aucun = 4,
            Aucune = 5,
            ViaMultiNomencEtPropsNomenc = 6,
            ViaNomenclatureStandard = 7,
        }
        #endregion
    }
    #endregion

}
