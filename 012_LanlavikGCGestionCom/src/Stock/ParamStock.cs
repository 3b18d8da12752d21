namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;

    using Lanlavik.Data;

    /// <summary>
    /// Members use default names, so renaming any property changes its serialized name. A peer on
    /// the old definition then leaves that member at its default.
    /// </summary>
    [DataContract]
    public class ParamStock
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Stock de vrac
        /// </summary>
        [DataMember]
        public bool GestStockVrac { get; set; }

        /// <summary>
        /// BT au comptant : sortie du vin au départ de la cuve ou de la mise
        /// </summary>
        [DataMember]
        public bool GestStockBtCom { get; set; }

        /// <summary>
        /// Stock de tirage bouteilles
        /// </summary>
        [DataMember]
        public bool GestStockTirBou { get; set; }

        /// <summary>
        /// Auto stockage des vins à partir des cuvées transformées(condi.-mélange.-écr.). (Hors réception vin)
        /// </summary>
        [DataMember]
        public bool AutoStockVinCondiCuvee { get; set; }

        /// <summary>
        /// Distinction 
        /// Stock tirage bouteilles / Autres articles
        /// </summary>
        [DataMember]
        public bool UtilArtGererStockTirBou { get; set; }

        /// <summary>
        /// Pilotage des stocks physiques des bons de transports vers des établissements inscrits avec fiscalité associée
        /// </summary>
        [DataMember]
        public bool StockPhyBtParFisca { get; set; }

        /// <summary>
        /// Pilotage des stocks physiques des capsules lors des affectations aux produits pour les disponibilités au stockage physique et l'appoint de capsules.
        /// Si capsules placées ne pas modifier le stock physique.
        /// </summary>
        [DataMember]
        public bool CapsStockPhyAppo { get; set; }

        /// <summary>
        /// Pilotage des stocks physiques des capsules lors des affectations aux produits pour les disponibilités pour les livraisons/bon de sortie et l'affectation d'une OV
        /// </summary>
        [DataMember]
        public bool CapsStockPhyLivVte { get; set; }

        /// <summary>
        /// Gestion des emballages en vrac
        /// </summary>
        [DataMember]
        public bool EmbalStockSaisieDoc { get; set; }

        /// <summary>
        /// Gestion des colis
        /// </summary>
        [DataMember]
        public bool CondiStockSaisieDoc { get; set; }

        /// <summary>
        /// Gestion des palettes
        /// </summary>
        [DataMember]
        public bool PalStockSaisieDoc { get; set; }

        [DataMember]
        public string FormImpressionId { get; set; }
        /// <summary>
        /// A plain int with no range enforced here, so 0 or negative copy counts pass through
        /// unchanged.
        /// </summary>
        [DataMember]
        public int NbExemplaire { get; set; }

        /// <summary>
        /// _valorisationPMPA
        /// </summary>
        [DataMember]
        public bool ValorisationStock { get; set; }

        /// <summary>
        /// Type de calcul du PMPA lors de la facturation,
        /// <remarks>!! seulement en vente pour l'instant</remarks>
        /// </summary>
        [DataMember]
        public StockCst.TypeCalcPmpaEnum TypeCalcPmpa { get; set; }

        /// <summary>
        /// _typeValFabrication
        /// </summary>
        [DataMember]
        public StockCst.TypeValFabricationEnum TypeValFabrication { get; set; }

        [DataMember]
        public Guid? ParamEditionSimplId { get; set; }

        /// <summary>
        /// Sent alongside ParamEditionSimplId. Nothing here keeps the id and the object consistent,
        /// and each may be null independently of the other.
        /// </summary>
        [DataMember]
        public ParamEditionSimpl ParamEditionSimpl { get; set; }
    }
}
