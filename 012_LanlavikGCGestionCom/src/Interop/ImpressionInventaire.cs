using System;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Entête d'un inventaire à imprimer, telle que la saisie d'inventaire la met en cache pour l'édition.
    /// </summary>
    public class ImpressionEnteteInventaire
    {
        public Guid Id { get; set; }
        public DateTime DateInventaire { get; set; }
        public int NrPiece { get; set; }
        public string Commentaire { get; set; }
        public string DetentionDroitId { get; set; }
        public StockCst.StockTypeArticleEnum TypeArtInventaireId { get; set; }
        public string CodeSociete { get; set; }
        /// <summary>Codes des dépôts de l'inventaire, séparés par des virgules.</summary>
        public string CodesDepots { get; set; }
    }

    /// <summary>
    /// Ligne d'un inventaire à imprimer, telle que la saisie d'inventaire la met en cache pour l'édition.
    /// </summary>
    public class ImpressionLigneInventaire
    {
        public Guid Id { get; set; }
        public string CodeDepot { get; set; }
        public string CodeLot { get; set; }
        public string CodeMillesime { get; set; }
        public string CodeProduit { get; set; }
        public string Designation { get; set; }
        public string DetentionDroitId { get; set; }
        public string EtatFiscalLogeId { get; set; }
        public string LibelleConditionnement { get; set; }
        public string LibelleCuvee { get; set; }
        public string LibelleEmplacement { get; set; }
        public string LibelleFamille { get; set; }
        public string LibelleUniteStock { get; set; }
        public string CategPdtImposable { get; set; }
        public string TypeCommercialisationLibelle { get; set; }
        public string DateTirage { get; set; }
        public bool EstPriseEnCompte { get; set; }
        public double QtInventaire { get; set; }
        public double QtTheorique { get; set; }
        public double Ecart { get; set; }
        public double? DegreInventaire { get; set; }
        public decimal? VolInventaire { get; set; }
        public decimal? VolTheorique { get; set; }
        public decimal? VolAlcPurInventaire { get; set; }
        public decimal? VolAlcPurTheorique { get; set; }
        public double? PmpaInventaire { get; set; }
        public double? PmpaTheorique { get; set; }
    }
}
