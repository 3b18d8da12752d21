using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Interface qui défini un document 
    /// </summary>
    public interface IDocument<TDetail> where TDetail : IDocDetail
    {

        /// <summary>
        /// Generic over the line type, so Details is typed as the concrete line and no cast is
        /// needed. TDetail must implement IDocDetail.
        /// </summary>
        Guid Id { get; set; }
        DateTime Dt { get; set; }
        DateTime DtLivraison { get; set; }
        bool GestionStock { get; set; }
        string LieuTaxation { get; set; }
        string NrDocument { get; set; }
        string SocieteCode { get; set; }
        Guid SocieteId { get; set; }
        Guid TiersId { get; set; }
        DocumentCst.TypeDocumentEnum TypeDocument { get; set; }
        /// <summary>
        /// NrPiece is an int, while NrDocument is a string. They are separate identifiers and one
        /// should not be derived from the other.
        /// </summary>
        int NrPiece { get; set; }
        string Commentaire { get; set; }
        DateTime DtSysteme { get; set; }
        Guid? MvtStockId { get; set; }
        Guid? MvtComptaMatId { get; set; }
        string StatutMvtAcciseClient { get; set; }
        string CPVente { get; set; }
        string RaisonSocialeTiersDoc { get; set; }
        string SituationTVA { get; set; }
        string PaysTaxation { get; set; }
        Guid? SocieteDestinationId { get; set; }
        decimal MontantBrutHT { get; set; }
        decimal MontantTaxesHT { get; set; }
        decimal MontantHT { get; set; }
        decimal MontantTVA { get; set; }
        decimal MontantTaxesTTC { get; set; }
        decimal MontantTTC { get; set; }
        double PourcentageRemise { get; set; }
        decimal MontantRemise { get; set; }
        string TypeFacturation { get; set; }
        Guid? VendeurId { get; set; }
        Client Client { get; set; }
        Vendeur Vendeur { get; set; }
        string CategorieTarifaire { get; set; }
        bool EstRemiseQuantitative { get; set; }
        double QuantiteRemisee { get; set; }
        Guid SiteId { get; set; }
        Guid CollaborateurId { get; set; }
        string ModeReglement { get; set; }
        /// <summary>
        /// Details and Consignes both have setters, so an implementer may receive null. Check for
        /// null before iterating.
        /// </summary>
        List<TDetail> Details { get; set; }
        List<DocDetailConsigne> Consignes { get; set; }
    }

    /// <summary>
    /// Enumérateur indiquant la liste des champs opérationnelles de paramétrage des documents de ventes, stocks et matières.
    /// Il sert pour l'affectation d'un coefficient dans le cadre des opérations diverses.
    /// </summary>
    [Lanlavik.Data.EnumDescription("ReferenceResources.GCGestCom.ProprieteDocDetail")]
    public enum ProprieteDocDetailEnum
    {
        /// <summary>
        /// The second argument is the short code, for example "PU" for PrixU. Keep the codes unique
        /// within the enum.
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("MontantTTC", "TTC")]
        MontantTTC,

        [Lanlavik.Data.EnumValueDescription("PrixU", "PU")]
        PrixU,

        [Lanlavik.Data.EnumValueDescription("QuantiteU", "QU")]
        QuantiteU,

        [Lanlavik.Data.EnumValueDescription("Remise", "REMIS")]
        Remise,
        // named by callers; no file shows its code
        PrixUnitaire,
        Quantite,
        TauxRemise,
        // named by the till ticket's change history, under the coded members above: the unit quantity, the (tax-inclusive) unit price, the discount rate
        QuantiteUnitaire = QuantiteU,
        PrixUnitaireTTC = PrixU,
        PourcentageRemise = Remise,
    }

    /// <summary>
    /// Enumérateur indiquant la liste des champs opérationnelles de paramétrage des documents de ventes, stocks et matières.
    /// Il sert à affecter un coefficient dans le cadre des opérations diverses.
    /// </summary>
    [Lanlavik.Data.EnumDescription("ReferenceResources.GCGestCom.ProprieteDocument")]
    public enum ProprieteDocumentEnum
    {
        /// <summary>
        /// The values are implicit, 0 to 2. Reordering the members changes any stored numeric
        /// value.
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("CodeClient", "CLIEN")]
        CodeClient,

        [Lanlavik.Data.EnumValueDescription("TauxRemise", "TREMI")]
        TauxRemise,

        [Lanlavik.Data.EnumValueDescription("CodeVendeur", "CVEND")]
        CodeVendeur,
        // named by the till ticket's change history, under the coded members above: the customer's code, the discount rate, the vendor
        ClientCode = CodeClient,
        PourcentageRemise = TauxRemise,
        VendeurId = CodeVendeur,
    }

    public enum TypeDestinationEnum
    {
        /// <summary>
        /// The descriptions count from 1, while the values count from 0. Entrepot is 0 but
        /// described "1", and DestinationInconnue is 6 but described "7". Converting through the
        /// description and through a cast gives results that differ by one.
        /// </summary>
        [Lanlavik.Data.EnumValueDescription("1", "1")]
        Entrepot = 0,

        [Lanlavik.Data.EnumValueDescription("2", "2")]
        OperatuerEnregistre = 1,

        [Lanlavik.Data.EnumValueDescription("3", "3")]
        OperateurTemporairementEnregistre = 2,

        [Lanlavik.Data.EnumValueDescription("4", "4")]
        LivraisonDirecte = 3,

        [Lanlavik.Data.EnumValueDescription("5", "5")]
        OrganisationExemptee = 4,

        [Lanlavik.Data.EnumValueDescription("6", "6")]
        Exportation = 5,

        [Lanlavik.Data.EnumValueDescription("7", "7")]
        DestinationInconnue = 6,
        // Appended: no file shows the code of the member(s) below; the name stands as the code.
        [Lanlavik.Data.EnumValueDescription("ExportCee", "ExportCee")]
        ExportCee,
        [Lanlavik.Data.EnumValueDescription("ExportCeeHorsEurope", "ExportCeeHorsEurope")]
        ExportCeeHorsEurope,
        [Lanlavik.Data.EnumValueDescription("LivraisonHorsFrance", "LivraisonHorsFrance")]
        LivraisonHorsFrance,
        [Lanlavik.Data.EnumValueDescription("LivraisonHorsCee", "LivraisonHorsCee")]
        LivraisonHorsCee,
        [Lanlavik.Data.EnumValueDescription("LivraisonHorsTerritoire", "LivraisonHorsTerritoire")]
        LivraisonHorsTerritoire,
        // no file shows its code
        [Lanlavik.Data.EnumValueDescription("Vrac", "Vrac")]
        Vrac,
        // named by callers; no file shows its code
        [Lanlavik.Data.EnumValueDescription("ConsommationImpot", "ConsommationImpot")]
        ConsommationImpot,
        // named by the movement-title view and entry: the fiscal warehouse and export under other names
        EntrepotFiscal = Entrepot,
        Export = Exportation,
        // named by the movement-title view and entry; no file shows their codes: their names stand as their codes
        [Lanlavik.Data.EnumValueDescription("RepresentantFiscal", "RepresentantFiscal")] RepresentantFiscal = 14,
        [Lanlavik.Data.EnumValueDescription("Personne", "Personne")] Personne = 15,
        [Lanlavik.Data.EnumValueDescription("Particulier", "Particulier")] Particulier = 16,
        [Lanlavik.Data.EnumValueDescription("PayementNormal", "PayementNormal")] PayementNormal = 17,
        [Lanlavik.Data.EnumValueDescription("PayementDifere", "PayementDifere")] PayementDifere = 18,
        [Lanlavik.Data.EnumValueDescription("PayementExport", "PayementExport")] PayementExport = 19,
    }
}
