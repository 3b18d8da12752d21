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
        }
        #endregion
    }
    #endregion

}
