/*
 * Declares the line contract that IDocument<TDetail> requires of its detail type: identity and
 * line number, delivery date, source and destination depot and location, packaging, quantities and
 * volume, origin-document references, prices, discounts and amounts. It also covers the line's
 * associated articles, stock product and weighing mode.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Documents
{
    public interface IDocDetail
    {
        Guid Id { get; set; }
        string TypeLigne { get; set; }
        int NrLigne { get; set; }
        DateTime DtLivraison { get; set; }
        /// <summary>
        /// DepotId is required, while the destination depot and both locations are nullable.
        /// </summary>
        Guid DepotId { get; set; }
        Guid? EmplacementId { get; set; }
        Guid? DepotDestinationId { get; set; }
        Guid? EmplacementDestinationId { get; set; }
        Guid? EmballageId { get; set; }
        Guid? CapsuleId { get; set; }
        double? Degre { get; set; }
        Guid? NomenclatureId { get; set; }
        /// <summary>
        /// Quantite is nullable, but QuantiteUnitaire and QuantiteEnUniteStock are not, so readers
        /// must handle a missing Quantite.
        /// </summary>
        double? Quantite { get; set; }
        double QuantiteUnitaire { get; set; }
        double QuantiteEnUniteStock { get; set; }
        decimal? Volume { get; set; }
        int? NbColis { get; set; }
        Guid? MvtComptaMatDetailId { get; set; }
        Guid? MvtComptaMatDetailDestId { get; set; }
        string OriNrDoc { get; set; }
        string OriTypDoc { get; set; }
        int OriNrLigne { get; set; }
        string TypeTitreMvtId { get; set; }
        decimal PrixUnitaireHT { get; set; }
        decimal MontantDroits { get; set; }
        decimal PrixUnitaireTTC { get; set; }
        double PourcentageRemise { get; set; }
        decimal MontantRemiseHT { get; set; }
        decimal MontantRemiseTTC { get; set; }
        decimal MontantHT { get; set; }
        decimal MontantTTC { get; set; }
        Guid? GratuiteId { get; set; }
        string UniteVenteCode { get; set; }

        /// <summary>
        /// Get-only, so through this interface callers can fill or empty the list but cannot
        /// replace it.
        /// </summary>
        List<DocDetailArtAss> ArticlesAssocies { get; }

        StockProduit Produit { get; set; }

        ModeFonctionnementBalanceEnum TypePeseeId { get; set; }
    }
}
