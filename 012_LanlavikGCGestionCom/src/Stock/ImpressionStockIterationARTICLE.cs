namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// One printout row per article, vintage and depot. Identity comes from Id, not from ProduitId.
    /// </summary>
    [DataContract]
    public class ImpressionStockIterationARTICLE
    {
        /// <summary>
        /// Article, Cuvée, Millésime, DepotId (* = stock, C = calculé)
        /// </summary>
        [Key]
        [DataMember]
        public Int32 Id { get; set; }

        // COLONNES commune aux deux tables "Fie" et "Aff"
        [DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public String LibCourt { get; set; }

        [DataMember]
        public Double? Degre { get; set; }

        [DataMember]
        public Double? DegreMvt { get; set; }

        [DataMember]
        public String LibDepot { get; set; }

        [DataMember]
        public String LibDetailAImprimer { get; set; }

        [DataMember]
        public String LibFamille { get; set; }

        [DataMember]
        public String LibCritereTri1 { get; set; }

        /// <summary>
        /// Each sort criterion has a label and a nullable id; a null id means the criterion is
        /// unused for this row.
        /// </summary>
        [DataMember]
        public Guid? IdCritereTri1 { get; set; }

        [DataMember]
        public String LibCritereTri2 { get; set; }

        [DataMember]
        public Guid? IdCritereTri2 { get; set; }

        [DataMember]
        public String LibCritereTri3 { get; set; }

        [DataMember]
        public Guid? IdCritereTri3 { get; set; }

        [DataMember]
        public String LibCritereTri4 { get; set; }

        [DataMember]
        public Guid? IdCritereTri4 { get; set; }

        /// <summary>
        /// CuveeId * (null si art sans cuvée gérée)
        /// </summary>
        [DataMember]
        public Guid? CuveeId { get; set; }

        /// <summary>
        /// CondiId * (null si art sans cuvée gérée)
        /// </summary>
        [DataMember]
        public Guid? CondiProduitId { get; set; }

        /// <summary>
        /// Non-nullable, so it is 0 when no packaging is set; guard any division by it.
        /// </summary>
        [DataMember]
        public Decimal CondiVolume { get; set; }

        /// <summary>
        /// null si art sans cuvée gérée
        /// </summary>
        [DataMember]
        public Guid? MillesimeId { get; set; }

        /// <summary>
        /// C null si art sans cuvée gérée
        /// </summary>
        [DataMember]
        public String MillesimeCode { get; set; }

        /// <summary>
        /// DepotId *
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }
        // Fin Colonnes communes aux deux tables "Fie" et "Aff"

        // Colonnes de résultat propres à la table "Fie"

        [DataMember]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// LotId * (null si libellé commun)
        /// </summary>
        [DataMember]
        public Guid LotId { get; set; }

        /// <summary>
        /// Opening and closing figures come as quantity, LAP, volume and total volume. The Total
        /// variants are separate members, not computed here.
        /// </summary>
        [DataMember]
        public Double StockDebut { get; set; }

        [DataMember]
        public Decimal StockDebutLAP { get; set; }

        [DataMember]
        public Decimal StockDebutEnVol { get; set; }

        [DataMember]
        public Decimal StockDebutTotalEnVol { get; set; }

        [DataMember]
        public Double StockFin { get; set; }

        [DataMember]
        public Decimal StockFinLAP { get; set; }

        [DataMember]
        public Decimal StockFinEnVol { get; set; }

        [DataMember]
        public Decimal StockFinTotalEnVol { get; set; }

        [DataMember]
        public Double MvtEntreeQt { get; set; }

        [DataMember]
        public Decimal MvtEntreeEnVol { get; set; }

        [DataMember]
        public Decimal MvtEntreeLAP { get; set; }

        [DataMember]
        public Decimal MvtEntreeTotalEnVol { get; set; }

        /// <summary>
        /// Named MvtStockSortieQt, unlike MvtEntreeQt; the name is part of the wire contract.
        /// </summary>
        [DataMember]
        public Double MvtStockSortieQt { get; set; }

        [DataMember]
        public Decimal MvtSortieEnVol { get; set; }

        [DataMember]
        public Decimal MvtSortieLAP { get; set; }

        [DataMember]
        public Decimal MvtSortieTotalEnVol { get; set; }

        [DataMember]
        public Double QteDispo { get; set; }

        [DataMember]
        public Decimal QteDispoEnVol { get; set; }

        [DataMember]
        public Decimal VolDispo { get; set; }

        [DataMember]
        public Double QteReservee { get; set; }

        [DataMember]
        public Decimal QteReserveeEnVol { get; set; }

        [DataMember]
        public Double QteCommandee { get; set; }

        [DataMember]
        public Decimal QteCommandeeEnVol { get; set; }

        [DataMember]
        public Double QteCommandeeAchat { get; set; }

        [DataMember]
        public Decimal QteCommandeeAchatEnVol { get; set; }

        /// <summary>
        /// Null when the article has no family.
        /// </summary>
        [DataMember]
        public Guid? FamArtId { get; set; }

        /// <summary>
        /// Null when no price is available, so valuation must handle the missing case.
        /// </summary>
        [DataMember]
        public Double? PrixProduit { get; set; }

        [DataMember]
        public String MvtStockNatureId { get; set; }

        [DataMember]
        public DateTime DateMvtStock { get; set; }

        [DataMember]
        public Int32 NrPiece { get; set; }

        [DataMember]
        public String Origine { get; set; }

        // Fin Colonnes de résultat propres à la table "Fie"

        /// <summary>
        /// Bloc stock en vol (contient info calculées sur stock en vol, resultats uniquement, aucun paramétrage n'est stocké ici)
        /// </summary>
        [DataMember]
        public ImpressionStockDonneesEtatComptable DonneesEtatComptable { get; set; }

        /// <summary>
        /// Bloc avancé (infos sur lot, articles et dépôts multicritères)
        /// </summary>
        [DataMember]
        public ImpressionStockDonneesEtatAvance DonneesEtatAvance { get; set; }

        /// <summary>
        /// (Résultats calculés uniquement : informations sur les capsules si état comptable)
        /// </summary>
        [DataMember]
        public ImpressionStockDonneesEtatCapsules DonneesEtatCapsule { get; set; }

        /// <summary>
        /// (Résultats uniquement) Informations sur le stock par état fiscal si état comptable
        /// </summary>
        [DataMember]
        public ImpressionStockDonneesEtatFiscalise DonneesEtatFiscalise { get; set; }

        /// <summary>
        /// (résultats uniquement) Détail de lot
        /// </summary>
        [DataMember]
        public List<ImpressionStockDonneesDetailParLot> LstDetailParLot { get; set; }

        /// <summary>
        /// MvtId est Guid.Empty si art sans cuvée gérée, non visible si affichage s.m.
        /// </summary>
        [DataMember]
        public Guid MvtComptaMatId { get; set; }

        /// <summary>
        /// MvtStockId and MvtComptaMatId are plain Guids, so an absent movement travels as
        /// Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid MvtStockId { get; set; }

        [DataMember]
        public ParametreCst.MvtComptaMatSens MvtStockSensId { get; set; }

        /// <summary>
        /// Int64 counts of movements over the selected period.
        /// </summary>
        [DataMember]
        public Int64 NbEntreesSurPeriodeSelectionnee { get; set; }

        [DataMember]
        public Int64 NbSortiesSurPeriodeSelectionnee { get; set; }

        [DataMember]
        public String LigneUniteStockLib { get; set; }
    }
}
